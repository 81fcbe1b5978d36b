/*
 * Holds the settings for preferring certain barcode symbologies and builds the lists of symbology
 * choices offered for programmable labels. PreferredSymbolData stores match criteria: code
 * lengths, strings to match, the selected barcodes and prioritization timing. Assigning the length
 * list, the match strings or the selected barcodes raises a change event right after the field is
 * stored, so listeners can refresh. ProgrammableLabelParaCat takes a field dictionary and a
 * capability list in its constructor and builds its symbology collections immediately. Each
 * collection is sorted by name and starts with a "no symbology" entry whose value is "0x00".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MeltaLor
{
    /// <summary>
    /// Plain settings holder; only the list setters raise events, and none of the setters checks
    /// ranges.
    /// </summary>
    public class PreferredSymbolData
    {
        /// <summary>
        /// Starts at 200, the same as DefaultPrioritizationTime; the setter does not clamp it to
        /// MinPrioritizationTime or MaxPrioritizationTime.
        /// </summary>
        public int PriorotizationTime
        {
            get { return _PriorotizationTime; }
            set { _PriorotizationTime = value; }
        }

        public int MaxPrioritizationTime
        {
            get { return _maxPrioritizationTime; }
            set { _maxPrioritizationTime = value; }
        }

        public int MinPrioritizationTime
        {
            get { return _minPrioritizationTime; }
            set { _minPrioritizationTime = value; }
        }

        public int IncrementPrioritizationTime
        {
            get { return _incrementPrioritizationTime; }
            set { _incrementPrioritizationTime = value; }
        }

        public int DefaultPrioritizationTime
        {
            get { return _defaultPrioritizationTime; }
            set { _defaultPrioritizationTime = value; }
        }

        public int MaxAllowedCodeTypes
        {
            get { return _maxAllowedCodeTypes; }
            set { _maxAllowedCodeTypes = value; }
        }



        public bool IsMemoryAvailable
        {
            get { return _isMemoryAVailable; }
            set { _isMemoryAVailable = value; }
        }
        private int _maxPrioritizationTime;

        private int _minPrioritizationTime;

        bool _IsEnabled;
        bool _IsOverridenByMDF = true;

        MDFGlobalData _GlobalData;
        /// <summary>
        /// Starts as three zeros, one slot per length value.
        /// </summary>
        List<int> _BarcodeLength = new List<int>(new int[3]);
        int _CodeLengthCondition = 0;
        int _CodeLengthSelection = 0;
        /// <summary>
        /// Starts as three empty strings, one slot per match string.
        /// </summary>
        List<string> _StringToMatch = new List<string>(new string[3] { "", "", "" });
        int _StringToMatchSelection = 0;
        List<BarcodeList> _SelectedBarcodes = new List<BarcodeList>();
        /// <summary>
        /// Starts at 1; the property setter keeps this value if it is given a negative number.
        /// </summary>
        int _StringToMatchPosition = 1;
        int _PriorotizationTime = 200;
        bool _isMemoryAVailable = true;
        private int _incrementPrioritizationTime = 1;
        private int _maxAllowedCodeTypes = 1;
        private int _defaultPrioritizationTime = 200;

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }
        
        public bool IsOverridenByMDF
        {
            get { return _IsOverridenByMDF; }
            set { _IsOverridenByMDF = value; }
        }

        public MDFGlobalData GlobalData
        {
            get { return _GlobalData; }
            set { _GlobalData = value; }
            }

        /// <summary>
        /// The setter stores the new list first and then raises BarcodeLengthDisplayChanged, so
        /// handlers read the new list. The event fires on every assignment, even when the same list
        /// is assigned again.
        /// </summary>
        public List<int> BarcodeLength
        {
            get { return _BarcodeLength; }
            set
            {
                _BarcodeLength = value;

                if (BarcodeLengthDisplayChanged != null)
                {
                    BarcodeLengthDisplayChanged(this, new EventArgs());
                }
            }
        }

        public List<BarcodeList> SelectedBarcodes
        {
            get { return _SelectedBarcodes; }
            set
            {
                _SelectedBarcodes = value;

                if (SelectedBarcodesChanged != null)
                {
                    SelectedBarcodesChanged(this,new EventArgs());
                }
            }
        }
        public int CodeLengthSelection
        {
            get { return _CodeLengthSelection; }
            set { _CodeLengthSelection = value; }
        }

        public List<string> StringToMatch
        {
            get { return _StringToMatch; }
            set 
            {
                _StringToMatch = value;

                if (StringToMatchChanged != null)
                {
                    StringToMatchChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// A negative value is ignored rather than rejected. For example, setting 3 and then -2
        /// leaves the position at 3; zero is accepted.
        /// </summary>
        public int StringToMatchPosition
        {
            get { return _StringToMatchPosition; }
            set
            {
                if (value >= 0)
                {
                    _StringToMatchPosition = value;
                }                
            }
        }

        public int StringToMatchSelection
        {
            get { return _StringToMatchSelection; }
            set { _StringToMatchSelection = value; }
        }

        /// <summary>
        /// True only when the data is enabled and at least one barcode is selected. An enabled
        /// instance with an empty list is therefore not valid.
        /// </summary>
        public bool IsValid 
        { 
            get
            {
                return IsEnabled && SelectedBarcodes.Any();
            }
        }


        /// <summary>
        /// Value fields are copied, but the lists and GlobalData are assigned by reference.
        /// Changing an element of the clone's BarcodeLength, StringToMatch or SelectedBarcodes also
        /// changes the source. The clone starts with no event subscribers.
        /// </summary>
        public PreferredSymbolData Clone()
        {
            PreferredSymbolData clonePSD = new PreferredSymbolData();
            clonePSD._IsEnabled = this._IsEnabled;
            clonePSD._IsOverridenByMDF = this._IsOverridenByMDF;

            clonePSD._GlobalData = this._GlobalData;
            clonePSD._BarcodeLength = this._BarcodeLength;
            clonePSD._CodeLengthCondition = this._CodeLengthCondition;
            clonePSD._CodeLengthSelection = this._CodeLengthSelection;
            clonePSD._StringToMatch = this._StringToMatch;
            clonePSD._SelectedBarcodes = this._SelectedBarcodes;
            clonePSD._StringToMatchPosition = this._StringToMatchPosition;
            clonePSD._StringToMatchSelection = this._StringToMatchSelection;
            clonePSD._PriorotizationTime = this._PriorotizationTime;
            clonePSD._isMemoryAVailable = this._isMemoryAVailable;
            clonePSD._maxPrioritizationTime = this._maxPrioritizationTime;
            clonePSD._minPrioritizationTime = this._minPrioritizationTime;
            clonePSD._incrementPrioritizationTime = this._incrementPrioritizationTime;
            clonePSD._maxAllowedCodeTypes = this._maxAllowedCodeTypes;
            clonePSD._defaultPrioritizationTime = this._defaultPrioritizationTime;
            return clonePSD;
        }


        

        /// <summary>
        /// Goes through the properties, so events fire part-way through the update.
        /// BarcodeLengthDisplayChanged fires while StringToMatch still holds its old list.
        /// StringToMatchChanged fires before the position and selection are updated. A negative
        /// strToMatchPos leaves the previous position in place.
        /// </summary>
        public void UpdateCriteria(List<int> BCTypes, int CodeLengthSel, List<string> stringVals, int strToMatchPos, int strToMatchSel)
        {
            BarcodeLength = BCTypes;
            CodeLengthSelection = CodeLengthSel;
            StringToMatch = stringVals;
            StringToMatchPosition = strToMatchPos;
            StringToMatchSelection = strToMatchSel;
        }

        public event EventHandler BarcodeLengthDisplayChanged;

        public event EventHandler StringToMatchChanged;
        public event EventHandler SelectedBarcodesChanged;
    }


    /// <summary>
    /// Builds the symbology choice lists from a field dictionary filtered by decoding capabilities.
    /// </summary>
    public class ProgrammableLabelParaCat
    {
        /// <summary>
        /// Name and ID of the "no symbology" placeholder entry that LoadSymbologies puts first in
        /// each list.
        /// </summary>
        private const string NoSymbology = "BT_0x00";
        private const string NoSymbologyID = "-1";

        private ArrayList decCapabilities = new ArrayList();

        private Dictionary<int, ProgrammableLabelField> plField = new Dictionary<int, ProgrammableLabelField>();

        private ObservableCollection<ProgrammableLabelField> symbologyTypes = new ObservableCollection<ProgrammableLabelField>();

        private ObservableCollection<ProgrammableLabelField> transmitSymbologyTypes = new ObservableCollection<ProgrammableLabelField>();
        private ObservableCollection<ProgrammableLabelField> selectedSymbologyTypes = new ObservableCollection<ProgrammableLabelField>();

        /// <summary>
        /// True when no selected entry has a value other than "0x00". This holds for an empty
        /// collection, a null collection, or one holding only placeholder entries.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                if (SelectedSymbologyTypes != null)
                {
                    if (selectedSymbologyTypes != null)
                        return !SelectedSymbologyTypes.Any(o => o.Value != "0x00");
                    else
                        return false;
                }
                return true;
            }
        }

        public ArrayList DecodingCapabilities
        {
            get { return decCapabilities; }
            private set { decCapabilities = value; }
        }

        public Dictionary<int, ProgrammableLabelField> ProgrammableLabelFields
        {
            get { return plField; }
            private set { plField = value; }
        }

        public ObservableCollection<ProgrammableLabelField> SymbologyTypes
        {
            get { return symbologyTypes; }
            set { symbologyTypes = value; }
        }

        public ObservableCollection<ProgrammableLabelField> TransmitSymbologyTypes
        {
            get { return transmitSymbologyTypes; }
            set { transmitSymbologyTypes = value; }
        }

        public ObservableCollection<ProgrammableLabelField> SelectedSymbologyTypes
        {
            get { return selectedSymbologyTypes; }
            set { selectedSymbologyTypes = value; }
        }

        /// <summary>
        /// The dictionary and capabilities must be assigned before LoadSymbologies runs, because it
        /// reads both. A null capability list makes the foreach throw.
        /// </summary>
        public ProgrammableLabelParaCat(Dictionary<int, ProgrammableLabelField> dictionary, ArrayList capabilities)
        {

            this.ProgrammableLabelFields = dictionary;
            this.DecodingCapabilities = capabilities;
            this.LoadSymbologies();
        }

        /// <summary>
        /// Fills SymbologyTypes and TransmitSymbologyTypes, appending to whatever they already
        /// hold. Example: capability IDs 5 and 7, and fields Code128 (ID 5), Aztec (ID 7) and EAN
        /// (ID 9). SymbologyTypes becomes placeholder, Aztec, Code128. TransmitSymbologyTypes
        /// becomes placeholder, Aztec, Code128, EAN.
        /// </summary>
        private void LoadSymbologies()
        {
            List<ProgrammableLabelField> tempList = new List<ProgrammableLabelField>();
            ProgrammableLabelField noSym = new ProgrammableLabelField(NoSymbology, MeltaLor.Properties.MeltaLorRes.PL_SelectOriginalType, NoSymbologyID, "0x00", null);

            // Each element must be a Capability, or the cast inside foreach throws. If two
            // capabilities share an ID, their matching fields are added twice.
            foreach (Capability cap in DecodingCapabilities)
            {
                List<ProgrammableLabelField> listField_ID1 = ProgrammableLabelFields.Values.Where(f => f.ParameterId == cap.ID).ToList();
                foreach (ProgrammableLabelField item in listField_ID1)
                {
                    // Shallow copies are stored, so replacing a copy's own fields does not touch
                    // the dictionary's entries.
                    symbologyTypes.Add(item.ShallowCopy());
                }
            }

            // The list is sorted into a temporary list, cleared and refilled so the placeholder
            // sits first and the rest follow in name order.
            tempList = symbologyTypes.OrderBy(x => x.Name).ToList();
            symbologyTypes.Clear();
            symbologyTypes.Add(noSym);
            foreach (ProgrammableLabelField item in tempList)
            {
                symbologyTypes.Add(item);
            }

            // A fresh placeholder is made with the transmit label, so the two collections do not
            // share one entry.
            noSym = new ProgrammableLabelField(NoSymbology, MeltaLor.Properties.MeltaLorRes.PL_SelectTransmitType, NoSymbologyID, "0x00", null);

            // Transmit choices take every field in the dictionary, not just those matching a
            // capability.
            foreach (ProgrammableLabelField item in ProgrammableLabelFields.Values)
            {
                transmitSymbologyTypes.Add(item.ShallowCopy());
            }

            tempList = transmitSymbologyTypes.OrderBy(x => x.Name).ToList();
            transmitSymbologyTypes.Clear();
            transmitSymbologyTypes.Add(noSym);
            foreach (ProgrammableLabelField item in tempList)
            {
                transmitSymbologyTypes.Add(item);
            }
        }
    }
}
