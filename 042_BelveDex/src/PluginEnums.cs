/*
 * Enumerations for the plug-in store: the error kinds carried by plug-in manager exceptions,
 * release kinds, the roles of files in a plug-in and the directory levels of the store.
 */
using System.IO.Compression;
using System.Xml.Schema;
using System.Xml.XPath;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using BelveDex.Properties;


namespace BelveDex
{
    public enum ExceptionType
    {
        METADATA_READ_ERROR,
        PLUGIN_ALREADY_EXISTS,
        PLUGIN_FILE_INVALID,
        LOCAL_PLUGIN_LIST_READ_ERROR,
        ERROR_UPDATING_CONFIGXML,
        GET_SCANNER_ERROR,
        CANT_CREATE_PLUGIN,
        IMPORT_PLUGIN_ERROR,
        EXPORT_PLUGIN_ERROR,
        /// <summary>
        /// Wraps a failure while rebuilding a configuration file that failed its self-hash check.
        /// </summary>
        REFRESH_PLUGINLIST_ERROR,        
        PLUGIN_INVALID,
        PLUGIN_DELETE_ERROR,
        CANT_READ_XML,
        XML_FILE_ERROR,
        CANT_UNCOMPRESS,
        CANT_CREATE_CONFIGXML,
        NO_MODELS_DEFINED,
        CANT_READ_PLUGIN,
        /// <summary>
        /// Thrown by the parameterless GetPluginManager when no manager has been created yet.
        /// </summary>
        PLUGIN_MANAGER_NOT_INIT
    } 

    public enum PluginReleaseType
    {
        Custom, Standard, beta, unknown, x_custom_beta, none
    }

    public enum PluginFileTypeEnum
    {
        MetadataXml, ScannerDef, ScannerPlg,ScannerImage , Firmware, ReleaseNotes, NotAssigned
    }

    public enum PluginDirectoryType
    {
        Root, Family, ModelReleaseType, Plugin, NotAssigned
    }

}
