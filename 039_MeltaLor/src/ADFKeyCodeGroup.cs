/*
 * Holds a named group of key codes keyed by an integer index, where the group's identity for
 * equality and hashing is its ID alone.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    public class ADFKeyCodeGroup
    {
        private int _ID;
        private System.String _Name = "";
        private Dictionary<int, ADFKeyCode> _KeyCodes = new Dictionary<int, ADFKeyCode>();

        public ADFKeyCodeGroup(int ID, System.String Name, int textID)
        {
            _ID = ID;
            _Name = Name;
            TextID = textID;
        }

        /// <summary>
        /// Two groups with the same ID are equal and hash alike even if their names or key codes
        /// differ.
        /// </summary>
        public override int GetHashCode()
        {
            return _ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return (obj is ADFKeyCodeGroup && ((ADFKeyCodeGroup)obj).ID == _ID);
        }

        /// <summary>
        /// Returns the dictionary itself, so callers can add entries directly without going through
        /// the duplicate check in AddKeyCode.
        /// </summary>
        public Dictionary<int, ADFKeyCode> KeyCodes
        {
            get { return _KeyCodes; }
        }

        /// <summary>
        /// Keeps the first key code for an index: a second add with the same index leaves the
        /// dictionary unchanged and returns false.
        /// </summary>
        public bool AddKeyCode(int ValueAsIndex, ADFKeyCode KeyCode)
        {
            if (!_KeyCodes.ContainsKey(ValueAsIndex))
            {
                _KeyCodes.Add(ValueAsIndex, KeyCode);
            }
            else
            {
                return false;
            }
            return true;
        }

        public int ID
        {
            get { return _ID; }
        }

        public System.String Name
        {
            get { return LocaleDictionary.GetLocaleText(_Name, TextID); }
        }

        public int TextID { get; private set; }
    }
}
