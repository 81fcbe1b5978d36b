/*
 * Builds a barcode-type description from a Protocol whose ID starts with "PBC", copying its ID and
 * title and reading size, height, page-count, concatenation and length settings from the
 * attributes of its first capability named "SCN-PARAM-BARCODE" or "SCN-PARAM-PROG". Attributes it
 * does not recognise are kept by ID in a dictionary. A protocol without the prefix yields an
 * object whose ID and title are "Invalid" and whose settings keep their field defaults.
 */
using System.Collections.Generic;
namespace MeltaLor
{
    public class ProgrammingBarcodeType
    {
        private string _BarcodeID;
        private string _BarcodeTitle;
        private bool _SupportConcat;
        private int _MilSize = 11;
        private int _MaxBarcodesPerPage = 6;
        private int _BarcodeHeight = 520;
        private Dictionary<string,string> _OtherCapabilities = new Dictionary<string,string>();
        private int _MaxCharLength = 2335;

        public ProgrammingBarcodeType(Protocol BarcodeProtocol)
        {
            if (BarcodeProtocol.ID.StartsWith("PBC"))
            {
                _BarcodeID = BarcodeProtocol.ID;
                _BarcodeTitle = BarcodeProtocol.Title;

                foreach(Capability cap in BarcodeProtocol.CapabilityList)
                {
                    if (cap.ID == "SCN-PARAM-BARCODE" || cap.ID == "SCN-PARAM-PROG")
                    {
                        foreach(Attribute att in cap.Attributes)
                        {
                            switch (att.ID)
                            {
                                case "PROG-BC-MILSIZE":
                                // Both attribute IDs feed the same field. A value that
                                // int.TryParse rejects sets the field to 0 rather than keeping its
                                // default of 11; the same holds for the other numeric cases.
                                case "BC-MILSIZE": int.TryParse(att.Value, out _MilSize); break;
                                case "BC-HEIGHT": int.TryParse(att.Value, out _BarcodeHeight); break;
                                case "BC-MAX-BARCODES-PER-PAGE": int.TryParse(att.Value, out _MaxBarcodesPerPage); break;
                                // Any value other than exactly "true" leaves concatenation off, so
                                // "True" does not enable it.
                                case "BC-SUPPORT-CONCAT": if (att.Value == "true") { _SupportConcat = true; } break;
                                case "BC-MAX-CHAR-LENGTH": int.TryParse(att.Value, out _MaxCharLength); break;
                                // Dictionary.Add throws ArgumentException if an unrecognised
                                // attribute ID appears twice, which ends construction.
                                default: _OtherCapabilities.Add(att.ID, att.Value); break;
                            }
                        }
                        // Only the first matching capability is read; later ones are ignored.
                        break;
                    }
                }
            }
            else
            {
                _BarcodeID = "Invalid";
                _BarcodeTitle = "Invalid";
            }
        }

        public override string ToString()
        {
            return _BarcodeID;
        }

        #region Public properties

        public string BarcodeID { get { return _BarcodeID; } }
        public string BarcodeTitle { get { return _BarcodeTitle; } }
        public int MILSize { get { return _MilSize; } }
        public int MaxBarcodesPerPage { get { return _MaxBarcodesPerPage; } }
        public int BarcodeHeight { get { return _BarcodeHeight; } }
        public bool SupportConcat { get { return _SupportConcat; } set { _SupportConcat = value; } }
        public Dictionary<string,string> OtherCapabilities { get { return _OtherCapabilities; } set { _OtherCapabilities = value; } }
        public int MaxCharLength { get { return _MaxCharLength; } }

        #endregion
    }
}
