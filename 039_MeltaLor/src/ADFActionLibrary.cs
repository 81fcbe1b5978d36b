/*
 * Sorts actions into groups keyed by group ID and also keeps them in one flat list in the order
 * they are added. AddADFAction fills both collections. GetIndexOf and GetActionByADFValue search
 * only the flat list, so an action can be found only after it has been added.
 */
using System;
using System.Collections.Generic;
 
using System.Linq;

namespace MeltaLor
{
    /// <summary>
    /// This class contains the actions defined in the actions.xml file
    /// </summary>
    public class ADFActionLibrary
    {
        public Dictionary<int, ADFActionGroup> ActionGroups
        {
            get
            {
                return _ActionsGroups;
            }
        }

        public List<ADFAction> ActionListUngrouped
        {
            get 
            {
                return _ActionList;
            }
        }

        /// <summary>
        /// Adds an action to its group and to the flat list of actions
        /// </summary>
        public void AddADFAction(ADFAction Action, int GroupID, string GroupName,int LanguageID)
        {
            // Group ID 0 means no group: the action goes only into the flat list, and its
            // GroupName is left unchanged.
            if (GroupID != 0)
            {
                // The first action seen for a group ID creates that group from this call's
                // GroupName and LanguageID; later calls with the same ID never rename it.
                if (!_ActionsGroups.ContainsKey(GroupID))
                {
                    ADFActionGroup newAdfActionGroup = new ADFActionGroup(GroupID, GroupName,LanguageID);
                    _ActionsGroups.Add(GroupID, newAdfActionGroup);
                    newAdfActionGroup = null;
                }

                Action.GroupName = GroupName;

                _ActionsGroups[GroupID].ADFActions.Add(Action);

            }

            //add the action to the list of actions too
            _ActionList.Add(Action);
        }


        private Dictionary<int, ADFActionGroup> _ActionsGroups = new Dictionary<int, ADFActionGroup>();
        /// <summary>
        /// flat list of actions
        /// </summary>
        private List<ADFAction> _ActionList = new List<ADFAction>();




        /// <summary>
        /// Scans the flat list from actionIndex onward and skips actions that have children. It
        /// returns the first index with a matching ADFValue; for "CONST" actions, CurrentValue must
        /// also match. For example, start 3 with a match at 5 returns 5, and no match returns -1.
        /// </summary>
        public int GetIndexOf(ADFAction actionItem, int actionIndex)
        {
            for (int i = actionIndex; i < _ActionList.Count; i++)
            {
                ADFAction action = _ActionList[i];

                if (action.ChildADFAction == null || action.ChildADFAction.Count <= 0)
                {
                    if (action.ADFValue == actionItem.ADFValue)
                    {
                        if (action.DataType == "CONST")
                        {
                            if (actionItem.CurrentValue == action.CurrentValue)
                                return i;
                        }

                        else
                            return i;

                    }
                }
            }

            return (-1);
        }


        /// <summary>
        /// Returns a clone of the first matching action that has at least one key code, so a match
        /// without key codes is passed over. With no such match it returns a new empty ADFAction,
        /// never null.
        /// </summary>
        public ADFAction GetActionByADFValue(int ADFValue)
        {
            foreach (var item in ActionListUngrouped)
            {
                if (item.ADFValue == ADFValue)
                {
                    if (item.KeyCodeList != null && item.KeyCodeList.Count > 0)
                        return item.Clone();
                }

            }
            return new ADFAction();
        }



    }
}
