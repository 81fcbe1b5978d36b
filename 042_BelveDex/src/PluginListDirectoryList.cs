/*
 * Holds a restricted list of plugin directory entries, and creates a folder for a plugin's
 * metadata when no entry in the list accepts it. Add admits only four runtime types. Insert first
 * offers the metadata to each entry before it falls back to Directory.CreateDirectory.
 */
using System;
using System.IO;
using System.Collections;

namespace BelveDex
{
    /// <summary>
    /// Wrapper class for list of plugins directories
    /// </summary>
    class PluginListDirectoryList: ArrayList
    {
        private PluginDirectoryType directoryListType = PluginDirectoryType.NotAssigned;
        internal PluginDirectoryType DirectoryListType
        {
            get { return this.directoryListType; }
            set { this.directoryListType = value; }
        }
        internal PluginListDirectoryList()
        {
        }

        /// <summary>
        /// The check compares the simple runtime type name, not the namespace or the inheritance
        /// chain, so a subclass with another name is rejected. A null value throws
        /// NullReferenceException from GetType.
        /// </summary>
        public override int Add(object value)
        {
            if (value.GetType().Name.Equals("PluginListDirectory") || value.GetType().Name.Equals("Plugin")
                || value.GetType().Name.Equals("FamilyDirectory") || value.GetType().Name.Equals("ModelReleaseTypeDirectory"))
            {
                return base.Add(value);
            }
            else
            {
                throw new PluginManagerException("Invalid Type");
            }
        }

        internal bool Insert(Metadata metadata, PluginDirectoryType type)
        {
            string pluginDirectoryToInsert = null;

            // Every entry is cast to PluginListDirectory, so entries of the other admitted types
            // pass only if they derive from it. The first entry that accepts the metadata ends the
            // search.
            foreach (object o in this)
            {
                if (((PluginListDirectory)o).Insert(metadata, type)) 
                    return true;
            }
            if (type == PluginDirectoryType.Family)
            {
                pluginDirectoryToInsert = metadata.Family;
            }
            else if (type == PluginDirectoryType.ModelReleaseType)
            {
                pluginDirectoryToInsert = metadata.Family;
                // Example: family AB with release type S gives the name ABCOMMON MODELS -S, with
                // no separator. Any other release type uses the first model, so Models must hold
                // at least one entry. Any other directory type leaves the name null, and the
                // method returns false.
                if (metadata.ReleaseType.Equals("S"))
                {
                    pluginDirectoryToInsert = pluginDirectoryToInsert + "COMMON MODELS -S";
                }
                else
                {
                    pluginDirectoryToInsert = (string)metadata.Models[0];
                }
            }

            // The directory is created only when this list's type matches the requested type,
            // and relative to the current working directory.
            if (pluginDirectoryToInsert != null && directoryListType == type)
            {
                // CreateDirectory returns the existing directory without error when it is already
                // present, so a repeated insert still returns true.
                DirectoryInfo createdDirectory = Directory.CreateDirectory(pluginDirectoryToInsert);
                if (createdDirectory != null)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
