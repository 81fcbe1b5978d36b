/*
 * Groups key codes under an int ID and a localized name, storing each code under an int index that
 * the caller chooses.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class MDFKeyCodeGroup
    {
        private readonly string _name;
        private int _id;

        Dictionary<int, MDFKeyCode> _keyCodes = new Dictionary<int, MDFKeyCode>();

        public MDFKeyCodeGroup(int id, string name, int textId)
        {
            this._id = id;
            this._name = name;
            this.TextID = textId;
        }

        /// <summary>
        /// The hash comes from the raw stored name rather than the ID, so a null name passed to the
        /// constructor makes this throw.
        /// </summary>
        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }

        /// <summary>
        /// Equality looks only at ID; the name, text ID and stored key codes are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is MDFKeyCodeGroup) && ((MDFKeyCodeGroup)obj).ID == this._id;
        }

        public Dictionary<int, MDFKeyCode> KeyCodes
        {
            get { return _keyCodes; }
        }


        /// <summary>
        /// Adds the key code only when the index is free. For example, adding index 5 twice returns
        /// true and then false, and the first key code stays.
        /// </summary>
        public bool AddKeyCode(int valueAsIndex, MDFKeyCode keyCode)
        {
            if (!_keyCodes.ContainsKey(valueAsIndex))
            {
                _keyCodes.Add(valueAsIndex, keyCode);
            }
            else
            {
                return false;
            }

            return true;
        }

        public int ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return LocaleDictionary.GetLocaleText(_name, TextID); }
        }

        public int TextID { get; private set; }
    }
}
