namespace MeltaLor
{
    /// <summary>
    /// Pass Data between screen Selected DL Parsing Field and Scanner
    /// </summary>
    public class DLCustomModifier
    {
        /// <summary>
        /// Constructor of DLCustomModifier class
        /// </summary>
        /// <param name="SelField">Selected DLParsingField</param>
        /// <param name="DOMScannerObj">Scanner</param>
        public DLCustomModifier(DLParsingField SelField, Scanner DOMScannerObj)
        {
            // Both values are stored exactly as given, with no null checks, and either can be
            // replaced later through its property.
            selectedDataField = SelField;
            scannerObj = DOMScannerObj;
        }
        /// <summary>
        /// Store DLParsingField
        /// </summary>
        private DLParsingField selectedDataField;
        /// <summary>
        /// Store Selected Scanner
        /// </summary>
        private Scanner scannerObj;


        /// <summary>
        /// To Get and Set DLParsingField
        /// </summary>
        public DLParsingField SelectedDataField
        {
            // No validation or change notification, so screens already showing the old field are
            // not told about the new one.
            set
            {
                selectedDataField = value;
            }
            get
            { return selectedDataField; }
        }

        /// <summary>
        /// To Get and Set Scanner
        /// </summary>
        public Scanner ScannerObj
        {
            set
            {
                scannerObj = value;
            }
            get { return scannerObj; }
        }
    }
}
