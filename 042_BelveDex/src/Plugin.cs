using System;
using System.IO;

namespace BelveDex
{
    /// <summary>
    ///  Represents the New plugin for all local operations of the plugin : Main Class of PluginManager library :
    ///  This is used by PluginManager
    /// </summary>
    internal class Plugin : PluginListDirectory
    {
        #region Member Variables

        //Const for Plugin file checking
        private const string SCNDEF = "SCNDEF";
        private const string SCNPLG = "SCNPLG";
        private const string PNG = "PNG";
        private const string DAT = "DAT";
        private const string TXT = "TXT";
        #region Members

        private Metadata metadata;

        private string zipFile;
        public Metadata Metadata
        {
            get { return this.metadata; }
        }
        public string ZIPFile
        {
            get { return this.zipFile; }
            set { this.zipFile = value; }
        }

        private PluginFile metadataFile;
        public PluginFile MetadataFile
        {
            get { return this.metadataFile; }
        }

        private PluginFile scannerDefFile;
        public PluginFile ScannerDefFile
        {
            get { return this.scannerDefFile; }
        }

        private PluginFile scannerPlgFile;
        public PluginFile ScannerPlgFile
        {
            get { return this.scannerPlgFile; }
        }

        private PluginFile imageFile;
        public PluginFile ImageFile
        {
            get { return this.imageFile; }
        }

        private PluginFile releaseNotesFile;
        public PluginFile ReleaseNotesFile
        {
            get { return this.releaseNotesFile; }
        }

        /// For checking plugin status where all plugin files are missing
        public bool IsHavingPluginFile { get; set; }
        #endregion

        private ModelReleaseTypeDirectory parent;
        #endregion

        /// <summary>
        /// Validation runs in the constructor, so creating a Plugin reads and hashes its files and
        /// deletes its subfolders.
        /// </summary>
        internal Plugin(ModelReleaseTypeDirectory modelreleasetypeparent, string dirctoryPath)
        {
            this.directoryType = PluginDirectoryType.Plugin;
            this.parent = modelreleasetypeparent;
            this.dirInfo = new DirectoryInfo(dirctoryPath);
            this.pluginTempDir = parent.PluginTempDir;
            this.name = this.dirInfo.Name;
            this.Initialise();
        }

        /// <summary>
        /// Used for folders outside the tree; the temp directory is the folder itself.
        /// </summary>
        internal Plugin(string dirctoryPath)
        {
            this.directoryType = PluginDirectoryType.Plugin;
            this.parent = null;
            this.dirInfo = new DirectoryInfo(dirctoryPath);
            this.pluginTempDir = dirctoryPath;
            this.name = this.dirInfo.Name;
            this.Initialise();
        }

        /// <summary>
        /// Initialises the plugin by searching its folder and sets the validity.
        /// </summary>
        private void Initialise()
        {
            this.isValid = this.Search();
        }



        /// <summary>
        /// to search the metadata in the plugin folder
        /// </summary>
        /// <returns>true if the plugin files are valid</returns>
        private bool Search()
        {
            // Files and subfolders are listed before any processing, so subfolders are deleted
            // even when validation fails.
            FileInfo[] fileInfoArray = this.DirInfo.GetFiles();
            //Delete all other directories.
            DirectoryInfo[] dirInfoArray = this.DirInfo.GetDirectories();
            bool isSuccessful = false;
            isSuccessful = ProcessPluginFiles(fileInfoArray, isSuccessful);
            DeleteDirectories(dirInfoArray);
            return isSuccessful;
        }

