/*
 * Serves as the WPF binding view model for editing one rule. It turns the rule's criteria
 * collection into rows for a criteria list view and turns edited rows back into the rule's working
 * criteria list. That collection holds up to four sections keyed 1 to 4, and each entry is a
 * List<object> of ADFBarcode and AdfCriteriaItem objects. It builds "(… or …) AND (…)" style
 * filter summaries for each section. It also keeps the rule's action list and SelectedActions
 * numbered from 1 in step as actions are added, removed or edited. The methods share
 * Rule.CriteriaList and Rule.CurrentCriteriaCollectionIndex, and several of them temporarily move
 * that index and then put it back. The rule-taking constructor must run first, because it fixes
 * isAdf2Rule from the parsed version of Rule.GlobalData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace MeltaLor
{
    /// <summary>
    /// Bound view model for one rule, raising PropertyChanged through NotifyPropertyChanges and a
    /// set of rule-level events. Nearly every setter notifies on each assignment, even when the
    /// value is unchanged; only IsSelected and IsExpanded compare first.
    /// </summary>
    public class AdfRuleViewModel : INotifyPropertyChanged
    {
        #region Public Properties
        /// <summary>
        /// Parameterless signature used by criteriaTabDisabled, raised through
        /// OnCriteriaTabDisabled.
        /// </summary>
        public delegate void CriteriaTabDisabledDelegate();
        /// <summary>
        /// Signature of criteriaEditOccured, which is raised with this view model as sender and
        /// EventArgs.Empty.
        /// </summary>
        public delegate void CriteriaTabsEditOccured(Object obj, EventArgs args);
        public delegate void CriteriaTabsEditFinished(Object obj, EventArgs args);
        /// <summary>
        /// Parameterless signature of RuleModified, raised before or after any change this class
        /// makes to the rule's criteria or actions.
        /// </summary>
        public delegate void RuleModifiedDelegate();


        /// <summary>
        /// The edited rule. Nearly every method dereferences it, so it must be set before any
        /// command runs; only the rule-taking constructor sets it here.
        /// </summary>
        public IAdfRule Rule { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is adf2 rule.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is adf2 rule; otherwise, <c>false</c>.
        /// </value>
        public bool IsAdf2Rule
        {
            // Fixed in the constructor: true when the major part of GlobalData.Version is 2 or
            // more. It has no setter and raises no change notification.
            get { return isAdf2Rule; }
        }
        private Visibility addCriteria;
        private Visibility addAction;
        private ICollectionView actionsList;
        private ICommand addCriteriaClicked;
        private ICommand addActionClicked;
        private ICommand closeActionsList;
        /// <summary>
        /// Drives ADF2-only behaviour: boolean operator columns, AddCriteria visibility and the
        /// backslash flag passed when editing actions.
        /// </summary>
        private bool isAdf2Rule;
        public ICommand AddCriteriaClicked
        {
            get
            {
                // Created on first read and cached, so every binding sees the same command
                // instance; the same pattern is used for each command below.
                return addCriteriaClicked ?? (addCriteriaClicked = new CommandHandler(x => AddCriteriaLinkClicked(), true));
            }
        }

        public ICommand AddActionClicked
        {
            get
            {
                return addActionClicked ?? (addActionClicked = new CommandHandler(x => AddActionLinkClicked(), true));
            }
        }

        public ICommand CloseActionsList
        {
            get
            {
                return closeActionsList ?? (closeActionsList = new CommandHandler(x => CloseActionsListClicked(), true));
            }
        }

        private ICommand saveSelectedCriteriaItem;
        public ICommand SaveSelectedCriteriaItems
        {
            get
            {
                // Unlike the other commands, this one passes the command parameter through to its
                // handler, which ignores it.
                return saveSelectedCriteriaItem ?? (saveSelectedCriteriaItem = new CommandHandler(x => SaveSelectedCriteriaButtonClicked(x), true));
            }
        }
        private ICommand undoSelectedCriteriaItem;
        public ICommand UndoSelectedCriteriaItems
        {
            get
            {
                return undoSelectedCriteriaItem ?? (undoSelectedCriteriaItem = new CommandHandler(x => UndoSelectedCriteriaButtonClicked(x), true));
            }
        }

        private ICommand saveCriteriaList;

        public ICommand SaveCriteriaList
        {
            get
            {
                // Runs SaveCriteriaListClicked, which writes the rows shown in the list view back
                // into the rule.
                return saveCriteriaList ?? (saveCriteriaList = new CommandHandler(x => SaveCriteriaListClicked(), true));
            }
        }

        private ICommand cancelSavingCriteriaList;

        public ICommand CancelSavingCriteriaList
        {
            get
            {
                // Only refreshes the summaries from the rule's stored criteria collection; it does
                // not touch the working list built from the view.
                return cancelSavingCriteriaList ?? (cancelSavingCriteriaList = new CommandHandler(x => CancelSavingCriteriaListClicked(), true));
            }
        }

        private string triggerToolTip = String.Empty;
        public string TriggerToolTip
        {
            get
            {
                return triggerToolTip;
            }
            set
            {
                triggerToolTip = value;
                NotifyPropertyChanges("TriggerToolTip");
            }
        }

        private string filterListSummaryCriteria1 = Properties.MeltaLorRes.NoFilterAdded;
        public string FilterListSummaryCriteria1
        {
            get
            {
                return filterListSummaryCriteria1;
            }
            set
            {
                // The stored text is the result of GetFormattedFilterList, not the assigned
                // string, so reading back returns the headed multi-line form. The initial
                // NoFilterAdded value never passes through the formatter.
                filterListSummaryCriteria1 = GetFormattedFilterList(value);
                NotifyPropertyChanges("FilterListSummaryCriteria1");
            }
        }

        private string filterListSummaryCriteria2 = Properties.MeltaLorRes.NoFilterAdded;
        public string FilterListSummaryCriteria2
        {
            get
            {
                return filterListSummaryCriteria2;
            }
            set
            {

                // Same formatting as FilterListSummaryCriteria1, for criteria section 2.
                filterListSummaryCriteria2 = GetFormattedFilterList(value);
                NotifyPropertyChanges("FilterListSummaryCriteria2");
            }
        }

        private string filterListSummaryCriteria3 = Properties.MeltaLorRes.NoFilterAdded;
        public string FilterListSummaryCriteria3
        {
            get
            {
                return filterListSummaryCriteria3;
            }
            set
            {
                // Same formatting as section 1, for criteria section 3.
                filterListSummaryCriteria3 = GetFormattedFilterList(value);
                NotifyPropertyChanges("FilterListSummaryCriteria3");
            }
        }

        private string filterListSummaryCriteria4 = Properties.MeltaLorRes.NoFilterAdded;
        public string FilterListSummaryCriteria4
        {
            get
            {
                return filterListSummaryCriteria4;
            }
            set
            {
                // Same formatting as section 1, for criteria section 4.
                filterListSummaryCriteria4 = GetFormattedFilterList(value);
                NotifyPropertyChanges("FilterListSummaryCriteria4");
            }
        }

        /// <summary>
        /// Public field, not a property, so no change notification is raised if it is replaced. The
        /// text is built once per instance from resource strings, with each later line set on a new
        /// line and indented by four spaces.
        /// </summary>
        public string TriggerTooltipEnabled = (Properties.MeltaLorRes.PrintTriggerBarCodeF_Message + Environment.NewLine + "    " + Properties.MeltaLorRes.K_1EnableDisableRuleOr_Message + Environment.NewLine + "    " + Properties.MeltaLorRes.K_2PerformAnActionS);
        /// <summary>
        /// Built the same way as TriggerTooltipEnabled: a heading followed by indented lines from
        /// the resources.
        /// </summary>
        public string TriggerTooltipDisabled = Properties.MeltaLorRes.ToEnableThePrintingO_Message + Environment.NewLine + "    " + Properties.MeltaLorRes.CodeTypeCode128OrAll_Message + Environment.NewLine + "    " + Properties.MeltaLorRes.CodeLengthLengthOfSt_Message + Environment.NewLine + "    " + Properties.MeltaLorRes.StringAtPosition1;



        private bool triggerBarCodeEnabled;
        public bool TriggerBarCodeEnabled
        {
            get
            {
                return triggerBarCodeEnabled;
            }
            set
            {
                triggerBarCodeEnabled = value;
                NotifyPropertyChanges("TriggerBarCodeEnabled");
            }
        }

        /* START - Code Related to 'SaveCriteriaList' And 'CancelSavingCriteriaList' buttons*/
        private ADFAction currentActionBackp = new ADFAction();
        public ADFAction CurrentActionBackUp
        {
            get { return currentActionBackp; }
            // Plain auto-style setter with no PropertyChanged, unlike CriteriaListBackUp below.
            set { currentActionBackp = value; }
        }
        private List<object> criteriaListBackUp = new List<object>();
        /* END: Code Related to 'SaveCriteriaList' And 'CancelSavingCriteriaList' buttons*/
        public List<object> CriteriaListBackUp
        {
            get { return criteriaListBackUp; }
            set
            {
                criteriaListBackUp = value;
                NotifyPropertyChanges("CriteriaListBackUp");
            }

        }
        private bool isSelectedBarcodesAvailable;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected barcodes available.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selected barcodes available; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectedBarcodesAvailable
        {
            get { return isSelectedBarcodesAvailable; }
            set
            {
                isSelectedBarcodesAvailable = value;
                NotifyPropertyChanges("IsSelectedBarcodesAvailable");
            }
        }

        private bool isCutOptionEnabled;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is cut option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is cut option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsCutOptionEnabled
        {
            get { return isCutOptionEnabled; }
            set
            {
                isCutOptionEnabled = value;
                NotifyPropertyChanges("IsCutOptionEnabled");
            }
        }

        private bool isCopyOptionEnabled;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is copy option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is copy option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsCopyOptionEnabled
        {
            get { return isCopyOptionEnabled; }
            set
            {
                isCopyOptionEnabled = value;
                NotifyPropertyChanges("IsCopyOptionEnabled");
            }
        }

        private bool isPasteAboveOptionEnabled;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is paste above option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is paste above option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsPasteAboveOptionEnabled
        {
            get { return isPasteAboveOptionEnabled; }
            set
            {
                isPasteAboveOptionEnabled = value;
                NotifyPropertyChanges("IsPasteAboveOptionEnabled");
            }
        }

        private bool isPasteBelowOptionEnabled;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is paste below option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is paste below option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsPasteBelowOptionEnabled
        {
            get { return isPasteBelowOptionEnabled; }
            set
            {
                isPasteBelowOptionEnabled = value;
                NotifyPropertyChanges("IsPasteBelowOptionEnabled");
            }
        }

        private bool isDeleteAllOptionEnabled;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is delete all option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is delete all option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeleteAllOptionEnabled
        {
            get { return isDeleteAllOptionEnabled; }
            set
            {
                isDeleteAllOptionEnabled = value;
                NotifyPropertyChanges("IsDeleteAllOptionEnabled");
            }
        }

        private bool isSelectOptionEnabled = true;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is select option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is select option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectOptionEnabled
        {
            get { return isSelectOptionEnabled; }
            set
            {
                isSelectOptionEnabled = value;
                NotifyPropertyChanges("IsSelectOptionEnabled");
            }
        }

        private bool isSelectAllOptionEnabled = true;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is select all option enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is select all option enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectAllOptionEnabled
        {
            get { return isSelectAllOptionEnabled; }
            set
            {
                isSelectAllOptionEnabled = value;
                NotifyPropertyChanges("IsSelectAllOptionEnabled");
            }
        }
        private bool isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Notifies only on a real change, which avoids re-entrant notification loops when
                // a tree view binds both ways.
                if (value != this.isSelected)
                {
                    this.isSelected = value;
                    this.NotifyPropertyChanges("IsSelected");
                }
            }
        }

        private bool isExpanded;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is expanded; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                // Same change-only notification as IsSelected.
                if (value != this.isExpanded)
                {
                    this.isExpanded = value;
                    this.NotifyPropertyChanges("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Holds the same ADFAction instances as Rule.ADFActions; the constructor adds them in rule
        /// order. UpdateIndexOnView and EditAdfAction rely on this collection lining up with the
        /// rule's list by position and Index.
        /// </summary>
        private ObservableCollection<ADFAction> selectedActions = new ObservableCollection<ADFAction>();

        /// <summary>
        /// Gets or sets the selected actions.
        /// </summary>
        /// <value>
        /// The selected actions.
        /// </value>
        [XmlIgnore]
        public ObservableCollection<ADFAction> SelectedActions
        {
            get { return selectedActions; }
            set
            {
                selectedActions = value;
                NotifyPropertyChanges("SelectedActions");
            }
        }

        private ObservableCollection<ADFBarcode> selectedbarcodes = new ObservableCollection<ADFBarcode>();

        /// <summary>
        /// Gets or sets the selected barcodes.
        /// </summary>
        /// <value>
        /// The selected barcodes.
        /// </value>
        public ObservableCollection<ADFBarcode> SelectedBarcodes
        {
            // Not marked XmlIgnore, so XmlSerializer would include it when this type is
            // serialized.
            get { return selectedbarcodes; }
            set
            {
                selectedbarcodes = value;
                NotifyPropertyChanges("SelectedBarcodes");
            }
        }

        private ObservableCollection<ADFBarcode> allBarcodes = new ObservableCollection<ADFBarcode>();

        /// <summary>
        /// Gets or sets all barcodes.
        /// </summary>
        /// <value>
        /// All barcodes.
        /// </value>
        [XmlIgnore]
        public ObservableCollection<ADFBarcode> AllBarcodes
        {
            // Replaced wholesale by SortAllBarcodesList, so bindings must follow the
            // PropertyChanged notification rather than hold the old collection.
            get { return allBarcodes; }
            set
            {
                allBarcodes = value;
                NotifyPropertyChanges("AllBarcodes");
            }
        }

        /// <summary>
        /// Gets or sets the actions list.
        /// </summary>
        /// <value>The actions list.</value>
        public ICollectionView ActionsList
        {
            get
            {
                // Backed by actionsList, which no method here assigns; it only changes through the
                // setter.
                return actionsList;
            }
            set
            {
                actionsList = value;
                NotifyPropertyChanges("ActionsList");
            }
        }

        /// <summary>
        /// Starts collapsed. AddActionLinkClicked makes it visible and CloseActionsListClicked
        /// collapses it again.
        /// </summary>
        private Visibility actionListGrid = Visibility.Collapsed;

        public Visibility ActionsListGrid
        {
            get
            {
                return actionListGrid;
            }
            set
            {
                actionListGrid = value;
                NotifyPropertyChanges("ActionsListGrid");
            }
        }

        /// <summary>
        /// Each of the four section visibilities starts collapsed. SetCriteriaSectionVisibility
        /// only switches them to Visible, and SetCriteriaSectionVisibilityByIndex only collapses
        /// them.
        /// </summary>
        private Visibility criteriaSection1 = Visibility.Collapsed;

        /// <summary>
        /// Gets or sets the criteria section1.
        /// </summary>
        /// <value>The criteria section1.</value>
        public Visibility CriteriaSection1
        {
            get
            {
                return criteriaSection1;
            }
            set
            {
                criteriaSection1 = value;
                NotifyPropertyChanges("CriteriaSection1");
            }
        }

        private Visibility criteriaSection2 = Visibility.Collapsed;

        /// <summary>
        /// Gets or sets the criteria section2.
        /// </summary>
        /// <value>The criteria section2.</value>
        public Visibility CriteriaSection2
        {
            get
            {
                return criteriaSection2;
            }
            set
            {
                criteriaSection2 = value;
                NotifyPropertyChanges("CriteriaSection2");
            }
        }

        private Visibility criteriaSection3 = Visibility.Collapsed;

        /// <summary>
        /// Gets or sets the criteria section3.
        /// </summary>
        /// <value>The criteria section3.</value>
        public Visibility CriteriaSection3
        {
            get
            {
                return criteriaSection3;
            }
            set
            {
                criteriaSection3 = value;
                NotifyPropertyChanges("CriteriaSection3");
            }
        }

        private Visibility criteriaSection4 = Visibility.Collapsed;

        /// <summary>
        /// Gets or sets the criteria section4.
        /// </summary>
        /// <value>The criteria section4.</value>
        public Visibility CriteriaSection4
        {
            get
            {
                return criteriaSection4;
            }
            set
            {
                criteriaSection4 = value;
                NotifyPropertyChanges("CriteriaSection4");
            }
        }

        /// <summary>
        /// Gets the Advanced Options Visibility. If the rule is an ADF2 rule,
        /// then show the advanced options.
        /// </summary>
        /// <value>The Advanced Options visibility.</value>
        public Visibility AdvancedOptionsVisibility
        {
            get
            {
                // Computed on each read from isAdf2Rule; no notification is raised because that
                // flag never changes after construction.
                if (!isAdf2Rule)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// Starts true. UpdateCriteriaListComponents overwrites it on every row from isAdf2Rule.
        /// </summary>
        private bool showAdvancedOptions = true;

        /// <summary>
        /// Gets or sets a value indicating whether [show advanced options].
        /// </summary>
        /// <value><c>true</c> if [show advanced options]; otherwise, <c>false</c>.</value>
        public bool ShowAdvancedOptions
        {
            get
            {
                return showAdvancedOptions;
            }
            set
            {
                showAdvancedOptions = value;
                // The setter notifies first and then pushes the new state to every row's operator
                // column, so each assignment also touches all items in CriteriaListViewItemSource.
                NotifyPropertyChanges("ShowAdvancedOptions");
                ToggleAdvancedSettings();
            }
        }

        /// <summary>
        /// The rows shown in the criteria list view. SetCriteriaListViewContent clears and refills
        /// this collection in place, so bindings keep the same collection instance.
        /// </summary>
        private ObservableCollection<CriteriaListViewItem> criteriaListViewItemSource = new ObservableCollection<CriteriaListViewItem>();
        public ObservableCollection<CriteriaListViewItem> CriteriaListViewItemSource
        {
            get
            {
                return criteriaListViewItemSource;
            }
            set
            {
                criteriaListViewItemSource = value;
                NotifyPropertyChanges("CriteriaListViewItemSource");
            }
        }

        /// <summary>
        /// Tree of action groups for the add-action picker, rebuilt by AddActionLinkClicked.
        /// </summary>
        private List<AdfActionsTreeView> rootView = new List<AdfActionsTreeView>();
        public List<AdfActionsTreeView> RootView
        {
            get
            {
                return rootView;
            }
            set
            {
                rootView = value;
                // A notification fires only when the list reference is replaced. Adding to the
                // existing list raises nothing.
                NotifyPropertyChanges("RootView");
            }
        }

        private double criteriaMemoryUtilizedPercentage;
        public double CriteriaMemoryUtilizedPercentage
        {
            get
            {
                return criteriaMemoryUtilizedPercentage;
            }
            set
            {
                criteriaMemoryUtilizedPercentage = value;
                NotifyPropertyChanges("CriteriaMemoryUtilizedPercentage");
            }
        }

        private double actionMemoryUtilizedPercentage;
        public double ActionMemoryUtilizedPercentage
        {
            get
            {
                return actionMemoryUtilizedPercentage;
            }
            set
            {
                actionMemoryUtilizedPercentage = value;
                NotifyPropertyChanges("ActionMemoryUtilizedPercentage");
            }
        }

        /// <summary>
        /// Standard binding notification, raised through NotifyPropertyChanges.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with a null EventArgs after SaveSelectedCriteriaButtonClicked rebuilds the rows
        /// from the rule's working criteria list.
        /// </summary>
        public event EventHandler CriteriaListChanged;

        /// <summary>
        /// Fires when the action edit view has been opened.
        /// </summary>
        public event EventHandler ActionEditViewOpened;

        /// <summary>
        /// Fires when the action edit view has been closed.
        /// </summary>
        public event EventHandler ActionEditViewClosed;

        /// <summary>
        /// Lower-case event names; they are raised only through OnCriteriaEdit,
        /// OnCriteriaEditFinished and OnCriteriaTabDisabled.
        /// </summary>
        public event CriteriaTabsEditOccured criteriaEditOccured;
        public event CriteriaTabsEditFinished criteriaEditFinished;

        public event CriteriaTabDisabledDelegate criteriaTabDisabled;
        /// <summary>
        /// Raised whenever the rule's criteria or actions are changed through this class, and also
        /// on demand through RaiseRuleModified.
        /// </summary>
        public event RuleModifiedDelegate RuleModified;

        /// <summary>
        /// Builds display text for a match string by swapping control and non-ASCII characters for
        /// captions from the rule's special-key list. Each character is encoded with code page 1252
        /// and its first byte is looked up against ADFActionValue.Value. The caption is used only
        /// when a key matches and the character code is 32 or less, or above 127. For example, a
        /// tab (code 9) with a matching key becomes that key's caption, while 'A' (code 65) is kept
        /// even if a key matches its byte. An ArgumentOutOfRangeException makes the whole result
        /// empty.
        /// </summary>
        public string GetFormattedString(string inputData)
        {
            string outPutData = string.Empty;
            // Read before the try block, so a missing GlobalData or SpecialKeys list is not caught
            // by the handler below.
            List<ADFActionValue> SpecialKeysList = Rule.GlobalData.SpecialKeys;
            try
            {
                ADFActionValue specialKey = null;
                foreach (char c in inputData)
                {
                    int intC = (int)c;

                    byte[] cbytes = Encoding.GetEncoding(1252).GetBytes(c.ToString());
                    // FirstOrDefault takes the first key with this byte value when several share
                    // it; a null result means the character is copied as is.
                    specialKey = SpecialKeysList.Where(x => x.Value == cbytes[0]).FirstOrDefault();

                    if (specialKey != null && (intC <= 32 || intC > 127))
                    {
                        outPutData += specialKey.Caption;
                    }
                    else
                    {
                        outPutData += c.ToString();
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                outPutData = String.Empty;
            }


            return outPutData;
        }

        /// <summary>
        /// Rebuilds the list-view rows from one criteria section. Each entry in the list must be a
        /// List&lt;object&gt;, because the foreach casts every entry. An entry becomes one row
        /// whose text joins its barcodes or criteria with the "or" resource. Entries that produce
        /// no text are dropped, and this is how operator-only entries disappear. Rows are numbered
        /// from 1 in the order they are added. A boolean operator read from a group-800 entry is
        /// carried in selectedIndex and applied to the next real criterion on ADF2 rules.
        /// </summary>
        public void SetCriteriaListViewContent(List<object> criteiraItemList)
        {
            CriteriaListViewItemSource.Clear();
            // Holds a pending operator index from a group-800 entry until the next barcode or
            // criterion consumes it; -1 means none is pending. It survives across entries because
            // UpdateCurrentCriteriaList stores each operator as its own entry placed before the
            // row it belongs to.
            int selectedIndex = -1;
            // Counts only the rows actually added, so an operator-only entry does not use up a row
            // number. The operator it carries is therefore looked up in the list that matches the
            // next shown row's position.
            int currentIndex = 0;
            foreach (List<object> item in criteiraItemList)
            {
                // Check if item is an ADFBarcode or an AdfCriteriaItem.
                // Print the item to Criteria List View.

                CriteriaListViewItem displayItem = new CriteriaListViewItem();
                displayItem.CriteriaListIndex = (currentIndex + 1).ToString();
                if (currentIndex == 0)
                {
                    displayItem.IsReorderUpEnabled = false;
                }
                // Reference comparison of the inner lists, so only the final entry turns off
                // moving down. If that final entry produces no text, the last shown row keeps
                // moving down enabled.
                if (criteiraItemList.Last() == item)
                {
                    displayItem.IsReorderDownEnabled = false;

                }
                if (currentIndex == 0)
                {
                    // The first row offers a different operator list from the later rows; the
                    // operator index is looked up in whichever list is set here.
                    displayItem.BooleanOperatorList = displayItem.BooleanOperatorListFirstItem;
                }
                else
                {
                    displayItem.BooleanOperatorList = displayItem.BooleanOperatorListOtherItems;
                }
                // Default operator choice; a group-800 entry or a carried selectedIndex may
                // replace it below.
                displayItem.SelectedBooleanOperatorIndex = 0;
                if (isAdf2Rule)
                {
                    displayItem.IsBooleanOperatorVisible = Visibility.Visible;
                }
                // Position among the non-skipped elements of this entry. Position 0 gets the
                // group-name prefix and every later position is joined with the "or" resource.
                int pos = 0;
                foreach (object itemList in item)
                {
                    if (itemList is ADFBarcode)
                    {
                        // A row's group id is taken from its first element that is not skipped;
                        // barcodes use "0".
                        if (displayItem.CriteriaComponentGroupId == string.Empty)
                        {
                            //ADFBarcode - No GroupId
                            displayItem.CriteriaComponentGroupId = "0";
                        }
                        if (pos == 0)
                        {
                            displayItem.CriteriaListString = displayItem.CriteriaListString + Properties.MeltaLorRes.CodeTypeEquals + (itemList as ADFBarcode).Name;
                        }
                        else
                        {
                            displayItem.CriteriaListString = displayItem.CriteriaListString + " " + Properties.MeltaLorRes.OrText + " ";
                            displayItem.CriteriaListString = displayItem.CriteriaListString + (itemList as ADFBarcode).Name;
                        }
                        if (isAdf2Rule)
                        {
                            // A pending operator from an earlier operator-only entry is applied to
                            // the first barcode that follows it and then cleared.
                            if (selectedIndex != -1)
                            {
                                displayItem.SelectedBooleanOperatorIndex = selectedIndex;
                                selectedIndex = -1;
                            }
                        }
                    }
                    else
                    {
                        // This ensures the item has not been deleted.
                        AdfCriteriaItem criteriaItem = (itemList as AdfCriteriaItem);
                        // Elements that are not AdfCriteriaItem, or that have an empty GroupId, go
                        // to continue below. Such elements are skipped without advancing pos.
                        if (criteriaItem != null && criteriaItem.GroupId != string.Empty)
                        {
                            // Get the CriteriaGroupName
                            // Eg : SymbologyId would be the groupNameForCriteriaGroupId
                            string CriteriaGroupName = Rule.GlobalData.CriteriaLibrary.CriteriaGroupList.Where(x => x.Value.GroupId.Equals((itemList as AdfCriteriaItem).GroupId)).FirstOrDefault().Value.Name;
                            if (displayItem.CriteriaComponentGroupId == string.Empty)
                            {
                                //Criterias group condiitions
                                displayItem.CriteriaComponentGroupId = criteriaItem.GroupId;
                            }
                            // GroupId is a numeric string. The cases cover 200, 300, 400, 500,
                            // 600, 700 and 800; any other id adds no text but still advances pos.
                            switch (Convert.ToInt32(criteriaItem.GroupId))
                            {
                                case 200:
                                    AdfCriteriaItem length = itemList as AdfCriteriaItem;
                                    string LengthTitle = string.Empty;
                                    // Lists several lengths as "a, b and c" using the "and"
                                    // resource before the last value. For [8, 10, 12] this traces
                                    // to "8", then ", 10", then " and 12"; for [8, 10] it gives "8
                                    // and 10". An empty list falls back to the single
                                    // CurrentValue.
                                    if (length.CurrentValueList.Count > 0)
                                    {
                                        int counter = 0;
                                        foreach (int lengths in length.CurrentValueList)
                                        {
                                            if (counter > 0)
                                            {
                                                LengthTitle += counter == length.CurrentValueList.Count - 1 ? " " + Properties.MeltaLorRes.AndText + " " : ", ";
                                            }                                            
                                            LengthTitle += lengths.ToString();
                                            counter++;
                                        }
                                    }
                                    else
                                    {
                                        LengthTitle += length.CurrentValue.ToString();
                                    }
                                    if (pos == 0)
                                    {
                                        displayItem.CriteriaListString = displayItem.CriteriaListString + CriteriaGroupName + " " + length.Title + " " + LengthTitle;
                                    }
                                    else
                                    {
                                        displayItem.CriteriaListString = displayItem.CriteriaListString + " " + Properties.MeltaLorRes.OrText + " " + length.Title + " " + LengthTitle;
                                    }
                                    break;
                                case 300:
                                case 500:
                                case 600:
                                case 700:
                                    if (pos == 0)
                                    {
                                        // Group 700 items with a custom rule set name get that
                                        // name in square brackets after the title. The same group
                                        // with an empty name, and groups 300, 500 and 600, show
                                        // the title only.
                                        if (criteriaItem.GroupId == 700.ToString() && criteriaItem.CustomRuleSetName != string.Empty)
                                        {
                                            displayItem.CriteriaListString = displayItem.CriteriaListString + CriteriaGroupName + MeltaLor.Properties.MeltaLorRes.EqualSign + (itemList as AdfCriteriaItem).Title + " [" + (itemList as AdfCriteriaItem).CustomRuleSetName + "]";
                                        }
                                        else
                                        {
                                            displayItem.CriteriaListString = displayItem.CriteriaListString + CriteriaGroupName + Properties.MeltaLorRes.EqualSign + (itemList as AdfCriteriaItem).Title;
                                        }
                                    }
                                    else
                                    {
                                        if (criteriaItem.GroupId == 700.ToString() && criteriaItem.CustomRuleSetName != string.Empty)
                                        {
                                            displayItem.CriteriaListString = displayItem.CriteriaListString + " " + Properties.MeltaLorRes.OrText + " " + (itemList as AdfCriteriaItem).Title + " [" + (itemList as AdfCriteriaItem).CustomRuleSetName + "]";
                                        }
                                        else
                                        {
                                            displayItem.CriteriaListString = displayItem.CriteriaListString + " " + Properties.MeltaLorRes.OrText + " " + (itemList as AdfCriteriaItem).Title;
                                        }
                                    }
                                    break;
                                case 400:
                                    AdfCriteriaItem stringContains = itemList as AdfCriteriaItem;
                                    // A CurrentValue of -1 means there is no trailing number; any
                                    // other value is appended after the title.
                                    string postfixChar = stringContains.CurrentValue != -1 ? stringContains.CurrentValue.ToString() : string.Empty;
                                    // The display form is computed once and stored back on the
                                    // criteria item, so later rebuilds reuse the cached text
                                    // instead of re-encoding StringToMatch.
                                    if (string.IsNullOrEmpty(stringContains.StringToMatchDisplayValue))
                                    {
                                        stringContains.StringToMatchDisplayValue = GetFormattedString(stringContains.StringToMatch);
                                    }
                                    if (pos == 0)
                                    {
                                        displayItem.CriteriaListString = displayItem.CriteriaListString + CriteriaGroupName + Properties.MeltaLorRes.EqualSign + stringContains.StringToMatchDisplayValue + " " + (itemList as AdfCriteriaItem).Title + " " + postfixChar;
                                    }
                                    else
                                    {
                                        displayItem.CriteriaListString = displayItem.CriteriaListString + " " + Properties.MeltaLorRes.OrText + " " + stringContains.StringToMatchDisplayValue + " " + (itemList as AdfCriteriaItem).Title + " " + postfixChar;
                                    }
                                    break;
                                case 800:
                                    AdfCriteriaItem boolOperator = itemList as AdfCriteriaItem;
                                    // IndexOf gives -1 when the title is not in this row's
                                    // operator list, which leaves nothing pending. An
                                    // operator-only entry adds no text, so its row is dropped
                                    // below, but the index it set stays pending for the next
                                    // criterion.
                                    selectedIndex = displayItem.BooleanOperatorList.IndexOf(boolOperator.Title);
                                    displayItem.SelectedBooleanOperatorIndex = selectedIndex;
                                    break;
                            }
                            if (isAdf2Rule)
                            {
                                // Only ADF2 rules carry a pending operator forward, and an
                                // operator entry never consumes its own index.
                                if (Convert.ToInt32(criteriaItem.GroupId) != 800)
                                {
                                    // NOTE: This if statement ensures that boolean operator default
                                    // is not set when there is respective criteria.
                                    if (selectedIndex != -1)
                                    {
                                        displayItem.SelectedBooleanOperatorIndex = selectedIndex;
                                        selectedIndex = -1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    pos++;
                }

                // An empty string means every element was skipped or was an operator, so no row is
                // shown.
                if (!(displayItem.CriteriaListString == string.Empty))
                {
                    // User has not deleted any criteria.
                    CriteriaListViewItemSource.Add(displayItem);
                    displayItem.CurrentCriteriaItem = item;
                    // Splits the text into one component per alternative by swapping each
                    // space-plus-"or" sequence for ';' and splitting on it. For "A" + " " + or + "
                    // " + "B" the components are "A" and " B", and the leading space is kept.
                    // UpdateCriteriaToolTipText later rejoins these components.
                    if (displayItem.CriteriaListString.Contains(" " + Properties.MeltaLorRes.OrText))
                    {
                        string tempCriteriaListString = displayItem.CriteriaListString;
                        //Adding a replacement for ORTEXT to split string
                        tempCriteriaListString = tempCriteriaListString.Replace(" " + Properties.MeltaLorRes.OrText, ";");
                        displayItem.CriteriaListComponents = tempCriteriaListString.Split(';').ToList();
                    }
                    else
                    {
                        // A single-alternative row still gets one component, so the tooltip
                        // builder always has at least one component to wrap in parentheses.
                        displayItem.CriteriaListComponents.Add(displayItem.CriteriaListString);
                    }
                    currentIndex++;
                }
            }
        }

        /// <summary>
        /// Renumbers the rows from 1 and resets their reorder flags, operator lists and operator
        /// visibility, for example after rows are moved. A lone row goes through the first-row
        /// branch, so it keeps moving down enabled. Every row's operator choice is reset to index
        /// 0.
        /// </summary>
        public void UpdateCriteriaListComponents()
        {
            int currentIndex = 0;
            foreach (CriteriaListViewItem item in CriteriaListViewItemSource)
            {
                if (currentIndex == 0)
                {
                    item.IsReorderUpEnabled = false;
                    item.IsReorderDownEnabled = true;
                }
                else if (currentIndex + 1 == CriteriaListViewItemSource.Count)
                {
                    item.IsReorderUpEnabled = true;
                    item.IsReorderDownEnabled = false;
                }
                else
                {
                    item.IsReorderUpEnabled = true;
                    item.IsReorderDownEnabled = true;
                }
                item.CriteriaListIndex = (currentIndex + 1).ToString();
                if (currentIndex == 0)
                {
                    item.BooleanOperatorList = item.BooleanOperatorListFirstItem;
                }
                else
                {
                    item.BooleanOperatorList = item.BooleanOperatorListOtherItems;
                }
                if (isAdf2Rule)
                {
                    item.IsBooleanOperatorVisible = Visibility.Visible;
                    // Assigning ShowAdvancedOptions inside the loop re-runs ToggleAdvancedSettings
                    // over every row on each pass, and that also overrides the per-item visibility
                    // set just above.
                    ShowAdvancedOptions = true;
                }
                else
                {
                    item.IsBooleanOperatorVisible = Visibility.Collapsed;
                    ShowAdvancedOptions = false;
                }
                item.SelectedBooleanOperatorIndex = 0;
                currentIndex++;
            }
        }

        /// <summary>
        /// Leaves Rule null, so any member that uses Rule fails until Rule is assigned.
        /// </summary>
        public AdfRuleViewModel()
        {
        }

        /// <summary>
        /// Prepares the rule and builds the initial view state. The order matters: default criteria
        /// are created before the section visibilities are read. The ADF2 flag is fixed from
        /// GlobalData.Version before any row is built, and actions are loaded before the summaries
        /// are computed.
        /// </summary>
        public AdfRuleViewModel(IAdfRule rule)
        {
            Rule = rule;
            Rule.SetDefaultCriteria(); // Create default Criteria
            SetCriteriaSectionVisibility();
            // Version.Parse expects a dotted numeric string. "2.0" gives major 2 and so an ADF2
            // rule, while "1.5" does not.
            Version ruleVersion = Version.Parse(rule.GlobalData.Version);
            if (ruleVersion != null && ruleVersion.Major >= 2)
            {
                isAdf2Rule = true;
            }
            else
            {
                isAdf2Rule = false;
            }
            if (!isAdf2Rule)
            {
                AddCriteria = Visibility.Collapsed;
            }
            int index = 0;
            // SelectedActions gets the rule's own action objects in rule order, and each one
            // refreshes its tool strip text.
            foreach (ADFAction action in Rule.ADFActions)
            {
                SelectedActions.Add(action);
                action.UpdateActionToolStrip();
                index++;
            }
            // UpdateCriteriaToolTip leaves the list view showing whichever section it visited
            // last, so the current section is loaded again just below.
            UpdateCriteriaToolTip();
            if (Rule.AdfCriteriaCollection.ContainsKey(Rule.CurrentCriteriaCollectionIndex) && Rule.AdfCriteriaCollection[Rule.CurrentCriteriaCollectionIndex].Count > 0)
            {
                SetCriteriaListViewContent(Rule.AdfCriteriaCollection[Rule.CurrentCriteriaCollectionIndex]);
            }
            else
            {
                // An empty current section still clears the rows through
                // SetCriteriaListViewContent.
                SetCriteriaListViewContent(new List<object>());
            }
        }

        /// <summary>
        /// Raises criteriaEditOccured with this view model as sender; nothing is raised when there
        /// are no subscribers.
        /// </summary>
        public virtual void OnCriteriaEdit()
        {
            if (criteriaEditOccured != null)
            {
                criteriaEditOccured(this, EventArgs.Empty);
            }
        }

        public virtual void OnCriteriaTabDisabled()
        {
            if (criteriaTabDisabled != null)
            {
                criteriaTabDisabled();
            }
        }

        public virtual void OnCriteriaEditFinished()
        {
            if (criteriaEditFinished != null)
            {
                criteriaEditFinished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets every row's operator column to visible or collapsed to match ShowAdvancedOptions;
        /// rows added later are not affected.
        /// </summary>
        private void ToggleAdvancedSettings()
        {
            foreach (CriteriaListViewItem item in CriteriaListViewItemSource)
            {
                item.IsBooleanOperatorVisible = (ShowAdvancedOptions) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Writes the edited rows back to the rule's current criteria section. RuleModified is
        /// raised first. The last row's entry is recorded as LastAddedCriteriaItemList, the working
        /// list is rebuilt from the rows and saved into the collection, and then all summaries are
        /// refreshed.
        /// </summary>
        public void SaveCriteriaListClicked()
        {
            // A default-library rule opened from the library view is left unchanged and raises no
            // event.
            if (Rule.IsDefaultLibraryRule && Rule.IsRuleViewedInLib)
            {
                return;
            }

            if (RuleModified != null)
            {
                RuleModified();
            }

            if (CriteriaListViewItemSource.Count > 0)
            {
                Rule.LastAddedCriteriaItemList = CriteriaListViewItemSource.Last().CurrentCriteriaItem;
            }
            UpdateCurrentCriteriaList();
            Rule.SaveCriteriaToCriteriaCollection(false);
            UpdateCriteriaToolTip();
        }

        /// <summary>
        /// Turns a summary such as " (x or y)  AND  (z)" into one line per parenthesised group,
        /// with a heading. The text is split on '('. Blank pieces are dropped, the rest get their
        /// '(' back, and a newline follows every piece except the final one of the split. Pieces
        /// naming rule sets are also gathered into a separate block that is placed before the
        /// filter list. NoFilterAdded passes through unchanged.
        /// </summary>
        private string GetFormattedFilterList(string filterSummary)
        {
            string listToReturn = filterSummary;
            string listRulesets = string.Empty;

            if (filterSummary != null && filterSummary != string.Empty && filterSummary.Contains("("))
            {
                listToReturn = string.Empty;
                // A summary beginning with " (" splits into a blank first piece. It is skipped but
                // still counted, so the last-piece test below compares against the full split
                // count.
                List<string> summaryList = filterSummary.Split('(').ToList();
                int currentIndex = 1;
                foreach (string item in summaryList)
                {
                    if (!string.IsNullOrEmpty(item.Trim()))
                    {
                        if (item.Contains(Properties.MeltaLorRes.RuleSetsPrefix))
                        {
                            string rulesets = "(" + item;
                            // rulesets starts with "(", so this takes everything before the first
                            // ")". The parentheses are then stripped, leaving the rule-set text as
                            // one line of listRulesets.
                            rulesets = rulesets.Substring(rulesets.IndexOf("("), rulesets.IndexOf(")"));
                            listRulesets += rulesets.Replace("(", string.Empty).Replace(")", string.Empty) + Environment.NewLine;
                        }

                        if (currentIndex == summaryList.Count)
                        {
                            listToReturn += "(" + item;
                        }
                        else
                        {
                            listToReturn += "(" + item + Environment.NewLine;
                        }
                    }
                    currentIndex++;
                }
            }

            // Any text other than the no-filter message gets the filter-list heading. The rule-set
            // block comes first when one was found.
            if (!listToReturn.Trim().Equals(Properties.MeltaLorRes.NoFilterAdded))
            {
                if (!string.IsNullOrEmpty(listRulesets))
                {
                    listToReturn = Properties.MeltaLorRes.RuleSetsConfigured + Environment.NewLine + listRulesets + Environment.NewLine + Environment.NewLine +  Properties.MeltaLorRes.FilterLists + Environment.NewLine + listToReturn;
                }
                else
                {
                    listToReturn = Properties.MeltaLorRes.FilterLists + Environment.NewLine + listToReturn;
                }
            }


            return listToReturn;
        }

        /// <summary>
        /// Cancelling only rebuilds the summaries from the stored collection; the edited rows are
        /// not written back.
        /// </summary>
        private void CancelSavingCriteriaListClicked()
        {
            UpdateCriteriaToolTip();
        }

        /// <summary>
        /// Replaces the rule's working criteria list with clones of every entry in the current
        /// section. Later edits to the working list therefore do not change the saved collection.
        /// Each entry must be a List&lt;object&gt;, and any element that is not an ADFBarcode is
        /// cloned as an AdfCriteriaItem.
        /// </summary>
        public void RestoreCriteriaList()
        {
            Rule.ClearCriteriaList();
            List<object> tempList = new List<object>();
            List<object> itemToAdd = new List<object>();
            if (Rule.AdfCriteriaCollection.Count > 0 && Rule.AdfCriteriaCollection.ContainsKey(Rule.CurrentCriteriaCollectionIndex))
            {
                foreach (object item in Rule.AdfCriteriaCollection[Rule.CurrentCriteriaCollectionIndex])
                {
                    tempList = item as List<object>;
                    itemToAdd = new List<object>();
                    foreach (object tempItem in tempList)
                    {
                        if (tempItem is ADFBarcode)
                        {
                            ADFBarcode barcode = (tempItem as ADFBarcode).Clone();
                            itemToAdd.Add(barcode);
                        }
                        else
                        {
                            AdfCriteriaItem criteriaItem = (tempItem as AdfCriteriaItem).Clone();
                            itemToAdd.Add(criteriaItem);
                        }
                    }
                    Rule.AddToCriteriaList(itemToAdd);
                }
            }
        }

        /// <summary>
        /// Inverse of SetCriteriaListViewContent: rebuilds the rule's working criteria list from
        /// the rows in display order. On ADF2 rules, a row whose operator is neither the "select"
        /// nor the "and" entry is preceded by its own one-element entry. That entry holds a clone
        /// of the matching group-800 library item. "And" and "select" are not stored, so when the
        /// rows are read back they default to operator index 0.
        /// </summary>
        public void UpdateCurrentCriteriaList()
        {
            Rule.ClearCriteriaList();

            if (isAdf2Rule)
            {
                // Group 800 must exist in the criteria library for ADF2 rules; the indexer does
                // not check for it.
                List<AdfCriteriaItem> booleanOperators = Rule.GlobalData.CriteriaLibrary.CriteriaGroupList[800].AdfCriteriaItems;
                foreach (CriteriaListViewItem item in CriteriaListViewItemSource)
                {
                    if (item.SelectedBooleanOperatorIndex >= 0 && item.BooleanOperatorList.Count > item.SelectedBooleanOperatorIndex)
                    {
                        string booleanOptionSelected = item.BooleanOperatorList[item.SelectedBooleanOperatorIndex];
                        if (booleanOptionSelected.Equals(Properties.MeltaLorRes.SelectText) || booleanOptionSelected.Equals(Properties.MeltaLorRes.AndText))
                        {
                            Rule.AddToCriteriaList(item.CurrentCriteriaItem);
                            continue;
                        }
                        else
                        {
                            List<object> booleanOperatorCriteria = new List<object>();
                            // The chosen title must match a group-800 item title, because
                            // FirstOrDefault returning null would make Clone fail.
                            booleanOperatorCriteria.Add(booleanOperators.Where(x => x.Title.Equals(booleanOptionSelected)).FirstOrDefault().Clone());
                            Rule.AddToCriteriaList(booleanOperatorCriteria);
                        }
                    }
                    // Rows with an out-of-range operator index are added without an operator
                    // entry.
                    Rule.AddToCriteriaList(item.CurrentCriteriaItem);
                }
            }
            else
            {
                foreach (CriteriaListViewItem item in CriteriaListViewItemSource)
                {
                    Rule.AddToCriteriaList(item.CurrentCriteriaItem);
                }
            }
        }

        /// <summary>
        /// Starts a new criteria section holding one blank criteria item. Sections are keyed from
        /// 1, so with two existing sections the new key is 3. The new section is saved at once, and
        /// then the section visibilities and summaries are refreshed.
        /// </summary>
        private void AddCriteriaLinkClicked()
        {
            Rule.CriteriaList.Clear();
            List<object> item = new List<object>();
            item.Add(new AdfCriteriaItem());
            Rule.AddToCriteriaList(item);
            Rule.CurrentCriteriaCollectionIndex = Rule.AdfCriteriaCollection.Count() + 1;
            Rule.SaveCriteriaToCriteriaCollection(false);
            SetCriteriaSectionVisibility();
            UpdateCriteriaToolTip();
        }


        /// <summary>
        /// Adds the acion link clicked.
        /// </summary>
        public void AddActionLinkClicked()
        {
            // Each action group becomes a root node in the picker tree. Only actions with
            // IsActionVisible set appear in it.
            List<ADFActionGroup> actionGroupList = Rule.GlobalData.ActionLibrary.ActionGroups.Values.ToList();
            List<AdfActionsTreeView> rootview = new List<AdfActionsTreeView>();

            // Hides the add-action link while the picker grid is shown; CloseActionsListClicked
            // reverses both.
            AddAction = Visibility.Hidden;
            ActionsListGrid = Visibility.Visible;
            RootView = new List<AdfActionsTreeView>();

            foreach (ADFActionGroup actionGroup in actionGroupList)
            {
                AdfActionsTreeView tv1 = new AdfActionsTreeView { Name = actionGroup.Name };
                foreach (ADFAction ADFAction in actionGroup.ADFActions)
                {
                    if (ADFAction.IsActionVisible == true)
                    {
                        tv1.Items.Add(HasChidActions(ADFAction));
                    }
                }
                RootView.Add(tv1);
            }

            // Raised with null instead of EventArgs.Empty, so handlers must not dereference the
            // arguments.
            if (ActionEditViewOpened != null)
                ActionEditViewOpened(this, null);
        }

        /// <summary>
        /// Hases the child actions.
        /// </summary>
        /// <param name="AdfAction">The ADF action.</param>
        /// <returns></returns>
        private static AdfActionsTreeView HasChidActions(ADFAction AdfAction)
        {
            // Builds a tree node for one action. A childless action becomes an upper-cased leaf
            // marked IsAction, trimmed with an ellipsis at width 180. An action with children
            // stays a non-action parent, and each child becomes a leaf node under it styled the
            // same way.
            AdfActionsTreeView tv = new AdfActionsTreeView { Name = AdfAction.Name };
            tv.Action = AdfAction;

            if (AdfAction.ChildADFAction != null && AdfAction.ChildADFAction.Count > 0)
            {
                foreach (ADFAction childAction in AdfAction.ChildADFAction)
                {
                    AdfActionsTreeView tv1 = new AdfActionsTreeView { Name = childAction.Name.ToUpper() };
                    tv1.Action = childAction;
                    tv1.IsAction = true;
                    tv1.TextTrim = System.Windows.TextTrimming.CharacterEllipsis;
                    tv1.LabelWidth = 180;
                    tv.Items.Add(tv1);

                    HasChidActions(childAction);
                }
            }
            // ChildADFAction is read here without the null check used above, so the list must
            // exist for every action passed in.
            if (AdfAction.ChildADFAction.Count == 0)
            {
                tv.IsAction = true;
                tv.TextTrim = System.Windows.TextTrimming.CharacterEllipsis;
                tv.LabelWidth = 180;
                tv.Name = tv.Name.ToUpper();
            }
            return tv;
        }

        /// <summary>
        /// Raises the rule modified.
        /// </summary>
        public void RaiseRuleModified()
        {
            if (RuleModified != null)
            {
                RuleModified();
            }
        }

        /// <summary>
        /// Closes the picker: collapses the grid, shows the add-action link again and raises
        /// ActionEditViewClosed with null arguments.
        /// </summary>
        private void CloseActionsListClicked()
        {
            ActionsListGrid = Visibility.Collapsed;
            AddAction = Visibility.Visible;

            if (ActionEditViewClosed != null)
                ActionEditViewClosed(this, null);

        }

        /// <summary>
        /// Rebuilds the rows from the rule's working CriteriaList, not from the saved collection,
        /// and then raises CriteriaListChanged with null arguments.
        /// </summary>
        private void SaveSelectedCriteriaButtonClicked(Object e)
        {
            SetCriteriaListViewContent(Rule.CriteriaList);

            if (CriteriaListChanged != null)
                CriteriaListChanged(this, null);
        }

        private void UndoSelectedCriteriaButtonClicked(Object e)
        {

        }

        /// <summary>
        /// Shown only when the criteria library has group 200. Like the other group-based
        /// visibilities, it is computed on each read and raises no change notification.
        /// </summary>
        public Visibility BarcodeLengthVisibility
        {
            get
            {
                if (!IsItemVisible(200))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible when the criteria library contains group 300.
        /// </summary>
        public Visibility HostModeVisibility
        {
            get
            {
                if (!IsItemVisible(300))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible when the criteria library contains group 400.
        /// </summary>
        public Visibility StringMatchVisibility
        {
            get
            {
                if (!IsItemVisible(400))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible when the criteria library contains group 600.
        /// </summary>
        public Visibility TriggerModeVisibility
        {
            get
            {
                if (!IsItemVisible(600))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Link for adding a criteria section. The constructor hides it for rules that are not
        /// ADF2, and SetCriteriaSectionVisibility hides it once section 4 exists.
        /// </summary>
        public Visibility AddCriteria
        {
            get
            {
                return addCriteria;
            }
            set
            {
                addCriteria = value;
                NotifyPropertyChanges("AddCriteria");
            }
        }
        public Visibility AddAction
        {
            get
            {
                return addAction;
            }
            set
            {
                addAction = value;
                NotifyPropertyChanges("AddAction");
            }
        }
        /// <summary>
        /// Visible when the criteria library contains group 500.
        /// </summary>
        public Visibility CharacterSetVisibility
        {
            get
            {
                if (!IsItemVisible(500))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible when the criteria library contains group 700.
        /// </summary>
        public Visibility RuleSetisbility
        {
            get
            {
                if (!IsItemVisible(700))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public bool SaveCriteriaButtonEnabled
        {
            get;
            set;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows section N only when the collection holds at least N entries and has key N, so keys
        /// are expected to run 1 to 4 without gaps. It never collapses a section. Reaching the
        /// fourth section also hides AddCriteria, because four is the most sections shown.
        /// </summary>
        private void SetCriteriaSectionVisibility()
        {
            if (Rule.AdfCriteriaCollection.Count > 0 && Rule.AdfCriteriaCollection.ContainsKey(1))
            {
                CriteriaSection1 = Visibility.Visible;
            }
            if (Rule.AdfCriteriaCollection.Count > 1 && Rule.AdfCriteriaCollection.ContainsKey(2))
            {
                CriteriaSection2 = Visibility.Visible;
            }
            if (Rule.AdfCriteriaCollection.Count > 2 && Rule.AdfCriteriaCollection.ContainsKey(3))
            {
                CriteriaSection3 = Visibility.Visible;
            }
            if (Rule.AdfCriteriaCollection.Count > 3 && Rule.AdfCriteriaCollection.ContainsKey(4))
            {
                CriteriaSection4 = Visibility.Visible;
                AddCriteria = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Index is 1-based. A value from 1 to Count inserts at Index - 1, so Index 3 inserts at
        /// position 2; any other value appends. SelectedActions is not touched here.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes AddAdfAction(ADFAction actionToAdd)
        {
            // Returns whatever code the rule's insert or add reports. The view is renumbered and
            // RuleModified is raised whatever that code is.
            GlobalEnumerations.ADFReturnCodes adfReturnCode = GlobalEnumerations.ADFReturnCodes.SUCCESS;

            if (actionToAdd.Index > 0 && actionToAdd.Index <= Rule.ADFActions.Count)
            {
                adfReturnCode = Rule.InsertAction(actionToAdd.Index - 1, actionToAdd);
            }
            else
            {
                adfReturnCode = Rule.AddAction(actionToAdd);
            }
            UpdateIndexOnView();
            if (RuleModified != null)
            {
                RuleModified();
            }

            return adfReturnCode;
        }

        /// <summary>
        /// Index is 1-based, so an action with Index 2 is removed from position 1. The remaining
        /// actions are then renumbered and RuleModified is raised, whatever the return code.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes RemoveAdfAction(ADFAction actionToRemove)
        {
            GlobalEnumerations.ADFReturnCodes adfReturnCode = Rule.RemoveAction(actionToRemove.Index - 1);
            UpdateIndexOnView();
            if (RuleModified != null)
            {
                RuleModified();
            }

            return adfReturnCode;
        }

        /// <summary>
        /// Copies the current values of referenceAction into actionToEdit according to the
        /// reference's DataType. It then mirrors the result onto the SelectedActions entry with the
        /// same Index and raises RuleModified. Types with too few reference values clear the string
        /// list, except COMBO-KEYCODE-PAIR, which is left unchanged below three values.
        /// </summary>
        public void EditAdfAction(ADFAction actionToEdit, ADFAction referenceAction)
        {
            // The backslash flag passed to the numeric setters is true only for ADF2 rules whose
            // length configuration is "FB01".
            bool isBackSlashEnabled = ((isAdf2Rule && Rule.RulelengthConfiguration == "FB01") ? true : false);

            switch (referenceAction.DataType)
            {
                case "STRING":
                    if (referenceAction.CurrentStringValueList.Count >= 1)
                    {
                        actionToEdit.SetCurrentValue(referenceAction.CurrentStringValueList[0]);
                    }
                    else
                    {
                        actionToEdit.CurrentStringValueList.Clear();
                    }
                    break;
                case "STRING-PAIR":
                case "COMBO-RANGE":
                case "COMBO-PAIR":
                case "COMBO-RANGE-CHARSET":
                case "COMBO-PAIR-CHARSET":
                    if (referenceAction.CurrentStringValueList.Count >= 2)
                    {
                        actionToEdit.SetCurrentValue(referenceAction.CurrentStringValueList[0], referenceAction.CurrentStringValueList[1]);
                    }
                    else if (referenceAction.CurrentStringValueList.Count >= 1)
                    {
                        actionToEdit.SetCurrentValue(referenceAction.CurrentStringValueList[0], String.Empty);
                    }
                    else
                    {
                        actionToEdit.CurrentStringValueList.Clear();
                    }
                    break;
                case "RANGE-PAIR":
                    if (referenceAction.CurrentStringValueList.Count >= 2)
                    {
                        // Both values must be numeric strings, because Convert.ToInt32 throws on
                        // other text.
                        actionToEdit.SetCurrentValue(Convert.ToInt32(referenceAction.CurrentStringValueList[0]),
                                                     Convert.ToInt32(referenceAction.CurrentStringValueList[1]), isBackSlashEnabled);
                    }
                    else if (referenceAction.CurrentStringValueList.Count >= 1)
                    {
                        // A single reference value is paired with 1 as the second number.
                        actionToEdit.SetCurrentValue(Convert.ToInt32(referenceAction.CurrentStringValueList[0]),
                                                     1, isBackSlashEnabled);
                    }
                    else
                    {
                        actionToEdit.CurrentStringValueList.Clear();
                    }
                    break;
                case "COMBO-KEYCODE-PAIR":
                    if (referenceAction.CurrentStringValueList.Count >= 3)
                    {
                        actionToEdit.SetCurrentValue(referenceAction.CurrentStringValueList[0],
                                     referenceAction.CurrentStringValueList[1], referenceAction.CurrentStringValueList[2]);

                    }
                    break;
                case "CONST":
                    break;
                case "NONE":
                    break;
                // INT, BYTE and combo-list types use the single CurrentValue.
                default:
                    // Logic for INT/BYTE/COMBO-Lists
                    actionToEdit.SetCurrentValue(referenceAction.CurrentValue, isBackSlashEnabled);
                    break;
            }

            foreach (ADFAction selAction in this.SelectedActions)
            {
                // Only the first SelectedActions entry with a matching Index is updated.
                if (selAction.Index == actionToEdit.Index)
                {
                    selAction.CurrentValue = actionToEdit.CurrentValue;
                    selAction.CurrentStringValueList = actionToEdit.CurrentStringValueList;
                    selAction.CurrentIntValueList = actionToEdit.CurrentIntValueList;
                    break;
                }
            }

            if (RuleModified != null)
            {
                RuleModified();
            }
        }

        /// <summary>
        /// Replaces AllBarcodes with a new collection sorted by Name; the setter notifies, so bound
        /// views pick up the new instance.
        /// </summary>
        public void SortAllBarcodesList()
        {
            List<ADFBarcode> sortedList = AllBarcodes.OrderBy(x => x.Name).ToList();
            AllBarcodes = new ObservableCollection<ADFBarcode>(sortedList);
        }

        /// <summary>
        /// Renumbers actions from 1 in SelectedActions order and writes the same number to the
        /// action at that position in Rule.ADFActions. Rule.ADFActions must therefore have at least
        /// as many entries as SelectedActions. For example, the third selected action and
        /// Rule.ADFActions[2] both get Index 3.
        /// </summary>
        public void UpdateIndexOnView()
        {
            int viewIndex = 1;
            foreach (ADFAction selAction in this.SelectedActions)
            {
                selAction.Index = viewIndex;
                Rule.ADFActions[viewIndex - 1].Index = viewIndex;
                selAction.UpdateActionToolStrip();
                viewIndex++;
            }
        }

        #endregion

        /// <summary>
        /// Public so other code can raise notifications for properties whose values are computed,
        /// such as the group-based visibilities.
        /// </summary>
        public void NotifyPropertyChanges(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// True when the criteria library defines the given group id; the visibility properties use
        /// it for groups 200 to 700.
        /// </summary>
        private bool IsItemVisible(int groupId)
        {
            bool condition = false;
            if (Rule.GlobalData.CriteriaLibrary.CriteriaGroupList.ContainsKey(groupId))
            {
                condition = true;
            }
            else
            {
                condition = false;
            }
            return condition;
        }

        /// <summary>
        /// Deletes the current criteria section after raising RuleModified. If none remain, a blank
        /// section is created again through AddCriteriaLinkClicked. Otherwise the section just past
        /// the new count is collapsed; for example, going from three sections to two collapses
        /// section 3. The summaries are then rebuilt.
        /// </summary>
        public void RemoveCriteriaListClicked()
        {
            if (RuleModified != null)
            {
                RuleModified();
            }
            Rule.RemoveCriteriaFromCriteriaCollection();
            // ADF2 rules get their add-section link back after a removal; other rules keep it
            // hidden.
            if (!isAdf2Rule)
                AddCriteria = Visibility.Collapsed;
            else
                AddCriteria = Visibility.Visible;
            if (Rule.AdfCriteriaCollection.Count() == 0)
            {
                AddCriteriaLinkClicked();
            }
            else
            {
                // Since the CriteriaCollection index is being converted to starts from 1.
                // Here the current collection index will also be 1.
                SetCriteriaSectionVisibilityByIndex(Rule.AdfCriteriaCollection.Count() + 1);
            }
            UpdateCriteriaToolTip();
        }

        /// <summary>
        /// Rebuilds the summary of every section by setting each key as the current index in turn,
        /// loading its rows and generating its text. The original index is restored afterward. The
        /// list view is left showing the last section visited, so callers that need the current
        /// section must reload it. Any exception is swallowed, and it also skips restoring the
        /// index.
        /// </summary>
        public void UpdateCriteriaToolTip()
        {
            try
            {
                int CurrrentCollectionIndex = Rule.CurrentCriteriaCollectionIndex;
                foreach (KeyValuePair<int, List<object>> keyPair in Rule.AdfCriteriaCollection)
                {
                    Rule.CurrentCriteriaCollectionIndex = keyPair.Key;
                    if (Rule.AdfCriteriaCollection.ContainsKey(keyPair.Key) && Rule.AdfCriteriaCollection[keyPair.Key].Count > 0)
                    {
                        SetCriteriaListViewContent(Rule.AdfCriteriaCollection[keyPair.Key]);
                    }
                    else
                    {
                        SetCriteriaListViewContent(new List<object>());
                    }
                    // The total section count is passed so that, with a single section, the other
                    // three summaries are reset.
                    UpdateCriteriaToolTipText(Rule.AdfCriteriaCollection.Count);
                }
                Rule.CurrentCriteriaCollectionIndex = CurrrentCollectionIndex;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the summary of the rows currently loaded. Each row adds its operator text padded
        /// with two spaces, unless that text contains the "select" entry. The row's components
        /// follow, wrapped as " (" … ")" and joined with the "or" resource. The result goes to the
        /// FilterListSummaryCriteria property for the current index, whose setter formats it
        /// further; indexes outside 1 to 4 are ignored.
        /// </summary>
        public void UpdateCriteriaToolTipText(int criteriaCollectionCount)
        {
            string toolTipString = string.Empty;
            foreach (CriteriaListViewItem item in CriteriaListViewItemSource)
            {
                if (item.SelectedBooleanOperatorIndex >= 0 && item.BooleanOperatorList.Count > item.SelectedBooleanOperatorIndex && !item.BooleanOperatorList[item.SelectedBooleanOperatorIndex].Contains(Properties.MeltaLorRes.SelectText))
                { 
                    toolTipString += "  " + item.BooleanOperatorList[item.SelectedBooleanOperatorIndex] + "  ";
                }
                int listCounter = 0;
                foreach (string component in item.CriteriaListComponents)
                {
                    listCounter++;
                    // Compares text, not position, to detect the first component, which gets the
                    // opening parenthesis.
                    if (item.CriteriaListComponents.First() == component)
                    {
                        toolTipString += " (" + component;
                    }
                    else
                    {
                        toolTipString += component;
                    }
                    if (item.CriteriaListComponents.Count != listCounter)
                    {
                        toolTipString += " " + Properties.MeltaLorRes.OrText + " ";
                    }
                    else
                    {
                        toolTipString += ")";
                    }
                }
            }
            switch (Rule.CurrentCriteriaCollectionIndex)
            {
                case 1:
                    // Criteria section collection key value starts from index 1. This has been taken care 
                    // in all the underlying methods and code flow
                    FilterListSummaryCriteria1 = string.IsNullOrEmpty(toolTipString) ? Properties.MeltaLorRes.NoFilterAdded : toolTipString;
                    if (criteriaCollectionCount == 1)
                    {
                        FilterListSummaryCriteria2 =
                        FilterListSummaryCriteria3 =
                        FilterListSummaryCriteria4 = Properties.MeltaLorRes.NoFilterAdded;
                    }
                    break;
                case 2:
                    FilterListSummaryCriteria2 = string.IsNullOrEmpty(toolTipString) ? Properties.MeltaLorRes.NoFilterAdded : toolTipString;
                    if (criteriaCollectionCount == 1)
                    {
                        FilterListSummaryCriteria1 =
                        FilterListSummaryCriteria3 =
                        FilterListSummaryCriteria4 = Properties.MeltaLorRes.NoFilterAdded;
                    }
                    break;
                case 3:
                    FilterListSummaryCriteria3 = string.IsNullOrEmpty(toolTipString) ? Properties.MeltaLorRes.NoFilterAdded : toolTipString;
                    if (criteriaCollectionCount == 1)
                    {
                        FilterListSummaryCriteria1 =
                        FilterListSummaryCriteria2 =
                        FilterListSummaryCriteria4 = Properties.MeltaLorRes.NoFilterAdded;
                    }
                    break;
                case 4:
                    FilterListSummaryCriteria4 = string.IsNullOrEmpty(toolTipString) ? Properties.MeltaLorRes.NoFilterAdded : toolTipString;
                    if (criteriaCollectionCount == 1)
                    {
                        FilterListSummaryCriteria1 =
                        FilterListSummaryCriteria2 =
                        FilterListSummaryCriteria3 = Properties.MeltaLorRes.NoFilterAdded;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Collapses only the one section named by index; values outside 1 to 4 change nothing, and
        /// AddCriteria is left alone.
        /// </summary>
        private void SetCriteriaSectionVisibilityByIndex(int index)
        {
            switch (index)
            {
                case 1:
                    CriteriaSection1 = Visibility.Collapsed;
                    break;
                case 2:
                    CriteriaSection2 = Visibility.Collapsed;
                    break;
                case 3:
                    CriteriaSection3 = Visibility.Collapsed;
                    break;
                case 4:
                    CriteriaSection4 = Visibility.Collapsed;
                    break;
                default:
                    break;
            }
        }

  
     }
}
