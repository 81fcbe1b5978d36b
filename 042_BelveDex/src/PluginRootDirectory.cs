using System;
using System.Diagnostics;
using System.IO;
using GarnoBex;

namespace BelveDex
{
    /// <summary>
    /// Top level of the plug-in store: one FamilyDirectory per family folder under the plug-in
    /// root, and the plug-in list configuration file that lists every valid package.
    /// </summary>
    internal class PluginRootDirectory : PluginListDirectory
    {
        private static PluginRootDirectory pluginRoot = null;

        private string configXmlPath;
        internal string ConfigXmlPath
        {
            get { return this.configXmlPath; }
        }

        /// <summary>
        /// One root for the program; later calls return it and ignore their arguments.
        /// </summary>
        internal static PluginRootDirectory GetPluginRoot(string pluginRootPath, string pluginTemp, bool isFirstRun)
        {
            if (pluginRoot == null)
            {
                pluginRoot = new PluginRootDirectory(pluginRootPath, pluginTemp, isFirstRun);
            }
            return pluginRoot;
        }

        private PluginRootDirectory(string pluginRootPath, string pluginTemp, bool isFirstRun)
        {
            this.directoryType = PluginDirectoryType.Root;
            this.dirInfo = new DirectoryInfo(pluginRootPath);
            if (!this.dirInfo.Exists)
                this.dirInfo.Create();
            this.pluginTempDir = pluginTemp;
            if (!Directory.Exists(pluginTemp))
                Directory.CreateDirectory(pluginTemp);
            this.name = this.dirInfo.Name;
            this.configXmlPath = Path.Combine(this.dirInfo.FullName, PluginManagerResource.configxmlName);
            this.Search();
            // The list is rebuilt on the first run and whenever it is missing or fails its self-hash.
            if (isFirstRun || !this.IsConfigXmlValid())
            {
                this.CreateConfigXml();
            }
        }

        /// <summary>
        /// True when the configuration file exists and its self-hash matches its content.
        /// </summary>
        internal bool IsConfigXmlValid()
        {
            return File.Exists(this.configXmlPath) && Validator.CheckValidity(this.configXmlPath);
        }

        /// <summary>
        /// Reads every family folder again; folders left with no valid package are removed.
        /// </summary>
        internal void Search()
        {
            this.directoryList = new PluginListDirectoryList();
            string tempFullPath = Path.GetFullPath(this.pluginTempDir).TrimEnd(Path.DirectorySeparatorChar);
            foreach (DirectoryInfo familyDirInfo in this.dirInfo.GetDirectories())
            {
                if (familyDirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar) == tempFullPath)
                    continue;
                FamilyDirectory familyDirectory = new FamilyDirectory(this, familyDirInfo.FullName);
                familyDirectory.Search();
                if (familyDirectory.IsValid)
                {
                    this.directoryList.Add(familyDirectory);
                }
                else
                {
                    try
                    {
                        familyDirInfo.Delete(true);
                    }
                    catch (Exception e)
                    {
                        Trace.Write("PluginRootDirectory search, deleting invalid family folder exception " + e.Message);
                    }
                }
            }
            this.isValid = true;
        }

        /// <summary>
        /// Moves a package read in the temp folder into its family's folder, made when missing.
        /// </summary>
        internal Plugin Insert(Plugin plugin)
        {
            foreach (FamilyDirectory familyDirectory in this.directoryList)
            {
                if (familyDirectory.Name.ToUpper() == plugin.Metadata.Family.ToUpper())
                {
                    return familyDirectory.Insert(plugin);
                }
            }
            FamilyDirectory newFamily = new FamilyDirectory(this, Path.Combine(this.dirInfo.FullName, plugin.Metadata.Family));
            this.directoryList.Add(newFamily);
            return newFamily.Insert(plugin);
        }

        /// <summary>
        /// Writes the configuration file anew from the packages found and seals it with its self-hash.
        /// </summary>
        internal void CreateConfigXml()
        {
            try
            {
                PluginListConfig.Create(this.configXmlPath);
                PluginListConfig configxml = new PluginListConfig(this.configXmlPath);
                foreach (FamilyDirectory familyDirectory in this.directoryList)
                {
                    familyDirectory.CreateConfigXMLFile(configxml);
                }
                Validator.AddSelfHash(this.configXmlPath);
            }
            catch (Exception ex)
            {
                throw new PluginManagerException(ExceptionType.CANT_CREATE_CONFIGXML, PluginManagerResource.CANT_CREATE_CONFIGXML, ex);
            }
        }
    }
}
