/*
 * Holds the view state of one row in a criteria list: the criteria text and its index, the parts
 * and items that make it up, the chosen boolean operator and whether it shows, and whether the row
 * can move up or down. Each property setter stores its value and raises PropertyChanged with that
 * property's name so bindings refresh. Lists are swapped as whole objects. Adding to a returned
 * list raises no notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace MeltaLor
{
    public class CriteriaListViewItem : INotifyPropertyChanged
    {
        private string criteriaListString = string.Empty;
        /// <summary>
        /// Both reorder flags start true, so a new row allows moving either way until a caller
        /// clears one.
        /// </summary>
        private bool isReorderUpEnabled = true;
        private bool isReorderDownEnabled = true;
        private string criteriaListIndex = string.Empty;
        /// <summary>
        /// The first-item set offers only "Select" and "not", while the other-items set holds four
        /// combining forms. BooleanOperatorList starts empty, and this class never copies either
        /// set into it, so a caller must assign the list to show.
        /// </summary>
        private List<string> booleanOperatorListFirstItem = new List<string> { "Select", "not" };
        private List<string> booleanOperatorListOtherItems = new List<string> { "and", "or", "and not", "or not" };
        private List<string> booleanOperatorList = new List<string>();
        /// <summary>
        /// Starts Collapsed, so the operator choice stays hidden until a caller sets it to Visible.
        /// </summary>
        private Visibility isBooleanOperatorVisible = Visibility.Collapsed;
        private List<string> criteriaListComponents = new List<string>();
        private List<object> currentCriteriaItem = new List<object>();
        /// <summary>
        /// Defaults to 0. Nothing here checks it against the length of BooleanOperatorList.
        /// </summary>
        private int selectedBooleanOperatorIndex;

        /// <summary>
        /// An auto-property with no change notification, unlike the others, so a binding to it does
        /// not refresh when it is set.
        /// </summary>
        public string CriteriaComponentGroupId { get; set; } = string.Empty;
        #region events
        public event PropertyChangedEventHandler PropertyChanged;////this event is used for auto notification for change in property values
        #endregion

        #region Public Get Set Properties

        public List<string> CriteriaListComponents
        {
            get { return criteriaListComponents; }
            set
            {
                criteriaListComponents = value;
                NotifyPropertyChanges("CriteriaListComponents");
            }
        }

        public List<object> CurrentCriteriaItem
        {
            get { return currentCriteriaItem; }
            set
            {
                currentCriteriaItem = value;
                NotifyPropertyChanges("CurrentCriteriaItem");
            }
        }

        public List<string> BooleanOperatorListFirstItem
        {
            get
            {
                return booleanOperatorListFirstItem;
            }

            set
            {
                booleanOperatorListFirstItem = value;
                NotifyPropertyChanges("BooleanOperatorListFirstItem");
            }
        }

        public List<string> BooleanOperatorListOtherItems
        {
            get
            {
                return booleanOperatorListOtherItems;
            }

            set
            {
                booleanOperatorListOtherItems = value;
                NotifyPropertyChanges("BooleanOperatorListOtherItems");
            }
        }

        public List<string> BooleanOperatorList
        {
            get
            {
                return booleanOperatorList;
            }
            set
            {
                booleanOperatorList = value;
                NotifyPropertyChanges("BooleanOperatorList");
            }
        }

        public string CriteriaListString
        {
            get
            {
                return criteriaListString;
            }
            set
            {
                criteriaListString = value;
                NotifyPropertyChanges("CriteriaListString");
            }
        }

        public bool IsReorderUpEnabled
        {
            get
            {
                return isReorderUpEnabled;
            }
            set
            {
                isReorderUpEnabled = value;
                NotifyPropertyChanges("IsReorderUpEnabled");
            }
        }

        public bool IsReorderDownEnabled
        {
            get
            {
                return isReorderDownEnabled;
            }
            set
            {
                isReorderDownEnabled = value;
                NotifyPropertyChanges("IsReorderDownEnabled");
            }
        }

        public int SelectedBooleanOperatorIndex
        {
            get
            {
                return selectedBooleanOperatorIndex;
            }
            set
            {
                selectedBooleanOperatorIndex = value;
                NotifyPropertyChanges("SelectedBooleanOperatorIndex");
            }
        }

        public Visibility IsBooleanOperatorVisible
        {
            get
            {
                return isBooleanOperatorVisible;
            }
            set
            {
                isBooleanOperatorVisible = value;
                NotifyPropertyChanges("IsBooleanOperatorVisible");
            }
        }

        public string CriteriaListIndex
        {
            get
            {
                return criteriaListIndex;
            }
            set
            {
                criteriaListIndex = value;
                NotifyPropertyChanges("CriteriaListIndex");
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// This Method notify for change in properties value so that change can reflect in UI automatically
        /// </summary>
        /// <param name="PropertyName"></param>
        public void NotifyPropertyChanges(string PropertyName)
        {
            // Raises PropertyChanged only when a handler is attached. The name must match the
            // property exactly for WPF to refresh that binding.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion
    }
}
