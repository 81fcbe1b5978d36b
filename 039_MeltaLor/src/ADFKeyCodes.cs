/*
 * Keeps key code groups in a dictionary keyed by group ID, creating each group on its first add.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// Represents a collection of keycode groups, indexed by group ID.
    /// </summary>
    public class ADFKeyCodes
    {
        public Dictionary<int, ADFKeyCodeGroup> KeyCodeGroups
        {
            get { return _KeyCodeGroups; }
        }

        /// <summary>
        /// Always returns true; a repeated GroupID keeps the existing group and drops the new name
        /// and text ID.
        /// </summary>
        public bool AddKeyCodeGroup(int GroupID, System.String Name, int textID)
        {
            if (!_KeyCodeGroups.ContainsKey(GroupID))
            {
                _KeyCodeGroups.Add(GroupID, new ADFKeyCodeGroup(GroupID, Name, textID));
            }
            return true;
        }

        #region Private Variables

        private Dictionary<int, ADFKeyCodeGroup> _KeyCodeGroups = new Dictionary<int, ADFKeyCodeGroup>();

        #endregion
    }
}
