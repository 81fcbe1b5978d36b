/*
 * Holds one key code entry: a name with its text ID, the ADF value, the ASCII key code and a
 * description with its own text ID, all fixed at construction except the description text ID.
 */
using System;

namespace MeltaLor
{
    public class ADFKeyCode
    {
        private int _DescriptionTextID;
        private System.String _Name;
        private int _TextID;
        private int _ADFValue;
        private int _KeyCodeASCII;
        private System.String _Description = "";

        public ADFKeyCode(System.String Name, int TextID, int ADFValue, int KeyCodeASCII, System.String Description, int DescriptionTextID)
        {
            _Name = Name;
            _TextID = TextID;
            _ADFValue = ADFValue;
            _KeyCodeASCII = KeyCodeASCII;
            _DescriptionTextID = DescriptionTextID;
            _Description = Description;
        }

        /// <summary>
        /// Name and Description are passed through LocaleDictionary.GetLocaleText with their text
        /// IDs on every read, so changing DescriptionTextID affects later reads of Description.
        /// </summary>
        public System.String Name
        {
            get { return LocaleDictionary.GetLocaleText(_Name, _TextID); }
        }

        public int TextID
        {
            get { return _TextID; }
        }

        public int ADFValue
        {
            get { return _ADFValue; }
        }

        public int KeyCodeASCII
        {
            get { return _KeyCodeASCII; }
        }

        public System.String Description
        {
            get { return LocaleDictionary.GetLocaleText(_Description, _DescriptionTextID); }
        }

        public int DescriptionTextID { get => _DescriptionTextID;
            set => _DescriptionTextID = value; }
    }
}
