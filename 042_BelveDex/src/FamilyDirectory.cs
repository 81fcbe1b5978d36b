/*
 * Manages one family folder on disk and the list of release-type folders under it. The constructor
 * leaves that list empty, and only Search or Insert fill it. Search deletes loose files, scans
 * each subfolder as a ModelReleaseTypeDirectory, keeps the subfolders whose plugins report this
 * family and deletes the rest. Insert and Delete find their subfolder by a key made from family,
 * model name and the first letter of the release type, then hand the plugin to that subfolder.
 * CreateConfigXMLFile passes the same config object to each listed subfolder.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;

namespace BelveDex
{
    internal class FamilyDirectory : PluginListDirectory
    {
        #region Members

        /// <summary>
        /// Reference of the parent folder object.
        /// </summary>
        private PluginRootDirectory parent;

        #endregion

        /// <summary>
        /// Creates the folder when it is missing and starts with an empty list marked valid. The
        /// temp directory path is taken from the root parent, so the parent must be set.
        /// </summary>
        internal FamilyDirectory(PluginRootDirectory rootparent, string dirctoryPath)
        {
            this.directoryType = PluginDirectoryType.Family;
            this.parent = rootparent;
            this.pluginTempDir = this.parent.PluginTempDir;
            this.dirInfo = new DirectoryInfo(dirctoryPath);
            if (!this.DirInfo.Exists)
                this.DirInfo.Create();
            this.directoryList = new PluginListDirectoryList();
            this.name = this.dirInfo.Name;
            this.isValid = true;
        }

        /// <summary>
        /// Function to search all plugin folders belongs to a family directory.
        /// </summary>
        internal void Search()
        {
            try
            {
                // Firstly delete all temp files
                foreach (FileInfo tempfileinf in this.DirInfo.GetFiles())
                {
                    // Only files lying directly in the family folder are removed; subfolders are
                    // left for the scan below.
                    tempfileinf.Delete();
                }

                DirectoryInfo[] dirinfos = this.DirInfo.GetDirectories(); //Get all MAF folder inside the plugin folder
                foreach (DirectoryInfo modelTypeDirInfo in dirinfos)
                {
                    // The constructor creates the folder if needed. Search fills the subfolder's
                    // plugin list and sets Family from the metadata of the valid plugins it finds.
                    ModelReleaseTypeDirectory modelReleaseTypeDirectory = new ModelReleaseTypeDirectory(this, modelTypeDirInfo.FullName);
                    modelReleaseTypeDirectory.Search();
                    //To avoid all revision deleatation during a valid MAF search
                    if (modelReleaseTypeDirectory.IsValid)
                    {
                        // Case-sensitive match of this folder's name against the family the
                        // plugins declare. For example, a folder named ABC whose plugins say Abc
                        // fails the match and is deleted.
                        if (this.Name.Equals(modelReleaseTypeDirectory.Family))
                        {
                            this.directoryList.Add(modelReleaseTypeDirectory);
                        }
                        else
                        {
                            try
                            {
                                // A valid subfolder that belongs to another family is removed
                                // together with everything in it.
                                modelTypeDirInfo.Delete(true);
                            }
                            catch (Exception e)
                            {
                                Trace.Write("modelReleaseTypeDirectory is valid inner catch, deleting modeltypedirInfo exception " + e.Message);
                                this.isValid = false;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            Trace.Write("modelReleaseTypeDirectory is not valid, so now start deleting invalid model folder ");
                            // An invalid subfolder is deleted recursively; a failure is only
                            // traced, and the loop goes on with the next folder.
                            modelTypeDirInfo.Delete(true);
                            Trace.Write("modelReleaseTypeDirectory is not valid, so now finish deleting invalid model folder ");

                        }
                        catch (Exception ex)
                        {
                            Trace.Write("modelReleaseTypeDirectory is not valid inner catch, deleting modeltypedirInfo exception " + ex.Message);
                        }
                    }
                }
                // Re-reads the folders from disk so that validity reflects what the deletions
                // actually left. This replaces any flag set inside the loop. For example, three
                // subfolders with one deleted leaves two, and the family stays valid; if all are
                // gone it is invalid.
                dirinfos = this.DirInfo.GetDirectories();

                //Checking last minute corrupted folders deletion
                if (dirinfos.Length == 0)
                    this.isValid = false;
                else
                {
                    this.isValid = true;
                }
            }
            catch (Exception e)
            {
                // Any failure while listing or scanning marks the whole family invalid. The list
                // may already hold entries added before the failure.
                this.isValid = false;
                Trace.Write("FamilyDirectory search exception occured ,outer catch" +e.Message+e.StackTrace);
            }

        }

        /// <summary>
        /// To insert a plugin into plugin list (called by Family Directory).
        /// </summary>
        /// <param name="plugin">Plugin</param>
        /// <returns>Plugin</returns>
        internal Plugin Insert(Plugin plugin)
        {
            // Key of the target subfolder. For example, family alpha, name m10 and release type
            // beta give ALPHA, Hyphen, M10, Hyphen, B. ReleaseType must be non-empty or Substring
            // throws.
            string pluginFolderNameRel = plugin.Metadata.Family.ToUpper() + PluginManagerResource.Hyphen + plugin.Metadata.Name.ToUpper()
                   + PluginManagerResource.Hyphen + plugin.Metadata.ReleaseType.Substring(0, 1).ToUpper();

            foreach (ModelReleaseTypeDirectory modelReleaseTypeDirectory in this.directoryList)
            {
                // Both sides are upper-cased, and the first listed folder with a matching name
                // takes the plugin.
                if (modelReleaseTypeDirectory.Name.ToUpper() == pluginFolderNameRel.ToUpper())
                {
                    return modelReleaseTypeDirectory.Insert(plugin);
                }
            }

            // No listed folder matches, so a new subfolder named after the key is built under this
            // folder; its constructor creates it on disk.
            DirectoryInfo pluginDirInfo = new DirectoryInfo(this.DirInfo.FullName + PluginManagerResource.ForwardSlash + pluginFolderNameRel);
            ModelReleaseTypeDirectory modelReleaseTypeDirectoryTemp = new ModelReleaseTypeDirectory(this, pluginDirInfo.FullName);
            Plugin newPlugin = modelReleaseTypeDirectoryTemp.Insert(plugin);
            // The new subfolder is listed only after Insert returns. An exception from Insert
            // keeps it out of the list, although the folder already exists on disk.
            this.directoryList.Add(modelReleaseTypeDirectoryTemp);
            return newPlugin;
        }

        /// <summary>
        /// To delete a plugin from plugin list (called by Family Directory).
        /// </summary>
        /// <param name="plugin">Plugin which has to be deleted</param>
        /// <returns>true if deleted</returns>
        internal bool Delete(Plugin plugin)
        {
            // Built like the Insert key, so the lookup finds the folder Insert created.
            string pluginFolderNameRel = plugin.Metadata.Family.ToUpper() + PluginManagerResource.Hyphen + plugin.Metadata.Name.ToUpper()
                   + PluginManagerResource.Hyphen + plugin.Metadata.ReleaseType.Substring(0, 1).ToUpper();

            foreach (ModelReleaseTypeDirectory modelReleaseTypeDirectory in this.directoryList)
            {
                // Like Insert, this comparison is case-insensitive.
                if (modelReleaseTypeDirectory.Name.ToUpper() == pluginFolderNameRel) //Textual comparition is enough at this level (since truncation is accommodated).
                {
                    // Only the first folder whose name matches is tried, and removing the plugin
                    // is left to that folder.
                    if (modelReleaseTypeDirectory.Delete(plugin))
                    {
                        if (modelReleaseTypeDirectory.DirInfo.GetDirectories().Length == 0)
                        {
                            // Non-recursive delete of the release-type folder once no plugin
                            // folders remain in it, so the folder must also hold no files.
                            modelReleaseTypeDirectory.DirInfo.Delete();
                        }
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        internal void CreateConfigXMLFile(PluginListConfig configxml)
        {
            // Entries follow list order: folders found by Search come first, then those added by
            // Insert.
            foreach (ModelReleaseTypeDirectory modelReleaseTypeDirectory in this.directoryList)
            {
                modelReleaseTypeDirectory.CreateConfigXML(configxml);
            }
        }

    }
}
