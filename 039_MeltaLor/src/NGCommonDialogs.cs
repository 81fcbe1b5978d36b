using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using NGVendor;
using MeltaLor.Properties;
using System.Windows.Interop;
using System.Windows.Forms;
using System.Management;

namespace MeltaLor
{
    /// <summary>
    /// This is a Global Class that is containing all the common Open, Save, Select file 
    /// dialogs used for the whole applications.
    /// </summary>
    public static class NGCommonDialogs
    {
        #region private
        /// <summary>
        /// Nothing shown ever assigns this, so it stays empty and the Save and Open dialogs always
        /// start in the path the caller passes in.
        /// </summary>
        private static string _FileAccessPath = string.Empty;

        /// <summary>
        /// Generic Save method, based on the type of save it will select the file location
        /// and return the straing.
        /// </summary>
        /// <param name="path">Path on saving the file</param>
        /// <param name="filename">File Name</param>
        /// <param name="ext">Extention of the file</param>
        /// <param name="filter">Filter used to select the type of file selct</param>
        /// <param name="title">String to set the Dialog box title</param>
        /// <param name="filterindex">Index of the filter</param>
        /// <returns></returns>
        private static string Save(string path, string filename, string ext, string filter, string title, int filterindex)
        {
            //Create SaveFileDialog
            Microsoft.Win32.SaveFileDialog sf = new Microsoft.Win32.SaveFileDialog();
            sf.Title = title;

            // A non-empty stored access path takes precedence over the caller's path, so every
            // Save and Open dialog would then start in the same folder.
            if (_FileAccessPath == string.Empty)
            {
                sf.InitialDirectory = path;
            }
            else
            {
                sf.InitialDirectory = _FileAccessPath;
            }
            sf.FileName = filename;
            sf.DefaultExt = ext;
            sf.FilterIndex = filterindex;
            sf.Filter = filter;
            //Save File
            if (sf.ShowDialog() == true)
            {
                return sf.FileName;
            }
            // Null means the user cancelled, and callers must check for it before using the
            // result.
            return null;
        }

