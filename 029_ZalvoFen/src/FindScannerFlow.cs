/*
 * A plain state holder that carries one scanner along with the find-scanner mode, the scanner
 * context, and the configuration and firmware file strings. Each property reads or writes its
 * backing field directly, with no checks.
 */
using MeltaLor;
using DorriLia;

namespace ZalvoFen
{
    public class FindScannerFlow
    {
        /// <summary>
        /// Stays null until a caller assigns ScannerObject.
        /// </summary>
        private Scanner _ScannerObject;

        private GlobalEnumerations.FindScannerMode _Mode;
        private GlobalEnumerations.ScannerContext _Conntext;

        /// <summary>
        /// Both file strings start empty rather than null, but the setters do not stop null from
        /// being assigned later.
        /// </summary>
        private string _ConfigurationFile = string.Empty;
        private string _FirmwareFile = string.Empty;
    
        public string ConfigurationFile
        {
            get { return _ConfigurationFile; }
            set { _ConfigurationFile = value; }
        }

        public string FirmwareFile
        {
            get { return _FirmwareFile; }
            set { _FirmwareFile = value; }
        }

        public Scanner ScannerObject
        {
            get { return _ScannerObject; }
            set { _ScannerObject = value; }
        }
        
        public GlobalEnumerations.FindScannerMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public GlobalEnumerations.ScannerContext Conntext
        {
            get { return _Conntext; }
            set { _Conntext = value; }
        }

    }

}
