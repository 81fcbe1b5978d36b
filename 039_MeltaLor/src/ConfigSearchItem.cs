/*
 * Describes one searchable configuration setting: its UI element, ID and name, a separate name
 * used for sorting, the screen action to open, a tooltip, and its main and sub category names. The
 * constructor fills every field. After that each property is a plain get and set with no checks
 * and no change notification, so a bound view does not see later changes.
 */
using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// Facilitates the searching of configuration parameters in a structured form
    /// </summary>
    public class ConfigSearchItem
    {
        /// <summary>
        /// These defaults, EDIT, "-1", empty strings and a new UIElement, are all replaced by the
        /// constructor, which is the only one the class has.
        /// </summary>
        private GlobalEnumerations.ConfigurationGenericActions _screenToGo = GlobalEnumerations.ConfigurationGenericActions.EDIT;
        private string _tooltip = "";
        private string _subCategoryName = "";
        private string _mainCategoryName = "";
        /// <summary>
        /// UIElement Item
        /// </summary>
        private UIElement _element = new UIElement();
        private string _elementId = "-1";
        /// <summary>
        /// Element Name
        /// </summary>
        private string _elementName = "";
        private string _elementNameSort = "";

        /// <summary>
        /// Only the subcategory name is trimmed; every other argument is stored as passed. A null
        /// SubCategoryName throws NullReferenceException here.
        /// </summary>
        public ConfigSearchItem(UIElement elementItem, string elementId, string ElementName, GlobalEnumerations.ConfigurationGenericActions screenToMove, string SubCategoryName, string tooltip, string elementNameForSort, string MainCategoryName)
        {
            _elementId = elementId;
            _elementName = ElementName;
            _element = elementItem;
            // The sort key is kept apart from the display name, so ordering and shown text can
            // differ.
            _elementNameSort = elementNameForSort;
            _screenToGo = screenToMove;
            _tooltip = tooltip;
            _subCategoryName = SubCategoryName.Trim();
            _mainCategoryName = MainCategoryName;

        }


        /// <summary>
        /// UIElement Item
        /// </summary>
        public UIElement Element
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
            }
        }
        public string ElementID
        {
            get
            {
                return _elementId;
            }
            set
            {
                _elementId = value;
            }
        }
        /// <summary>
        /// Element Name
        /// </summary>
        public string ElementName
        {
            get
            {
                return _elementName;
            }
            set
            {
                _elementName = value;
            }
        }
        public string ElementNameSort
        {
            get
            {
                return _elementNameSort;
            }
            set
            {
                _elementNameSort = value;
            }
        }
        public GlobalEnumerations.ConfigurationGenericActions ScreenToGo
        {
            get
            {
                return _screenToGo;
            }
            set
            {
                _screenToGo = value;
            }
        }
        public string ToolTip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                _tooltip = value;
            }
        }

        public string SubCategoryName
        {
            get
            {
                return _subCategoryName;
            }
            set
            {
                // The setter stores the value untrimmed, unlike the constructor.
                _subCategoryName = value;
            }
        }

        public string MainCategoryName
        {
            get
            {
                return _mainCategoryName;
            }
            set
            {
                _mainCategoryName = value;
            }
        }

    }
}