        /// <summary>
        /// Method which should be called to Save the staging configuration.
        /// On Windows Vista and above, for local storage, it calls a wrapper class which creates the open dialog
        /// which allows the selection of the folder.
        /// Otherwise the old FolderBrowserDialog is used.
        /// </summary>
        /// <param name="type">Storage type of the staging configuration</param>
        /// <param name="folderpath">Path used on selecting the files.</param>
        /// <param name="ext">Extention, not being used it was already there</param>
        /// <param name="filter">Filter, not being used.</param>
        /// <param name="title">Description shown in the folder browser</param>
        /// <param name="filterindex">Not being used.</param>
        /// <param name="window">Owner window of the dialog</param>
        /// <returns>String including the path selected by the user</returns>
        private static string SaveStagingFile(GlobalEnumerations.StagingStorageType type, string folderpath, string ext, string filter, string title, int filterindex, System.Windows.Window window)
        {
            // The ext, filter and filterindex parameters play no part in choosing the folder; only
            // type, folderpath, title and window are used.
            String PATH = folderpath;

            // The OpenFolderDialog wrapper is used only on OS major version 6 or later and only
            // for local storage; every other case falls back to FolderBrowserDialog.
            if ((Environment.OSVersion.Version.Major >= 6) && (type == GlobalEnumerations.StagingStorageType.Local))
            {
                if (PATH != null)
                {
                    using (OpenFolderDialog ofd = new OpenFolderDialog())
                    {
                        ofd.InitialFolder = PATH;
                        // The owner window must already be shown; before that FromVisual yields
                        // null and hs.Handle throws.
                        HwndSource hs = PresentationSource.FromVisual(window) as HwndSource;
                        // The native handle is wrapped as an IWin32Window so the WinForms-style
                        // dialog is owned by the WPF window and stays modal to it.
                        System.Windows.Forms.IWin32Window win = new OpenFolderDialogWrapper(hs.Handle);

                        if (ofd.ShowDialog(win) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (ofd.Folder != null)
                            {
                                return ofd.Folder;
                            }
                        }
                    }
                }
                else
                {
                    using (OpenFolderDialog ofd = new OpenFolderDialog())
                    {
                        // A null path is passed on as an empty initial folder.
                        ofd.InitialFolder = "";
                        HwndSource hs = PresentationSource.FromVisual(window) as HwndSource;
                        System.Windows.Forms.IWin32Window win = new OpenFolderDialogWrapper(hs.Handle);

                        if (ofd.ShowDialog(win) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (ofd.Folder != null)
                            {
                                return ofd.Folder;
                            }
                        }
                    }
                }
            }
            else
            {
                if (PATH != null)
                {
                    using (FolderBrowserDialog r = new FolderBrowserDialog())
                    {
                        r.SelectedPath = PATH;
                        r.Description = title;
                        // Rooting the tree at My Computer lets the user browse every drive;
                        // SelectedPath still picks the node that starts out selected.
                        r.RootFolder = System.Environment.SpecialFolder.MyComputer;
                        r.ShowNewFolderButton = true;
                        System.Windows.Forms.DialogResult result = r.ShowDialog();
                        if (result.Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            if (r.SelectedPath != null)
                            {
                                string dir = r.SelectedPath;
                                System.IO.DirectoryInfo diR = new System.IO.DirectoryInfo(dir);
                                return dir;
                            }
                        } 
                        else
                        {
                            return null;
                        }
                            
                    }
                }
                else
                {
                    using (FolderBrowserDialog r = new FolderBrowserDialog())
                    {
                        r.Description = title;
                        // This setting is overwritten two lines later, so the new-folder button
                        // ends up shown here as well.
                        r.ShowNewFolderButton = false;
                        r.RootFolder = System.Environment.SpecialFolder.MyComputer;
                        r.ShowNewFolderButton = true;
                        if (r.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            if (r.SelectedPath != null)
                            {
                                string dir = r.SelectedPath;
                                System.IO.DirectoryInfo diR = new System.IO.DirectoryInfo(dir);
                                return dir;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
               
            }
            // Reached when the dialog was confirmed but no folder came back; callers see this the
            // same way as a cancel.
            return null;
        }
        #endregion

        /// <summary>
        /// This method allows the SAVE of the Image
        /// </summary>
        /// <param name="path">Path allocated for the file to be saved.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extention applied.</param>
        /// <param name="filter">filter used for the type of file.</param>
        /// <param name="filterindex">Filter Index</param>
        /// <returns>String containing the full path included the user selects.</returns>
        public static string SaveImage(string path, string filename, string ext, string filter, int filterindex)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveImage, filterindex);
        }

        /// <summary>
        /// This method allows the SAVE of the HTML reports
        /// </summary>
        /// <param name="path">Path allocated for the file to be saved.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extention applied.</param>
        /// <param name="filter">filter used for the type of file.</param>
        /// <returns>String containing the full path included the user selects.</returns>
        public static string SaveReport(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveReport, 0);
        }

        /// <summary>
        /// This method allows the SAVE of the Staging Configuration
        /// </summary>
        /// <param name="type">Storage type of the staging configuration</param>
        /// <param name="pckname">pckname parameter its not in use, it was already there</param>
        /// <param name="folderpath">Path user selects.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <param name="window">Owner window of the dialog</param>
        /// <returns></returns>
        public static string SaveStagingConfiguration(GlobalEnumerations.StagingStorageType type, string pckname, string folderpath, string ext, string filter, System.Windows.Window window)
        {
            // The description reads as a fixed prompt, a vendor-supplied separator string and a
            // message, joined in that order.
            string dialogTitle = MeltaLorRes.ANewFolder + VendorInfo.GetString(VendorInfo.StringKey.SemiColon) + MeltaLorRes.WillBeCreatedInTheSe_Message;
            return SaveStagingFile(type, folderpath, ext, filter, dialogTitle, 0, window);
        }

        /// <summary>
        /// This method allows the SAVE of the Configuration
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveConfiguration(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveConfiguration, 0);
        }

        /// <summary>
        /// This method allows the SAVE of the Scan Tone
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveAudioFile(string path, string filename, string filter)
        {
            // An empty default extension means no extension is appended when the user types a bare
            // name.
            return NGCommonDialogs.Save(path, filename, "", filter, MeltaLorRes.SaveScanTone, 0);
        }

