/*
 * Describes one barcode entry: its code type, name, text ID, values named MDF and ADF, an index
 * and the barcode string. The constructor sets every field. ToString supplies localized display
 * text, so a list control showing these objects shows the looked-up name.
 */
using System;

namespace MeltaLor
{
    public class BarcodeList
    {
        private int _AdfValue;
        private string _MdfValue;
        private string _CodeType;
        private string _Name;
        private int _CodeTypeTextID = 0;
        private int _Index;
        private string _Barcode;

        public BarcodeList(string CodeType, string Name, int CodeTypeTextID, string MDFValue, int ADFValue, int Index, string Barcode)
        {
            this._MdfValue = MDFValue;
            this._AdfValue = ADFValue;
            this._CodeType = CodeType;
            this._Name = Name;
            this._CodeTypeTextID = CodeTypeTextID;
            this._Index = Index;
            this._Barcode = Barcode;
        }
        /// <summary>
        /// Returns the text LocaleDictionary.GetLocaleText gives for Name and CodeTypeTextID, so
        /// changing either property changes what a list displays.
        /// </summary>
        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(this.Name, this.CodeTypeTextID);
        }
        public int ADFValue
        {
            set { _AdfValue = value; }
            get { return _AdfValue; }
        }
        public string MDFValue
        {
            get { return _MdfValue; }
            set { _MdfValue = value; }
        }
        public string CodeType
        {
            set { _CodeType = value; }
            get { return _CodeType; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public int CodeTypeTextID
        {
            set { _CodeTypeTextID = value; }
            get { return _CodeTypeTextID; }
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        public string Barcode
        {
            get { return _Barcode; }
            set { _Barcode = value; }
        }
    }
}
