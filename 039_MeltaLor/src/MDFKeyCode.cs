/*
 * Holds one key code entry: a name and a description, each with a text ID, plus an MDF value and
 * an ASCII value; all are fixed at construction except the description text ID.
 */
using System;

namespace MeltaLor
{
    public class MDFKeyCode
    {
        private int _descriptionTextId = 0;
        private string _Name;
        private int _TextID;
        private int _MDFValue;
        private int _KeyCodeASCII;
        private string _description = "";

        public MDFKeyCode(string name, int textId, int mdfValue, int keyCodeASCII, string description, int descriptionTextId)
        {
            this._Name = name;
            this._TextID = textId;
            this._MDFValue = mdfValue;
            this._KeyCodeASCII = keyCodeASCII;
            this._descriptionTextId = descriptionTextId;
            _description = description;
        }

        /// <summary>
        /// Resolved through LocaleDictionary.GetLocaleText from the stored name and text ID on
        /// every read, with no caching.
        /// </summary>
        public string Name
        {
            get { return (LocaleDictionary.GetLocaleText(_Name, _TextID)); }
        }

        public int TextID
        {
            get { return _TextID; }
        }

        public int MDFValue
        {
            get { return _MDFValue; }
        }

        public int KeyCodeASCII
        {
            get { return _KeyCodeASCII; }
        }

        /// <summary>
        /// The lookup uses the current DescriptionTextID, so setting that property changes the text
        /// later reads return.
        /// </summary>
        public String Description
        {
            get { return LocaleDictionary.GetLocaleText(_description, _descriptionTextId); }
        }

        public int DescriptionTextID
        {
            get { return _descriptionTextId; }
            set { _descriptionTextId = value; }
        }
    }
}