        /// <summary>
        /// This method allows the SAVE of the Scan Statistics
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveStatistics(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveStatistics, 0);
        }
        /// <summary>
        /// This method allows the SAVE of the Scan Statistics in CSV format
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveStatisticsCSV(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.ExportStatistics, 0);
        }
        /// <summary>
        /// This method allows the SAVE of the SMS MODEL LIST
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveModelList(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveSupportedModelLi_Message, 0);
        }

        /// <summary>
        /// This method allows the SAVE AS of the Configuration file
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveConfigurationAs(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveConfigurationAs, 0);
        }

        /// <summary>
        /// This method provides an Open file dialog
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filter">Filter</param>
        /// <param name="isMutliSelect">true or false, if the open dialog the user is allowed to select multiple files</param>
        /// <returns>File Path(s)</returns>
        public static string[] OpenConfiguration(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.OpenConfiguration);
        }

        /// <summary>
        /// This method provides an Open file dialog
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filter">Filter</param>
        /// <param name="isMutliSelect">true or false, if the open dialog the user is allowed to select multiple files</param>
        /// <returns>File Path(s)</returns>
        public static string[] SelectAudioFile(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.SelectAScanTone);
        }

        /// <summary>
        /// This method provides an Open file dialog for SMS package
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filter">Filter</param>
        /// <param name="isMutliSelect">true or false, if the open dialog the user is allowed to select multiple files</param>
        /// <returns>File Path(s)</returns>
        public static string[] OpenSMSPackage(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.OpenSmsPackage);
        }

        /// <summary>
        /// This method provides an Open file dialog for Staging package
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filter">Filter</param>
        /// <param name="isMutliSelect">true or false, if the open dialog the user is allowed to select multiple files</param>
        /// <returns>File Path(s)</returns>
        public static string[] OpenStagingPackage(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.OpenStagingPackage);
        }

        /// <summary>
        /// This method allows the SAVE of the SMS Package file
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveSMSPackage(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveSmsPackage, 0);
        }

        /// <summary>
        /// This method allows the SAVE of the Staging Package file
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filename">Filename assigned to the file.</param>
        /// <param name="ext">Extension</param>
        /// <param name="filter">Filter</param>
        /// <returns>File Path</returns>
        public static string SaveStagingPackage(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveStagingPackage, 0);
        }

        /// <summary>
        /// This method provides an Open file dialog
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filter">Filter</param>
        /// <param name="isMutliSelect">true or false, if the open dialog the user is allowed to select multiple files</param>
        /// <returns>File Path(s)</returns>
        public static string[] ImportPlugIn(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.ImportPlugIn);
        }
        public static string[] ImportRule(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.ImportRule);
        }
        /// <summary>
        /// The library flag chooses only the dialog title; the file arguments are passed on
        /// unchanged.
        /// </summary>
        public static string ExportRule(string path, string filename, string ext, string filter, bool library)
        {
            if (library)
                return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.ExportRuleLibrary, 0);
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.ExportRule, 0);
        }
        /// <summary>
        /// This reuses the SaveConfiguration title, so the dialog looks the same as a configuration
        /// save.
        /// </summary>
        public static string SaveTexFile(string path, string filename, string ext, string filter)
        {
            return NGCommonDialogs.Save(path, filename, ext, filter, MeltaLorRes.SaveConfiguration, 0);
        }
        /// <summary>
        /// Despite the name, this opens a folder picker and returns a single folder path, not file
        /// paths.
        /// </summary>
        public static string ImportConfig(GlobalEnumerations.StagingStorageType type, string path, bool isMutliSelect, string Message, System.Windows.Window window)
        {
            return NGCommonDialogs.ShowFolderOpenDialog(type, path, isMutliSelect, Message, window);
        }
        /// <summary>
        /// This method provides an Open file dialog
        /// </summary>
        /// <param name="path">Path user selects.</param>
        /// <param name="filter">Filter</param>
        /// <param name="isMutliSelect">true or false, if the open dialog the user is allowed to select multiple files</param>
        /// <returns>File Path(s)</returns>
        public static string[] OpenStatisticsConfiguration(string path, string filter, bool isMutliSelect)
        {
            return ShowFileOpenDialog(path, filter, isMutliSelect, MeltaLorRes.SelectAStatisticsFil_Message);
        }

        /// <summary>
        /// Method to show the folder open dialog
        /// </summary>
        /// <param name="type">Storage type of the configuration</param>
        /// <param name="path">Path to show in the Dialog</param>
        /// <param name="isMutliSelect">Not being used.</param>
        /// <param name="title">Description shown in the folder browser</param>
        /// <param name="window">Owner window of the dialog</param>
        /// <returns>String including the folder path selected by the user.</returns>
        private static string ShowFolderOpenDialog(GlobalEnumerations.StagingStorageType type, string path, bool isMutliSelect, string title, System.Windows.Window window)
        {
            if ((System.Environment.OSVersion.Version.Major >= 6) && (type == GlobalEnumerations.StagingStorageType.Local))
            {
                // An empty string is treated like null here, but the FolderBrowserDialog branch
                // below checks only for null.
                if (!(String.IsNullOrEmpty(path)))
                {
                    // A two-character path such as "C:" gets a trailing backslash, giving "C:\",
                    // so the dialog starts at the drive root instead of resolving "C:" in some
                    // other way.
                    if (path.Length == 2)
                        path = path + @"\";
                    using (OpenFolderDialog ofd = new OpenFolderDialog())
                    {
                        ofd.InitialFolder = path;
                        HwndSource hs = PresentationSource.FromVisual(window) as HwndSource;
                        System.Windows.Forms.IWin32Window win = new OpenFolderDialogWrapper(hs.Handle);

                        if (ofd.ShowDialog(win) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (ofd.Folder != null)
                            {
                                return ofd.Folder;
                            }
                        }
                    }
                }
                else
                {
                    using (OpenFolderDialog ofd = new OpenFolderDialog())
                    {
                        ofd.InitialFolder = "";
                        HwndSource hs = PresentationSource.FromVisual(window) as HwndSource;
                        System.Windows.Forms.IWin32Window win = new OpenFolderDialogWrapper(hs.Handle);

                        if (ofd.ShowDialog(win) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (ofd.Folder != null)
                            {
                                return ofd.Folder;
                            }
                        }
                    }
                            
                            
                }
            }
            else
            {
                if (path != null)
                {
                    if (path.Length == 2)
                        path = path + @"\";
                    using (FolderBrowserDialog r = new FolderBrowserDialog())
                    {
                        r.RootFolder = System.Environment.SpecialFolder.MyComputer;
                        r.SelectedPath = path;
                        r.Description = title;
                        System.Windows.Forms.DialogResult result = r.ShowDialog();
                        if (result.Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            if (r.SelectedPath != null)
                            {
                                string dir = r.SelectedPath;
                                System.IO.DirectoryInfo diR = new System.IO.DirectoryInfo(dir);
                                return dir;
                            }
                        }
                        else
                        {
                            return null;
                        }

                    }
                }
                else
                {
                    using (FolderBrowserDialog r = new FolderBrowserDialog())
                    {
                        r.Description = title;
                        // Opening an existing configuration folder must not offer to create a new
                        // one, which is unlike the staging save.
                        r.ShowNewFolderButton = false;
                        r.RootFolder = System.Environment.SpecialFolder.MyComputer;
                        if (r.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            if (r.SelectedPath != null)
                            {
                                string dir = r.SelectedPath;
                                System.IO.DirectoryInfo diR = new System.IO.DirectoryInfo(dir);
                                return dir;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to show the file open dialog
        /// </summary>
        /// <param name="path">Path to show in the Dialog</param>
        /// <param name="filter">file types the user is allowed to select.</param>
        /// <param name="isMutliSelect">On True the user is allowed to select multiple files.</param>
        /// <param name="title">String to set the Dialog box title</param>
        /// <returns>String could be 1 path if isMutliSelect is false else it could be several string path.</returns>
        private static string[] ShowFileOpenDialog(string path, string filter, bool isMutliSelect, string title)
        {
            Microsoft.Win32.OpenFileDialog oDlg = new Microsoft.Win32.OpenFileDialog();

            oDlg.Title = title;

            if (_FileAccessPath == string.Empty)
            {
                oDlg.InitialDirectory = path;
            }
            else
            {
                oDlg.InitialDirectory = _FileAccessPath;
            }
            oDlg.Filter = filter;
            // With multiselect off, FileNames still comes back as an array holding a single
            // element.
            oDlg.Multiselect = isMutliSelect;
            if (oDlg.ShowDialog() == true)
            {
                // Returns FileNames rather than FileName so that single and multi-select callers
                // both receive an array.
                return oDlg.FileNames;
            }
            return null;
        }

        //returns the captions (drive letters) of the logical disks located on USB disk drives
        public static string[] getLogicalUsbDisks()
        {
            try
            {
                List<string> usbList = new List<string>();

                // Only physical disks whose interface is reported as USB are selected; the query
                // walks disk to partitions, then partitions to logical disks.
                ManagementObjectSearcher Drives = new ManagementObjectSearcher("SELECT Caption, DeviceID FROM Win32_DiskDrive WHERE InterfaceType='USB'");
                ManagementObjectCollection DiskResults = Drives.Get();

                foreach (ManagementObject VolumeGroup in DiskResults)
                {
                    // The DeviceID is placed inside the WQL string as it stands; the associator
                    // query links this disk to its partitions.
                    ManagementObjectSearcher DiskPartitions = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + VolumeGroup["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition");
                    ManagementObjectCollection PartitionResults = DiskPartitions.Get();

                    foreach (ManagementObject Volume in PartitionResults)
                    {
                        ManagementObjectSearcher Disks = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + Volume["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition");
                        ManagementObjectCollection LogicalDiskResults = Disks.Get();

                        foreach (ManagementObject DiskInfo in LogicalDiskResults)
                        {
                            // The caption of a logical disk is its drive letter, for example "E:".
                            usbList.Add(DiskInfo["CAPTION"].ToString());
                        }
                    }

                }

                // An empty array means no USB volumes were found, which differs from the null
                // return on failure.
                return usbList.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
