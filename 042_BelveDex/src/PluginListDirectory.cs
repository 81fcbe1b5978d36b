using System.IO;

namespace BelveDex
{
    /// <summary>
    /// Base of every level of the plug-in store (root, family, release type, plug-in folder):
    /// the folder, its name, its validity and the list of the level below.
    /// </summary>
    internal abstract class PluginListDirectory
    {
        protected PluginDirectoryType directoryType = PluginDirectoryType.NotAssigned;
        protected DirectoryInfo dirInfo;
        protected PluginListDirectoryList directoryList;
        protected string name;
        protected bool isValid;
        protected string pluginTempDir;

        public PluginDirectoryType DirectoryType
        {
            get { return this.directoryType; }
        }

        public DirectoryInfo DirInfo
        {
            get { return this.dirInfo; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public bool IsValid
        {
            get { return this.isValid; }
        }

        public string PluginTempDir
        {
            get { return this.pluginTempDir; }
        }

        /// <summary>
        /// Hands the metadata on to the level below; a level without a list takes nothing.
        /// </summary>
        internal virtual bool Insert(Metadata metadata, PluginDirectoryType type)
        {
            return this.directoryList != null && this.directoryList.Insert(metadata, type);
        }
    }
}
