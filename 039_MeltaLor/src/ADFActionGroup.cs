using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// This class contains the details for an action group
    /// </summary>
    public class ADFActionGroup
    {
        /// <summary>
        /// Holds one action group. ADFActionLibrary creates it on the first action added with this
        /// group id.
        /// </summary>
        private string _name;
        private bool _isCurrent;
        private int _textId;
        private int _groupId;
        private List<ADFAction> _adfActions = new List<ADFAction>();
        /// <summary>
        /// textId is the locale text id used by DisplayName. IsCurrent and IsExpanded start false,
        /// and the action list starts empty.
        /// </summary>
        public ADFActionGroup(int id, string name, int textId)
        {
            _groupId = id;
            _name = name;
            _textId = textId;

        }

        public override string ToString()
        {
            return _name;
        }
        /// <summary>
        /// Name of action group
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Is this the current group selected
        /// </summary>
        public bool IsCurrent
        {
            get { return _isCurrent; }
            set { _isCurrent = value; }
        }
        /// <summary>
        /// A refence to the actions in the group
        /// </summary>
        public List<ADFAction> ADFActions
        {
            // Returns the live list, so adding to it changes the group itself.
            get {return _adfActions;}
        }

        public int TextID
        {
            get { return _textId; }
        }
        /// <summary>
        /// Display name for group based on current locale
        /// </summary>
        public string DisplayName
        {
            // Looked up through LocaleDictionary on every read rather than stored.
            get { return LocaleDictionary.GetLocaleText(_name, _textId); }
        }

        /// <summary>
        /// Is this group expanded in ui
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// ADFActionLibrary keys groups by the id given when they were created. Setting GroupID
        /// later does not move the group to a new key.
        /// </summary>
        public int GroupID { 
            get
            {
                return _groupId;
            }
            set
            {
                _groupId = value;
            }
        }
    }
}
