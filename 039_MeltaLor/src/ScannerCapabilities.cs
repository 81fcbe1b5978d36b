/*
 * Groups scanner capability data into collections that are created with the object and exposed
 * through getters only: protocols keyed by name, string maps for imaging, ADF and other entries,
 * and a list of decode barcode types. Callers change the contents, never the collections
 * themselves.
 */
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;
using System . Windows ;
using System . IO ;
using System . Globalization ;

namespace MeltaLor
{
    public class ScannerCapabilities
    {
        public Dictionary<string, ScannerProtocol> Programming
        {
            get { return _Programming; }
        }
        public Dictionary<string, string> Imaging
        {
            get { return _Imaging; }
        }

        public Dictionary<string, string> ADF
        {
            get { return _ADF; }
        }

        public List<string> DecodeBarcodeTypes
        {
            get { return _DecodeBarcodeTypes; }
        }
        public Dictionary<string, string> Other
        {
            get { return _Other; }
        }

        private Dictionary<string, ScannerProtocol> _Programming = new Dictionary<string, ScannerProtocol>();
        private Dictionary<string, string> _Imaging = new Dictionary<string, string>();
        private Dictionary<string, string> _ADF = new Dictionary<string, string>();

        private List<string> _DecodeBarcodeTypes = new List<string>();
        private Dictionary<string, string> _Other = new Dictionary<string, string>();

    }
    /// <summary>
    /// Describes one protocol by name and ID, with string attributes in a dictionary that callers
    /// fill through its getter.
    /// </summary>
    public class ScannerProtocol
    {
        public string Name
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }
        public Dictionary<string, string> Attributes
        {
            get { return _Attributes; }
        }
        private Dictionary<string, string> _Attributes = new Dictionary<string, string>();
    }

}
