using System;
using System.Collections.Generic;
using System.Linq;
using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// ScannerFamily is a class that contains all information to a special Scanner Family.
    /// </summary>
    public class ScannerFamily : System.IComparable
    {
        #region Overrides
        /// <summary>
        /// Evaluats whether an object equals this ScannerFamily
        /// </summary>
        /// <param name="obj">Object to compare with</param>
        /// <returns>true if Name of ScannerFamily is equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            // Two families are equal exactly when their names match; description and plug-in list
            // are ignored, which keeps this consistent with GetHashCode.
            return (obj is ScannerFamily) && (this.Name == ((ScannerFamily)obj).Name);
        }
        /// <summary>
        /// Get hash code of this object
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            // Hashes the readonly name, so a family keeps its hash bucket for its whole lifetime;
            // a null name passed to a constructor would throw here.
            return _Name.GetHashCode();
        }
        #endregion // Overrides

        #region Variables
        private List<ScannerPlugIn> _ScannerPlugInList = new List<ScannerPlugIn>();	// List of ScannerPlugIns i.e. models
        private readonly string _Name = string.Empty;		// String
        private string _Description = string.Empty;	// String
        #endregion // Variables

        public ScannerFamily(string Family, string Description)
        {
            _Name = Family;
            _Description = Description;
        }

        public ScannerFamily(string Family)
        {
            _Name = Family;
            _Description = "Undefined";
        }

        /// <summary>
        /// Overrides default function to name this 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _Name;
        }

        /// <summary>
        /// Adds a plugin version to the matching plugin of this family. LIFO/FIFO plugins are sorted to the top of the list.
        /// </summary>
        /// <param name="PluginVersion"></param>
        public bool AddPluginVersion(ScannerPlugInVersion PluginVersion)
        {
            // This probe plug-in is only used for lookup: ScannerPlugIn equality compares family,
            // name and type, so the type has to be copied before Contains is called.
            ScannerPlugIn plugin = new ScannerPlugIn(PluginVersion.Family, PluginVersion.Name);
            plugin.Type = PluginVersion.Type;
            // When a matching plug-in already exists, the version is added to that instance and
            // the probe is discarded.
            if (_ScannerPlugInList.Contains<ScannerPlugIn>(plugin))
                plugin = _ScannerPlugInList[_ScannerPlugInList.IndexOf(plugin)];
            else
            {
                plugin.Family = PluginVersion.Family;
                plugin.Name = PluginVersion.Name;
                // ++++++++++ LIFO/FIFO to top of list +++++++
                if (plugin.Name.ToLower().Contains(" sr "))
                {
                    // Names containing " sr " are kept as a block at the front of the list, in
                    // insertion order. With two such entries at indexes 0 and 1 plus other entries
                    // after them, a new one goes in at index 2.
                    int index = _ScannerPlugInList.FindLastIndex(delegate(ScannerPlugIn o) { return o.Name.ToLower().Contains(" sr "); });
                    // When no " sr " entry exists yet, FindLastIndex returns -1 and the new
                    // plug-in is inserted at position 0.
                    _ScannerPlugInList.Insert((-1 < index) && (index < _ScannerPlugInList.Count) ? index + 1 : 0, plugin);
                }
                else
                {
                    _ScannerPlugInList.Add(plugin);
                }
            }
            // Returns false only when the plug-in already held this key with an equal or newer
            // build.
            return plugin.AddPluginVersion(PluginVersion);
        }

        // ----------------------------- Properties ----------------------------
        /// <summary>
        /// Get/Set the list of ScannerPlugIns (i.e. models)
        /// </summary>
        public List<ScannerPlugIn> ScannerPlugInList
        {
            get { return _ScannerPlugInList; }
            set
            {
                // Only a non-null List<ScannerPlugIn> is accepted; a null value throws on GetType.
                if (value.GetType() == _ScannerPlugInList.GetType())
                    _ScannerPlugInList = value;
            }
        }
        /// <summary>
        /// Get the name
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }
        /// <summary>
        /// Get/Set description of this Scanner family
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// Get the preview picture of this scanner family
        /// </summary>
        public string Picture
        {
            get
            {
                return Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, _Name);
            }
        }

        //// -------------------- Implementation of IComparable, mainly for sorting in List ----------------
        #region IComparable Member

        public int CompareTo(object obj)
        {
            // Do the sorting by parameter ide
            if (obj is ScannerFamily)
            {
                ScannerFamily item = (ScannerFamily)obj;
                // Ordering uses culture-sensitive string comparison of the names. An object of any
                // other type compares as equal, so it keeps no defined place when sorted.
                return this.Name.CompareTo(item.Name);
            }
            else
                return 0;
        }

        #endregion // IComparable Member
    }// END: ScannerFamily

    /// <summary>
    /// This class handles scanner File properties.
    /// </summary>
    public class ScannerFileItem
    {
        public ScannerFileItem(string FilenameWithPath, GlobalEnumerations.FileTypes FileType, ScannerPlugInVersion Plugin, string Model, string SerialNumber)
        {
            filenameWithPath = FilenameWithPath;
            fileType = FileType;
            plugin = Plugin;
            model = Model;
            serialNumber = SerialNumber;
        }
        private DateTime timeStamp;
        private string dateOfManu = "";
        private string configName;
        private string firmwareDisplayName;
        private string firmware;
        private string filenameWithPath;
        private GlobalEnumerations.FileTypes fileType;
        private ScannerPlugInVersion plugin;

        private string model;
        private string serialNumber;

        /// <summary>
        /// Backup file timestamp (if applicable).
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }

        /// <summary>
        /// Scanner date of manufacturing (if *.otr file).
        /// </summary>
        public string DateOfManu
        {
            get { return this.dateOfManu; }
            set { this.dateOfManu = value; }
        }
        /// <summary>
        /// Is this file avaialble right now?
        /// </summary>
        public bool FileAvailable
        {
            get
            {
                try
                {
                    // Any exception from the existence check is reported as "not available".
                    return System.IO.File.Exists(filenameWithPath);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
        }
        public string Filename
        {
            get
            {
                // Returns an empty string when the file is missing, even though a path is stored.
                if (this.FileAvailable)
                    return System.IO.Path.GetFileName(filenameWithPath);
                else
                    return "";
            }
        }
        public string FilenameWithoutExtension
        {
            get
            {
                if (this.FileAvailable)
                    return System.IO.Path.GetFileNameWithoutExtension(filenameWithPath);
                else
                    return "";
            }
        }
        public string ConfigName
        {
            get { return configName; }
            set { configName = value; }
        }
        public string FirmwareDisplayName
        {
            get { return firmwareDisplayName; }
            set { firmwareDisplayName = value; }
        }
        public string Firmware
        {
            get { return firmware; }
            set { firmware = value; }
        }
        public string FilenameWithPath
        {
            get { return filenameWithPath; }
            set { filenameWithPath = value; }
        }
        public GlobalEnumerations.FileTypes FileTypes
        {
            get { return fileType; }
            set { fileType = value; }
        }
        public ScannerPlugInVersion Plugin
        {
            get { return plugin; }
            set { plugin = value; }
        }
        public string Model
        {
            get { return model; }
            set { model = value; }
        }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
    }// END: ScannerFileItem
}
