using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;

namespace BelveDex
{
    /// <summary>
    /// This is directory holds the plugins which is having same model name ,family model for a set of string model names.
    /// </summary>
    internal class ModelReleaseTypeDirectory : PluginListDirectory
    {
        #region Members

        private FamilyDirectory parent;

        private string family;
        public string Family
        {
            get { return this.family; }
        }
        #endregion

        /// <summary>
        /// Like FamilyDirectory, creating the object creates the folder on disk.
        /// </summary>
        internal ModelReleaseTypeDirectory(FamilyDirectory familyparent, string dirctoryPath)
        {
            this.directoryType = PluginDirectoryType.ModelReleaseType;
            this.parent = familyparent;
            this.pluginTempDir = this.parent.PluginTempDir;
            this.dirInfo = new DirectoryInfo(dirctoryPath);
            if (!this.DirInfo.Exists)
            {
                this.DirInfo.Create();
            }
            this.name = this.dirInfo.Name;
            this.directoryList = new PluginListDirectoryList();
            this.isValid = true;
        }

        /// <summary>
        /// Function to search ModelReleaseTypeDirectory belongs to a Model directory.
        /// </summary>
        internal void Search()
        {
            try
            {
                // Firstly delete all temp files
                foreach (FileInfo tempfileinf in this.DirInfo.GetFiles())
                {
                    tempfileinf.Delete();
                }

                DirectoryInfo[] dirinfos = this.DirInfo.GetDirectories(); //Get all MAF folder inside the plugin folder
                // Each subfolder is one revision of a package; building a Plugin checks its files
                // and hashes.
                foreach (DirectoryInfo maffolderDirInfo in dirinfos)
                {
                    Plugin plugin = new Plugin(this, maffolderDirInfo.FullName);
                    // A folder needs both valid metadata and a package file to be kept; anything
                    // else is deleted.
                    if (plugin.IsValid && plugin.IsHavingPluginFile)
                    {
                        //Textual concatenation of Plugin name
                        string pluginname = plugin.Metadata.Family.ToUpper() + PluginManagerResource.Hyphen + plugin.Metadata.Name.ToUpper()
                           + PluginManagerResource.Hyphen + plugin.Metadata.ReleaseType.Substring(0, 1).ToUpper();
                        this.directoryList.Add(plugin);
                        // Family comes from the last valid package; it stays null when none is
                        // valid, and FamilyDirectory then removes the folder.
                        this.family = plugin.Metadata.Family;
                    }
                    else
                    {
                        try
                        {
                            Trace.Write("Plugin is not valid, so start deleting revision folder");
                            maffolderDirInfo.Delete(true);
                            Trace.Write("Plugin is not valid, so finish deleting revision folder");
                        }
                        catch (Exception e)
                        {
                            Trace.Write("Plugin is not valid inner catch, deleting revision folder exception " + e.Message);
                            // A folder that cannot be deleted is left in place and not listed, so
                            // it still counts in the re-check below.
                            continue;
                        }
                    }
                }

                // Re-read after deletions; an empty folder makes this release type invalid.
                dirinfos = this.DirInfo.GetDirectories();

                //Checking last minute corrupted folders deletion
                if (dirinfos.Length != 0)
                {
                    this.isValid = true;
                }
                else
                {
                    this.isValid = false;
                }
            }
            catch (Exception e)
            {
                this.isValid = false;
                Trace.Write("ModelReleaseTypeDirectory search exception occured outer catch" + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// To insert a plugin into plugin list (called by Model Directory).
        /// </summary>
        /// <param name="tempplugin">Plugin</param>
        /// <returns>Plugin</returns>
        internal Plugin Insert(Plugin tempplugin)
        {
            // The revision folder takes the name of the incoming package's temp folder.
            string pluginname = tempplugin.DirInfo.Name;
            DirectoryInfo pluginDirInfo = new DirectoryInfo(this.DirInfo.FullName + PluginManagerResource.ForwardSlash + pluginname);
            if (!pluginDirInfo.Exists)
            {
                pluginDirInfo.Create();
            }
            else
            {
                // Reading an existing folder runs its full check, which deletes any subfolders
                // inside it.
                Plugin oldpluginDirInfo = new Plugin(pluginDirInfo.FullName);
                if (oldpluginDirInfo.IsValid) //if valid plugin then only check build no or otherwise delete and insert new
                {
                    // Build must parse as an integer for both packages, or int.Parse throws.
                    int oldpluginbuild = int.Parse(oldpluginDirInfo.Metadata.Build);
                    // Only a strictly higher build replaces the existing one; equal or lower
                    // throws PLUGIN_ALREADY_EXISTS.
                    if (int.Parse(tempplugin.Metadata.Build) > oldpluginbuild) //if build no greater then insert new
                    {
                        pluginDirInfo.Delete(true);
                        pluginDirInfo.Create();
                    }
                    else
                    {
                        throw new PluginManagerException(ExceptionType.PLUGIN_ALREADY_EXISTS, oldpluginDirInfo.ScannerPlgFile.PluginFileInfo.Name.ToUpper().Replace(".SCNPLG", ""));
                    }
                }
                else
                {
                    // An invalid existing folder keeps its directory but loses its files before
                    // the new ones move in.
                    FileInfo[] fileinfos = pluginDirInfo.GetFiles();
                    if (fileinfos.Length != 0)
                    {
                        foreach (FileInfo fileToBeDeleted in fileinfos)
                        {
                            try
                            {
                                // Read-only is cleared first because Delete fails on a read-only
                                // file.
                                fileToBeDeleted.IsReadOnly = false; //#2726 special case it may be previous crash and left read only.
                                fileToBeDeleted.Delete();
                            }
                            catch (Exception ex)
                            {
                                Trace.Write("importing plugin: already exist same plugin revision folder files, deleting files exception");
                                // Rethrowing with "throw ex" resets the stack trace to this line.
                                throw ex;
                            }
                        }
                    }
                }
            }
            DirectoryInfo tempplugindir = new DirectoryInfo(tempplugin.DirInfo.FullName);
            foreach (FileInfo fileInfo in tempplugindir.GetFiles())
            {
                // .dat files are dropped, not moved; everything else moves into the revision
                // folder.
                if (fileInfo.Extension.ToLower().Equals(".dat"))
                {
                    fileInfo.Delete();
                }
                else
                    fileInfo.MoveTo(pluginDirInfo.FullName + PluginManagerResource.ForwardSlash + fileInfo.Name);
            }
            // Deleting without recursion fails if the temp folder still holds subfolders.
            tempplugindir.Delete();
            //Revision has separated the zip file out of the Plugin directory.
            //Move the zip file out of temp directory to destination plugin directory and rename it to Scanner Def file name having extension SCNPLG.
            FileInfo tempPluginZipFileInfo = new FileInfo(tempplugin.ZIPFile);
            if (tempPluginZipFileInfo.Exists)
            {
                tempPluginZipFileInfo.IsReadOnly = false;
                // The package file is named after the scanner definition file with its extension
                // swapped, so ScannerDefFile must be set on the temp package.
                tempPluginZipFileInfo.MoveTo(pluginDirInfo.FullName + PluginManagerResource.ForwardSlash + tempplugin.ScannerDefFile.PluginFileInfo.Name.ToUpper().Replace(".SCNDEF", string.Empty) + PluginManagerResource.SCNPLG);
            }

            // The moved files are checked again from their new place.
            Plugin newplugin = new Plugin(pluginDirInfo.FullName);

            Plugin tempOldSamePluginElseNull = null;
            //For standard model we need to keep a single instance of the plugin in release notes folder
            foreach (Plugin revisionPluginInList in this.directoryList)
            {
                // Another revision with the same name and revision but a different build is
                // dropped from the list only; its folder stays on disk.
                if (revisionPluginInList.Metadata.Name == newplugin.Metadata.Name
                    && revisionPluginInList.Metadata.Revision == newplugin.Metadata.Revision
                    && revisionPluginInList.Metadata.Build != newplugin.Metadata.Build)
                {
                    tempOldSamePluginElseNull = revisionPluginInList;
                    break;
                }
            }

            if (tempOldSamePluginElseNull != null)
            {
                this.directoryList.Remove(tempOldSamePluginElseNull);
            }

            this.directoryList.Add(newplugin);
            return newplugin;
        }

        /// <summary>
        /// To delete a plugin from plugin list (called by Model Directory).
        /// </summary>
        /// <param name="plugin">Plugin which has to be deleted</param>
        /// <returns>true if deleted</returns>
        internal bool Delete(Plugin plugin)
        {
            // Removes the folder with all contents and the entry in this list; the result
            // is always true.
            plugin.DirInfo.Delete(true);
            this.directoryList.Remove(plugin);
            return true;
        }

        internal void CreateConfigXML(PluginListConfig configxml)
        {
            foreach (Plugin plugin in this.directoryList)
            {
                configxml.Insert(plugin);
            }
        }
    }
}
