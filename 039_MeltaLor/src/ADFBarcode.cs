/*
 * Holds one barcode type: its code type, name and name text ID, the ADF value used to select it,
 * an index and a barcode string. ToString gives the locale text for the name, and Clone gives an
 * independent copy, since every field is an int or an immutable string.
 */
using System;


namespace MeltaLor
{
    /// <summary>
    /// Class describes a bar code detail
    /// </summary>
    public class ADFBarcode
    {
        private int _AdfValue;
        private string _CodeType;
        private string _Name;
        private int _CodeTypeTextID;
        private int _Index;
        private string _Barcode;

        public ADFBarcode(string CodeType, string Name, int CodeTypeTextID, int ADFValue, int Index, string Barcode)
        {
            _AdfValue = ADFValue;
            _CodeType = CodeType;
            _Name = Name;
            _CodeTypeTextID = CodeTypeTextID;
            _Index = Index;
            _Barcode = Barcode;

        }
        public override string ToString()
        {
            // The display text is looked up through LocaleDictionary using Name and
            // CodeTypeTextID, not CodeType.
            return LocaleDictionary.GetLocaleText(this.Name, this.CodeTypeTextID); ;
        }

        /// <summary>
        /// ADF value to use for its associated code type selection
        /// </summary>
        public int ADFValue
        {
            get
            {
                return _AdfValue;
            }
            set
            {
                _AdfValue = value;
            }
        }
        /// <summary>
        /// The hex string desribing the code
        /// </summary>
        public string CodeType
        {
            get
            {
                return _CodeType;
            }
            set
            {
                _CodeType = value;
            }
        }
        /// <summary>
        /// The human readable name desribing teh code type
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }


        public int CodeTypeTextID
        {
            get
            {
                return _CodeTypeTextID;
            }
            set
            {
                _CodeTypeTextID = value;
            }
        }


        /// <summary>
        /// ADFBarcodes.Add uses this value as its dictionary key and refuses a second barcode with
        /// the same index. Changing Index after adding does not re-key the entry.
        /// </summary>
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }



        public string Barcode
        {
            get
            {
                return _Barcode;
            }
            set
            {
                _Barcode = value;
            }
        }

        /// <summary>
        /// The copy is shallow, but because all fields are ints or strings, setting properties on
        /// the copy never affects the original.
        /// </summary>
        public ADFBarcode Clone()
        {
            return (ADFBarcode)this.MemberwiseClone();
        }


    }
}
