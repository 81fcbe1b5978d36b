/*
 * Shared store for the parsing feature: catalogs of data fields, separators, date formats and
 * gender options, two lookup maps keyed by field value, feature flags and a version string. Fields
 * and rules raise MemoryChangedEvent through MemoryChangedEventRaiser, and each subscribed
 * category recomputes its memory use. The two Add methods fill the maps and keep only the first
 * field seen for each value. The clone methods return new collections of shallow copies for
 * editing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MeltaLor
{
    public class DLParsingGlobalData
    {
        /// <summary>
        /// Class to hold all the constants
        /// </summary>
        public static class GlobalConstants
        {
            /// <summary>
            /// Versions are stored as strings, so any comparison against Version is an exact text
            /// match, not a numeric one.
            /// </summary>
            public static readonly List<string> SupportedVersions = new List<string> { "1.10", "1.9", "1.8" };
        }
        private string defaultDemoBuffer = "0x00 0x00";
        /// <summary>
        /// These flags gate DLParsingParaCat's use of DateFormats, DateSeperators and
        /// GenderOptions. When a flag is set, IsDefault reads the first entry of the matching list
        /// by index.
        /// </summary>
        private bool supportDateFormats;
        private bool supportDateSeperators;
        private bool supportGenderOptions;

        private ObservableCollection<DLParsingField> dataFields = new ObservableCollection<DLParsingField>();
        /// <summary>
        /// Both maps are keyed by a field's Value, not its Name.
        /// </summary>
        private Dictionary<string, DLParsingField> dataMap = new Dictionary<string, DLParsingField>(); // used for getting data field from the imported file
        private Dictionary<string, DLParsingField> settingMap = new Dictionary<string, DLParsingField>(); // used for getting data field from the imported file
        private ObservableCollection<DLParsingField> seperators = new ObservableCollection<DLParsingField>();
        private ObservableCollection<DLParsingField> dateSeperators = new ObservableCollection<DLParsingField>();
        private ObservableCollection<DLParsingField> simpleDateFormats = new ObservableCollection<DLParsingField>();
        private ObservableCollection<DLParsingField> genderOptions = new ObservableCollection<DLParsingField>();
        private ObservableCollection<DLParsingField> dateFormats = new ObservableCollection<DLParsingField>();
        private string version;

        /// <summary>
        /// DLParsingField.Modifier and changes to a DLParsingRule's output collection raise this
        /// event. DLParsingParaCat subscribes to it to recompute memory use.
        /// </summary>
        public event EventHandler MemoryChangedEvent;

        public void MemoryChangedEventRaiser()
        {
            if (MemoryChangedEvent != null) MemoryChangedEvent(this, new EventArgs());
        }

        public string DefaultDemoBuffer
        {
            get { return defaultDemoBuffer; }
            set { defaultDemoBuffer = value; }
        }

        public ObservableCollection<DLParsingField> DataFields
        {
            get { return dataFields; }
            set { dataFields = value; }
        }

        public bool SupportDateFormats
        {
            get { return supportDateFormats; }
            set { supportDateFormats = value; }
        }

        public bool SupportDateSeperators
        {
            get { return supportDateSeperators; }
            set { supportDateSeperators = value; }
        }

        public bool SupportGenderOptions
        {
            get { return supportGenderOptions; }
            set { supportGenderOptions = value; }
        }

        /// <summary>
        /// Adds the data fields to its map for quick look up to be used during import of DL Data rules
        /// </summary>
        public void AddToDataMap(DLParsingField DataField)
        {
            // The first field added for a given Value wins, and later fields with the same Value
            // are ignored without error. A null Value makes the dictionary throw
            // ArgumentNullException.
            if(!dataMap.ContainsKey(DataField.Value))
                dataMap.Add(DataField.Value, DataField);
        }

        /// <summary>
        /// Adds the setting fields to its map for quick look up to be used during import of DL Data rules
        /// </summary>
        public void AddToSettingMap(DLParsingField DataField)
        {
            if (!settingMap.ContainsKey(DataField.Value))
                settingMap.Add(DataField.Value, DataField);
        }

        public Dictionary<string, DLParsingField> DataMap
        {
            get { return dataMap; }
            // After the map is replaced, later AddToDataMap calls fill the new dictionary.
            set { dataMap = value; }
        }

        public Dictionary<string, DLParsingField> SettingMap
        {
            get { return settingMap; }
            set { settingMap = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public ObservableCollection<DLParsingField> Seperators
        {
            get { return seperators; }
            set { seperators = value; }
        }

        public ObservableCollection<DLParsingField> DateSeperators
        {
            get { return dateSeperators; }
            set { dateSeperators = value; }
        }

        public ObservableCollection<DLParsingField> SimpleDateFormats
        {
            get { return simpleDateFormats; }
            set { simpleDateFormats = value; }
        }

        public ObservableCollection<DLParsingField> GenderOptions
        {
            get { return genderOptions; }
            set { genderOptions = value; }
        }

        public ObservableCollection<DLParsingField> DateFormats
        {
            get { return dateFormats; }
            set { dateFormats = value; }
        }

        /// <summary>
        /// Clones all of the data fields
        /// </summary>
        /// <returns>Returns all of the cloned data fields</returns>
        public ObservableCollection<DLParsingField> DataFieldsClone()
        {
            // Each call returns a new collection of new field objects, so editing a copy's own
            // values leaves the original alone. The copies' Modifier and Seperator still refer to
            // the same field objects as the originals.
            ObservableCollection<DLParsingField> fields = new ObservableCollection<DLParsingField>();

            // A null DataFields, which the setter permits, yields an empty collection rather than
            // null.
            if (DataFields != null)
            {
                foreach (DLParsingField field in DataFields)
                {
                    DLParsingField newField = field.ShallowCopy();
                    fields.Add(newField);
                }
            }

            return fields;
        }

        /// <summary>
        /// Clones all of the separator fields
        /// </summary>
        /// <returns>Returns all of the cloned separator fields</returns>
        public ObservableCollection<DLParsingField> SepFieldsClone()
        {
            // This follows the same pattern as DataFieldsClone, applied to the separator list.
            ObservableCollection<DLParsingField> fields = new ObservableCollection<DLParsingField>();

            if (Seperators != null)
            {
                foreach (DLParsingField field in Seperators)
                {
                    DLParsingField newField = field.ShallowCopy();
                    fields.Add(newField);
                }
            }

            return fields;
        }
    }
}
