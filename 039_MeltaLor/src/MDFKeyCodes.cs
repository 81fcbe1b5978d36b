/*
 * Keeps the key code groups, keyed by group ID, that MDFGlobalData exposes as KeyCodeGroups.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class MDFKeyCodes
    {
        private Dictionary<int, MDFKeyCodeGroup> _KeyCodeGroups = new Dictionary<int, MDFKeyCodeGroup>();

        public Dictionary<int, MDFKeyCodeGroup> KeyCodeGroups
        {
            get
            {
                return _KeyCodeGroups;
            }
        }

        /// <summary>
        /// Returns true even when groupId already exists, in which case the existing group is kept
        /// and the new name and textId are dropped.
        /// </summary>
        public bool AddKeyCodeGroup(int groupId, string name, int textId)
        {
            if (!_KeyCodeGroups.ContainsKey(groupId))
            {
                _KeyCodeGroups.Add(groupId, new MDFKeyCodeGroup(groupId, name, textId));
            }

            return true;

        }

    }
}