        #region Create Attributes
        /// <summary>
        /// Create Metadata
        /// </summary>
        /// <returns>True or False and IsValid property is set</returns>
        private bool CreateMetaData(FileInfo fileInfo)
        {
            // Optional files are checked in order and stop at the first failure; a listed file
            // that is missing makes the package invalid.
            bool isSuccessful = true;
            this.metadataFile = new MetadataPluginFile(fileInfo);
            //Create this only if the MD file is valid
            if (this.metadataFile.IsValid)
            {
                // Firmware is not checked here, though the metadata records its hash.
                this.metadata = new Metadata(fileInfo.FullName);
                if (this.metadata.IsPictureFile)
                {
                    isSuccessful = this.CreatePictureFile();
                }
                if (isSuccessful && this.metadata.IsScannerDefFile)
                {
                    isSuccessful = this.CreateScannerDefFile();
                }
                if (isSuccessful && this.metadata.IsReleaseNotesFile)
                {
                    isSuccessful = this.CreateReleaseNoteFile();
                }
            }
            else
            {
                isSuccessful = false;
                this.metadataFile = null;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Create Release note file
        /// </summary>
        /// <returns>True or False and IsValid property is set</returns>
        private bool CreateReleaseNoteFile()
        {
            bool isSuccessful = true;
            FileInfo fileInfo = new FileInfo(this.DirInfo.FullName + PluginManagerResource.ForwardSlash +
                this.Metadata.ReleaseNotesFileName.Trim());
            if (fileInfo.Exists)
            {
                this.releaseNotesFile = new ReleaseNotesPluginFile(fileInfo, this.metadata.ReleaseNoteFileHash);
                isSuccessful = this.releaseNotesFile.IsValid;
                if (!isSuccessful)
                {
                    this.releaseNotesFile = null;
                }
            }
            else
            {
                isSuccessful = false;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Create Scanner Def File
        /// </summary>
        /// <returns>True or False and IsValid property is set</returns>
        private bool CreateScannerDefFile()
        {
            bool isSuccessful = true;
            FileInfo fileInfo = new FileInfo(this.DirInfo.FullName + PluginManagerResource.ForwardSlash +
                this.Metadata.ScannerDefFileName.Trim());
            if (fileInfo.Exists)
            {
                this.scannerDefFile = new ScannerDefPluginFile(fileInfo);
                isSuccessful = this.scannerDefFile.IsValid;
                if (!this.scannerDefFile.IsValid)
                {
                    // If invalid , assign the field to null.
                    this.scannerDefFile = null;
                }
            }
            else
            {
                isSuccessful = false;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Create Picture File
        /// </summary>
        /// <returns>True or False and IsValid property is set</returns>
        private bool CreatePictureFile()
        {
            bool isSuccessful = true;
            FileInfo fileInfo = new FileInfo(this.DirInfo.FullName + PluginManagerResource.ForwardSlash +
                this.Metadata.PictureFileName.Trim());
            if (fileInfo.Exists)
            {
                this.imageFile = new ImagePluginFile(fileInfo, this.metadata.PictureFileHash);
                if (!this.imageFile.IsValid)
                {
                    isSuccessful = false;
                    // If invalid , assign the field to null.
                    this.imageFile = null;
                }
            }
            else
            {
                isSuccessful = false;
            }
            return isSuccessful;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Processes the files of the plugin folder and creates the plugin file objects
        /// </summary>
        /// <param name="fileInfoArray">Holds the files of the plugin folder</param>
        private bool ProcessPluginFiles(FileInfo[] fileInfoArray, bool isSuccessful)
        {
            foreach (FileInfo fileInfo in fileInfoArray)
            {
                // The file name must upper-case to the resource name exactly, with no path.
                if (fileInfo.Name.ToUpper() == PluginManagerResource.metadataxml)
                {
                    isSuccessful = this.CreateMetaData(fileInfo);
                    if (!isSuccessful)
                    {
                        // Stops at the first bad metadata, so a later package file is not
                        // recorded.
                        return isSuccessful;
                    }
                }
                // A package file found after the metadata can replace the result; a bad package
                // file stops the search.
                if (fileInfo.Extension.ToUpper() == PluginManagerResource.SCNPLG)
                {
                    isSuccessful = this.CreateScannerPlugin(fileInfo);
                    // Stays false when no package file exists; Search in ModelReleaseTypeDirectory
                    // then deletes the folder.
                    this.IsHavingPluginFile = isSuccessful;
                    if (!isSuccessful)
                    {
                        return isSuccessful;
                    }
                }
            }
            return isSuccessful;
        }
        private static void DeleteDirectories(DirectoryInfo[] dirInfoArray)
        {
            foreach (DirectoryInfo dirInfo in dirInfoArray)
            {
                dirInfo.Delete(true);
            }
        }
        private bool CreateScannerPlugin(FileInfo fileInfo)
        {
            this.scannerPlgFile = new ScannerPlgPluginFile(fileInfo);
            if (!this.scannerPlgFile.IsValid)
            {
                this.scannerPlgFile = null;
                return false;
            }
            return this.scannerPlgFile.IsValid;
        }
        #endregion
    }
}
