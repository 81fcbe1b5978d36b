using System;
using System.Collections.Generic;

namespace MeltaLor
{
    //A class containing all of the Key to ADF action mappings in the system
    public abstract class AdfGlobalDataBase
    {
		//field used for containing the global values of every adf key code mapping
        private ADFKeyCodes _KeyCodes = new ADFKeyCodes();

		/// <summary>
		/// KeyCodeGroups reads through this object, so replacing it also changes KeyCodeGroups.
		/// </summary>
		public ADFKeyCodes KeyCodes
		{
			get { return _KeyCodes; }
			set { _KeyCodes = value; }
		}


		private string _AppendATabAdfBuffer = string.Empty;
        public string AppendATabAdfBuffer
        {
            get { return _AppendATabAdfBuffer; }
            set { _AppendATabAdfBuffer = value; }
        }

        private string _AppendAnEnterAdfBuffer = string.Empty;
        public string AppendAnEnterAdfBuffer
        {
            get { return _AppendAnEnterAdfBuffer; }
            set { _AppendAnEnterAdfBuffer = value; }
        }

        /// <summary>
        /// Starting at Int32.MaxValue means the total-memory check in ExceedCriteriaMemory never
        /// fails until a real value is set.
        /// </summary>
        private double _TotalAdfMemoryLeft = Int32.MaxValue;

        //these should be stored in the page as per-page settings
        public double TotalAdfMemoryLeft
        {
            get { return _TotalAdfMemoryLeft; }
            set { _TotalAdfMemoryLeft = value; }
        }


        //a list of action valuse that are special keys keyboard events, analog outputs, special functions
        public List<ADFActionValue> SpecialKeys { get; set; } = new List<ADFActionValue>();

        //a list of all optional operatoions used for naming and reporting
        public List<ADFActionValue> ExtendedKeys { get; set; } = new List<ADFActionValue>();

        //this represnets the total memory allocated for the ADF rules in the device
        public int TotalMemory { get; set; } = 0;

        //the maximum action memory that any one rule can have 
        public double ActionMemoryPerRuleMax { get; set; } = 120;

        //the maxium criteria memoery that any one rule can have
        public double CriteriaMemoryPerRuleMax { get; set; } = 120;

        //a key value pair used for storing the adf revisions and the bitmap of the associated file.
        public Dictionary<int, String> ADFRuleSets { get; set; } = new Dictionary<int, string>();

        //a global dictionary containing the barcode/character mapping that are used in both adf creation and in the programming page
        public Dictionary<string, string> ADFActionBarcodeDictionary { get; set; } = new Dictionary<string, string>();

        //a global dictionary containing the code type barcode mapping that are used in both adf creation and in the programming page
        public Dictionary<string, string> CodeTypeBarcodeDictionary { get; set; } = new Dictionary<string, string>();
        
        //a global dictionary containing the adf key code groups library
        public Dictionary<int, ADFKeyCodeGroup> ADFKeyCodesLibrary { get; set; } = new Dictionary<int, ADFKeyCodeGroup>();

        //the key code groups of the current key codes
        public Dictionary<int, ADFKeyCodeGroup> KeyCodeGroups { get { return _KeyCodes.KeyCodeGroups; }} 

        //a global dictionary containing the supported barcode types
        public Dictionary<int, ADFBarcode> BarcodeTypes { get; set; }

        //the maximu barcode for the supported barcode type
        public int MaxBarcodeLength { get; set; } = 0;

		//determines if the ADF Library has been loaded from the installation file.
		public bool IsValid { get; set; } = false;

        //an int representing the maximum length of a string to match.
        public int StringToMatchMaxLen { get; set; }

        //an int represnting the maximum position of a character within a string of barcode text.
        public int StringToMatchMaxPosition { get; set; }

        //a key/value pair describing wheter the criteria is stored
        //as a "string matches input at position X" value, [any/all barcodes | ribcode code type | code group]         
        public Dictionary<int, String> StringAtPositionOptions { get; set; }

        // the version of the library
        public String Version { get; set; }

        //a class containinga all of the ADF actions corresponding to either simple key presses, or macro key presses.
        public ADFActionLibrary ActionLibrary { get; set; }

        //A class containing all of the Criteria groups, items, criteria keys, and sub criteria. 
        public AdfCriteriaLibrary CriteriaLibrary { get; set; }

        //Once we've parsed, temporaray variables to help us set the barcode dictionary
        private Dictionary<String, String> _ADFActionBarcodeDictionary = new Dictionary<String, String>();
        private Dictionary<String, String> _CodeTypeBarcodeDictionary = new Dictionary<String, String>();
        /// <summary>
        /// sets the dictionaries for the barcode: adf mapping file. Both are passed from the front end.  If this function is not called,
        /// there will be no data about adf barcode mappings in the global data object.
        /// </summary>
        /// <param name="ADFActionBarcodeDictionary">the adf action barcode dictionary to set.</param>
        /// <param name="CodeTypeBarcodeDictionary">the codetype mapping barcode dictionary to set</param>
        /// <returns>true if succeeded</returns>
        public bool SetBarcodeDictionaries(Dictionary<string, string> ADFActionBarcodeDictionary, Dictionary<string, string> CodeTypeBarcodeDictionary)
        {
			// Both dictionaries must be non-null. Otherwise false is returned and neither property
			// changes.
			if (ADFActionBarcodeDictionary != null && CodeTypeBarcodeDictionary != null)
			{
                this.ADFActionBarcodeDictionary = ADFActionBarcodeDictionary;
                this.CodeTypeBarcodeDictionary = CodeTypeBarcodeDictionary;
                return true;
			}
			return false;

        }
    }//end ADFGlobalBase
}
