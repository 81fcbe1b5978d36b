/*
 * Base type for the files of a plugin folder. Subclasses set the type tag, the validity result and
 * the FileInfo, going through the parameterless constructor, so name stays null unless set
 * otherwise. Type starts as NotAssigned and can be read but not set from outside.
 */
using System;
using System.IO;


namespace BelveDex
{
    internal abstract class PluginFile
    {
        #region Member Variables

        /// <summary>
        /// Stores the name of the file.
        /// </summary>
        protected string name;

        /// <summary>
        /// Stores the FileInfo of the file.
        /// </summary>
        protected FileInfo pluginFileInfo;

        protected bool isValid;

        protected PluginFileTypeEnum type = PluginFileTypeEnum.NotAssigned;

        #endregion

        internal PluginFile() { }

        /// <summary>
        /// Fills both name and FileInfo, whereas the parameterless constructor leaves them for the
        /// subclass.
        /// </summary>
        internal PluginFile(FileInfo fileinfo)
        {
            this.name = fileinfo.Name;
            this.pluginFileInfo = fileinfo;
        }

        public FileInfo PluginFileInfo
        {
            get { return this.pluginFileInfo; }
            set { this.pluginFileInfo = value; }
        }

        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public bool IsValid
        {
            get { return this.isValid; }
            // Callers can overwrite the validity a subclass computed.
            set { this.isValid = value; }
        }

        public PluginFileTypeEnum Type
        {
            get { return this.type; }
        }      

    }
}
