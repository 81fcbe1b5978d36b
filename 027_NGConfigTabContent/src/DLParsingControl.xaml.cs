using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using NGConfigTabContent.Properties;
using MeltaLor;
using NGVendor;
using ZalvoFen;
using DorriLia;
using NGCompositeControls;
using GlobalEnumerations = MeltaLor.GlobalEnumerations;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for DLParsingControl.xaml
    /// </summary>
    public partial class DLParsingControl
    {

        public ObservableCollection<DLParsingField> GenderList { get; private set; }

        public ObservableCollection<DLParsingField> SimpleDateList { get; private set; }

        private ObservableCollection<DLParsingField> allDataFields;
        private ObservableCollection<DLParsingField> allSeparatorsFields;
        private ObservableCollection<DLParsingField> selectedParameters;

        private bool separatorShowAll;
        private bool dataShowAll;
        private bool memoryPopupShown;
        private bool InitialIsEnabled;
        private bool IsFieldClicked;
        private bool IsSepClicked;
        private bool isMouseDoubleClick;
        private bool DoNotShowThisMessage;

        public Scanner DOMScannerObj;

        /// <summary>
        /// Indicates whether date field is dropped in output area for first time or not
        /// </summary>
        private bool IsDateFieldFirstDrop;

        /// <summary>
        /// Indicates whether gender field is dropped in output area for first time or not
        /// </summary>
        private bool IsGenderFieldFirstDrop;


        private bool isRuleNameChangedatInit;
        public bool IsRuleNameChangedatInit
        {
            get { return isRuleNameChangedatInit; }
            set
            {
                isRuleNameChangedatInit = value;
                if (isRuleNameChangedatInit && isOutputChangedatInit && iscbChangedatInit)
                {
                    InitComplete = true;
                }
            }
        }


        private bool isOutputChangedatInit;
        public bool IsOutputChangedatInit
        {
            get { return isOutputChangedatInit; }
            set
            {
                isOutputChangedatInit = value;
                if (isRuleNameChangedatInit && isOutputChangedatInit && iscbChangedatInit)
                {
                    InitComplete = true;
                }
            }
        }


        private bool iscbChangedatInit;
        public bool IscbChangedatInit
        {
            get { return iscbChangedatInit; }
            set
            {
                iscbChangedatInit = value;
                if (isRuleNameChangedatInit && isOutputChangedatInit && iscbChangedatInit)
                {
                    InitComplete = true;
                }
            }
        }

        bool InitComplete;

        List<RadioButton> GenderOptionsList = new List<RadioButton>();

        public DLParsingControl()
        {
            InitializeComponent();
        }

        public void SetScanner(ref Scanner scanner)
        {
            DOMScannerObj = scanner;
            InitParams();
        }

        /// <summary>
        /// This function intializes the parameters of controls which have to be set early, right after getting scanner.
        /// </summary>
        private void InitParams()
        {
            // InitComplete stays false until the rule name box, the output list and the enable
            // check box have each reported one change. The three setters above flip it to true
            // only once all three flags are set, so the first change from each source is taken as
            // initial loading and raises no ModifyData event.
            InitComplete = false;

            intializeInputFileds();
            intializeOutputFields();

            // Hooks
            ((INotifyCollectionChanged)outputFields.Items).CollectionChanged += ListBox_CollectionChanged;
            DOMScannerObj.DLParsingParameterCat.IsDefaultChanged += DLParsingParameterCat_IsDefaultChanged;
            DragDropManager.ShowNoInputDrag += DragDropManager_ShowNoInputDrag;

            // MainGrid binds TxtRuleName to Rules[0].RuleName one way. Setting this DataContext
            // fills the box and fires TxtRuleName_TextChanged, which sets IsRuleNameChangedatInit.
            MainGrid.DataContext = (DOMScannerObj.DLParsingParameterCat);

            MemoryGrid.DataContext = (DOMScannerObj.DLParsingParameterCat);

            // InitialIsEnabled is set only when parsing was already on at load time.
            // DLParsingEnabled reads it to skip the enable popup for that first call and then
            // clears it.
            if (DOMScannerObj.DLParsingParameterCat.IsEnabled == true)
            {
                InitialIsEnabled = true;
            }

            else
            {
                LeftOuterGrid.IsEnabled = false;
                LblOutputFormat.IsEnabled = false;
                BtnSetDefault.IsEnabled = false;
                OutputTab.IsEnabled = false;
                TxtRuleName.IsEnabled = false;
            }

            if (DOMScannerObj.DLParsingParameterCat.IsEnabled == true)
            {
                chboxEnableDLParsing.IsChecked = true;
                DLParsingEnabled();
                if (!InitComplete)
                {
                    // InitComplete is still false at this point, so this sets the third init flag.
                    // It does not raise a change event.
                    IscbChangedatInit = true;
                }
            }
            else
            {
                chboxEnableDLParsing.IsChecked = false;
                DLParsingDisabled();
                if (!InitComplete)
                {
                    IscbChangedatInit = true;
                }
            }

            // The Checked and Unchecked handlers are attached only after IsChecked has been set
            // from the scanner. That way loading the stored state does not write IsEnabled back or
            // count as a user change.
            chboxEnableDLParsing.Checked += chboxEnableDLParsing_Checked;
            chboxEnableDLParsing.Unchecked += chboxEnableDLParsing_Checked;
        }




        /// <summary>
        /// Raised when there is need to show "data fields can be added" message because data fields cannot be
        /// added as separator only is mentioned, with no data selected.
        /// </summary>
        /// <param name="HashCode">The hashcode of the issuing control.</param>
        private void DragDropManager_ShowNoInputDrag(int HashCode)
        {
            // The drag manager raises this event for every control. The message is shown only when
            // the hash code matches one of this page's two input lists.
            if (DataFields.GetHashCode() == HashCode || SeparatorList.GetHashCode() == HashCode)
            {
                ShowAddInputDisabledError();
            }
        }

        /// <summary>
        /// IsDefaultChanged may be raised off the UI thread. The button is set directly when the
        /// dispatcher has access, and otherwise through a synchronous Invoke.
        /// </summary>
        void DLParsingParameterCat_IsDefaultChanged(object sender, EventArgs e)
        {
            if (DOMScannerObj.DLParsingParameterCat.IsDefault == false)
            {
                if (BtnSetDefault.Dispatcher.CheckAccess())
                {
                    BtnSetDefault.IsEnabled = true;
                    return;
                }
                Action delegateAction = () => BtnSetDefault.IsEnabled = true;
                BtnSetDefault.Dispatcher.Invoke(delegateAction);
            }
            else
            {
                if (BtnSetDefault.Dispatcher.CheckAccess())
                {
                    BtnSetDefault.IsEnabled = false;
                    return;
                }
                Action delegateAction = () => BtnSetDefault.IsEnabled = false;
                BtnSetDefault.Dispatcher.Invoke(delegateAction);
            }
        }

        /// <summary>
        /// Function which initializes both the input lists
        /// </summary>
        private void intializeInputFileds()
        {
            allDataFields = new ObservableCollection<DLParsingField>();
            // The instance made on the line above is replaced at once by the clone. Its group view
            // reads the "Group" property of each field, so every input item needs that property.
            allDataFields = DOMScannerObj.DLParsingParameterCat.GlobalData.DataFieldsClone();

            ICollectionView view = CollectionViewSource.GetDefaultView(allDataFields);
            view.GroupDescriptions.Clear();
            view.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
            DataFields.DataContext = view;

            // Initializing the available separators
            allSeparatorsFields = new ObservableCollection<DLParsingField>();
            // Separators are grouped by "Group" the same way. SeparatorList gets the view through
            // ItemsSource, whereas DataFields gets it as its DataContext because the XAML binds
            // ItemsSource to {Binding}.
            allSeparatorsFields = DOMScannerObj.DLParsingParameterCat.GlobalData.SepFieldsClone();
            ICollectionView Oview = CollectionViewSource.GetDefaultView(allSeparatorsFields);
            Oview.GroupDescriptions.Clear();
            Oview.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
            SeparatorList.ItemsSource = Oview;

            separatorShowAll = true;
            dataShowAll = true;
        }


        /// <summary>
        /// Intializes both the output lists. The ordered list and the current list formed by rules
        /// </summary>
        private void intializeOutputFields()
        {
            // Initializeing the order output list
            selectedParameters = new ObservableCollection<DLParsingField>();
            // Only the first rule is ever edited on this page, so Rules must hold at least one
            // entry. The list is shared with the scanner model, not copied, so any edit here
            // changes the rule directly.
            selectedParameters = DOMScannerObj.DLParsingParameterCat.Rules[0].OutputFields;
            outputFields.DataContext = selectedParameters;
        }

        /// <summary>
        /// Click event of back button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            RaiseChangeItemEvent(global::MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GD_Main_Page);
        }

        /// <summary>
        /// Fired when the collection of output has been changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender is the ListBox item collection, which reflects selectedParameters through
            // the binding.
            ICollection colPrograme = sender as ICollection;

            if (clearButtonEnable())
            {
                ClearButton.IsEnabled = true;
                PreviewButton.IsEnabled = true;
            }
            else
            {
                ClearButton.IsEnabled = false;
                PreviewButton.IsEnabled = false;
            }

            // If new item is been added, check that it's date or gender. If yes, then open 
            // appropriate message box
            if (e.NewItems != null)
            {
                // Only the first new item is checked. That matches the single Add calls made here,
                // but a batch add would check only its first element.
                DLParsingField newlyAddedItem = (DLParsingField)e.NewItems[0];

                // If date field is added then open date info popup for first time
                if (newlyAddedItem.ModifierType.Trim().Equals("1"))
                {
                    // The date info popup appears once per fill of the list. The flag is cleared
                    // again when the list is emptied by delete, clear or reset.
                    if (!IsDateFieldFirstDrop && DOMScannerObj.DLParsingParameterCat.IsEnabled)
                    {
                        IsDateFieldFirstDrop = true;

                        // The info popup is queued at SystemIdle priority so the modal dialog
                        // opens after the add and layout have finished, rather than inside the
                        // collection change notification.
                        this.Dispatcher.BeginInvoke(new OnEnableCBChecked(ShowDLDateInfoPopup), DispatcherPriority.SystemIdle, null);
                    }
                }
                else if (newlyAddedItem.ModifierType.Trim().Equals("2"))
                {
                    // If gender field is added then open gender info popup for first time
                    if (!IsGenderFieldFirstDrop && DOMScannerObj.DLParsingParameterCat.IsEnabled)
                    {
                        IsGenderFieldFirstDrop = true;

                        this.Dispatcher.BeginInvoke(new OnEnableCBChecked(ShowDLGenderInfoPopup), DispatcherPriority.SystemIdle, null);
                    }
                }
            }

            if (colPrograme != null)
            {
                memoryProgressUpdate(colPrograme.Count);
            }

            // During loading this only records that the output list has settled. After that, every
            // change raises ModifyData so the host can mark the configuration as modified.
            if (!InitComplete)
            {
                IsOutputChangedatInit = true;
            }
            else
            {
                RaiseDynamicRoutedEvent();
            }
        }

        /// <summary>
        /// parameterCount is not read. Field availability is driven only by the scanner's
        /// MemoryAvailable. For example, 3 enables plain fields, separators and genders but keeps
        /// dates disabled, while 0 disables every input.
        /// </summary>
        public void memoryProgressUpdate(int parameterCount)
        {

            if (DOMScannerObj.DLParsingParameterCat.MemoryAvailable <= 0)
            {
                // The memory full popup is shown once, and only when the item that was just added
                // came from a click on a field or separator. memoryPopupShown is cleared again by
                // delete, clear and reset.
                if (!memoryPopupShown)
                {
                    if (IsFieldClicked || IsSepClicked)
                    {
                        ShowPopupMemoryFull();
                        memoryPopupShown = true;
                    }
                }
                IsFieldClicked = false;
                IsSepClicked = false;

                foreach (DLParsingField fiedisable in allDataFields)
                {
                    fiedisable.IsFieldEnabled = false;

                }
                foreach (DLParsingField fiedissep in allSeparatorsFields)
                {
                    fiedissep.IsFieldEnabled = false;
                }
            }
            else
            {
                // Only modifier "0" fields are re-enabled here. Date and gender fields are handled
                // by the thresholds below.
                foreach (DLParsingField fieldenable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("0") && inputfield.IsFieldEnabled == false)
                    select inputfield)
                {
                    fieldenable.IsFieldEnabled = true;
                }

                foreach (DLParsingField fiedO in
                    from input in allSeparatorsFields
                    where (input.IsFieldEnabled == false)
                    select input)
                {
                    fiedO.IsFieldEnabled = true;
                }

                // At 2 or less, both date and gender fields are disabled. At 3 or 4, only dates
                // stay disabled. Above 4, both are enabled, so a date field appears to need more
                // free memory than a gender field.
                if (DOMScannerObj.DLParsingParameterCat.MemoryAvailable <= 2)
                {
                    foreach (DLParsingField fieldisddisable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("1"))
                    select inputfield)
                    {
                        fieldisddisable.IsFieldEnabled = false;
                    }
                    foreach (DLParsingField genderfieldisddisable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("2"))
                    select inputfield)
                    {
                        genderfieldisddisable.IsFieldEnabled = false;
                    }

                }

                else if (DOMScannerObj.DLParsingParameterCat.MemoryAvailable <= 4)
                {
                    foreach (DLParsingField fieldisddisable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("1"))
                    select inputfield)
                    {
                        fieldisddisable.IsFieldEnabled = false;
                    }
                    foreach (DLParsingField genderfieldisddisable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("2"))
                    select inputfield)
                    {
                        genderfieldisddisable.IsFieldEnabled = true;
                    }

                }

                else
                {
                    foreach (DLParsingField fieldisddisable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("1"))
                    select inputfield)
                    {
                        fieldisddisable.IsFieldEnabled = true;
                    }
                    foreach (DLParsingField genderfieldisddisable in
                    from inputfield in allDataFields
                    where (inputfield.ModifierType.Trim().Equals("2"))
                    select inputfield)
                    {
                        genderfieldisddisable.IsFieldEnabled = true;
                    }

                }
                // The click flags are reset after every update so that a later change not caused
                // by a click does not raise the memory popup.
                IsFieldClicked = false;
                IsSepClicked = false;
            }
        }


        /// <summary>
        /// Funtion fired upon click of cross button, next to output field which helps to remove it from OutputList.
        /// We get Data context of Button i.e DLParsingField
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDeleteOutput_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                int selectedIndex = -1;
                // The item removed is the clicked button's data item, matched by reference in the
                // output list. Any exception is swallowed by the catch below.
                selectedIndex = CurrentList.SelectedListIndex;
                Button cmd = sender as Button;

                if ((cmd != null) && cmd.DataContext is DLParsingField)
                {
                    if (cmd.DataContext is DLParsingField)
                    {
                        for (selectedIndex = selectedParameters.Count - 1; selectedIndex >= 0 && !ReferenceEquals(selectedParameters[selectedIndex], cmd.DataContext); selectedIndex--) { }
                        if (selectedIndex >= 0)
                        {
                            selectedParameters.RemoveAt(selectedIndex);
                        }
                    }

                    // Freeing an item allows the memory full popup to be shown again the next time
                    // memory runs out.
                    memoryPopupShown = false;
                    memoryProgressUpdate(selectedParameters.Count);

                    //when list clear then set autoformating flag to initial
                    if (selectedParameters.Count == 0)
                    {
                        IsDateFieldFirstDrop = false;
                        IsGenderFieldFirstDrop = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void ClearButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowPopupClear();
        }

        /// <summary>
        /// funtion fired when clicked on custom link button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomLinkButton_Click(object sender, RoutedEventArgs e)
        {
            Button cmd = sender as Button;
            if ((cmd != null) && cmd.DataContext is DLParsingField)
            {
                DLParsingField selectedField = cmd.DataContext as DLParsingField;

                if (selectedField != null)
                {
                    // If selected field modifier is date modifier then show date dialog
                    if (selectedField.ModifierType.Trim().Equals("1"))
                    {
                        // The field is passed by ref, but the shown popup methods only read it.
                        // The field object itself is edited by DLCustomModifier.
                        DateFormatPopup(ref selectedField);
                    }
                    else if (selectedField.ModifierType.Trim().Equals("2"))
                    {
                        // If selected field modifier is gender modifier then show gender dialog
                        GenderFormatPopup(ref selectedField);
                    }
                }
            }
        }

        private void PreviewButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowPrintRule();
        }

        /// <summary>
        /// set default button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSetDefault_Click(object sender, RoutedEventArgs e)
        {
            ShowResetWarning();
        }

        private void RaiseDynamicRoutedEvent()
        {
            NGDynamicRoutedEventArgs Oargs = new NGDynamicRoutedEventArgs();
            Oargs.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;
            RaiseEvent(Oargs);
        }

        /// <summary>
        /// This function is used to call the change itme from various controls on the configuration files
        /// </summary>
        /// <param name="AreaChoice">Depicts Configuration Operation to be performed</param>
        private void RaiseChangeItemEvent(global::MeltaLor.GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            NGConfigChangeItemRoutedEventArgs Oargs = new NGConfigChangeItemRoutedEventArgs();
            Oargs.ChangeItem = AreaChoice;
            Oargs.RoutedEvent = NGConfigTabContent.ConfigSummary.ChangeItemSelectedEvent;
            Oargs.Source = this;
            RaiseEvent(Oargs);
        }

        private void TxtRuleName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DOMScannerObj != null)
            {
                DOMScannerObj.DLParsingParameterCat.Rules[0].RuleName = TxtRuleName.Text;
            }
            if (!InitComplete)
            {
                IsRuleNameChangedatInit = true;
            }
            else
            {
                RaiseDynamicRoutedEvent();
            }
        }


        /// <summary>
        /// mouse left button down event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SeparatorShowAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GroupStyle Ogps = new GroupStyle();

            if (separatorShowAll == true)
            {
                Ogps.ContainerStyle = FindResource("CollapseContainerSepStyle") as Style;
                SeparatorList.GroupStyle.Clear();
                SeparatorList.GroupStyle.Add(Ogps);
                ShowAllButton.Text = NGConfigTabContentRes.Expand;
                ShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnExpandToOpenA_Message;
                separatorShowAll = false;

                ScrollViewer scrollViewer = FindChild<ScrollViewer>(SeparatorList);

                scrollViewer.ScrollToTop();

            }
            else
            {
                ShowAllButton.Text = NGConfigTabContentRes.Collapse;
                ShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnCollapseToClo_Message;
                separatorShowAll = true;
                SeparatorList.GroupStyle.Clear();
                Ogps.ContainerStyle = FindResource("ExpandContainerSepStyle") as Style;
                SeparatorList.GroupStyle.Add(Ogps);

                ScrollViewer scrollViewer = FindChild<ScrollViewer>(SeparatorList);
                scrollViewer.ScrollToTop();
            }
        }

        /// <summary>
        ///  metod to check data show all event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataShowAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GroupStyle Ogps = new GroupStyle();

            if (dataShowAll == true)
            {
                Ogps.ContainerStyle = FindResource("CollapseContainerStyle") as Style;
                DataFields.GroupStyle.Clear();
                DataFields.GroupStyle.Add(Ogps);
                DataShowAllButton.Text = NGConfigTabContentRes.Expand;
                DataShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnExpandToOpenA_Message;
                dataShowAll = false;

                ScrollViewer scrollViewer = FindChild<ScrollViewer>(DataFields);
                scrollViewer.ScrollToTop();
            }
            else
            {
                Ogps.ContainerStyle = FindResource("ExpandContainerStyle") as Style;
                DataFields.GroupStyle.Clear();
                DataFields.GroupStyle.Add(Ogps);
                DataShowAllButton.Text = NGConfigTabContentRes.Collapse;
                DataShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnCollapseToClo_Message;
                dataShowAll = true;

                ScrollViewer scrollViewer = FindChild<ScrollViewer>(DataFields);
                scrollViewer.ScrollToTop();
            }
        }

        /// <summary>
        /// Fired when the preview mouse double click event happens for the data fields
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Parameters_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click only sets this flag. The add is done by the PreviewMouseUp handler
            // that follows, which clears the flag in every case.
            isMouseDoubleClick = true;
            e.Handled = true;
            return;
        }

        /// <summary>
        /// Takes the input filed on which double click happened, and adds it to the output field list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragItem_OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // At most 51 items can be in the list, so an add is allowed while the count is 0
                // to 50. A double click at 51 does nothing.
                if (isMouseDoubleClick && selectedParameters.Count < 51)
                {
                    Label lable = sender as Label;
                    if ((lable != null) && lable.DataContext is DLParsingField)
                    {
                        DLParsingField selectedItem = (DLParsingField)lable.DataContext; ;

                        if (selectedItem != null)
                        {
                            //Update the CurrentList ListBox to show the Newly added item in the CurrentList at the bottom of the list
                            CurrentList.SelectedItem = selectedItem;

                            //Add the item to the SelectedList and increment the item count of the List
                            if (selectedItem.IsFieldEnabled)
                            {
                                // A shallow copy is added so that each output entry can carry its
                                // own format settings without changing the shared input field.
                                selectedParameters.Add(selectedItem.ShallowCopy());
                            }
                            else
                            {
                                ShowAddInputDisabledError();
                            }

                            // Marking the click lets memoryProgressUpdate, which runs from the
                            // collection change, show the memory full popup for this add.
                            if (!IsFieldClicked)
                            {
                                IsFieldClicked = true;
                            }

                            //Scroll both the lists to the bottom of the List
                            ScrollViewer scrollViewer = FindChild<ScrollViewer>(outputFields);
                            // FindChild returns null if the template has no ScrollViewer yet. The
                            // catch below would then hide the failure.
                            scrollViewer.ScrollToBottom();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            isMouseDoubleClick = false;
            e.Handled = true;

            return;
        }

        /// <summary>
        /// determine whether the ClearButton should be enabled - based on out put record count
        /// </summary>
        /// <returns>true if we have records in output otherwise false</returns>
        private bool clearButtonEnable()
        {
            if (selectedParameters.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void chboxEnableDLParsing_Checked(object sender, RoutedEventArgs e)
        {
            // The below code is to set the status of IsEnabled property of DLParsingParameterCat of DOMScanner
            e.Handled = true;

            if (chboxEnableDLParsing.IsChecked == true)
            {
                DOMScannerObj.DLParsingParameterCat.IsEnabled = true;
                DLParsingEnabled();
            }

            if (chboxEnableDLParsing.IsChecked == false)
            {
                DOMScannerObj.DLParsingParameterCat.IsEnabled = false;
                DLParsingDisabled();

                // If no rule has any output fields and every rule is still named "Untitled",
                // disabling parsing renames the first rule to "Factory Defaults". DLParsingEnabled
                // compares against that name to decide whether the reset button is enabled.
                if (!DOMScannerObj.DLParsingParameterCat.Rules.Any(r => r.OutputFields.Any() || !r.RuleName.Equals("Untitled")))
                {
                    DOMScannerObj.DLParsingParameterCat.Rules[0].RuleName = "Factory Defaults";
                }

            }

            if (!InitComplete)
            {
                IscbChangedatInit = true;
            }
            else
            {
                RaiseDynamicRoutedEvent();
            }
        }

        private void DLParsingEnabled()
        {
            LeftOuterGrid.IsEnabled = true;
            LblOutputFormat.IsEnabled = true;
            OutputTab.IsEnabled = true;

            if (DOMScannerObj.DLParsingParameterCat.Rules != null &&
                DOMScannerObj.DLParsingParameterCat.Rules.Count > 0 && !DOMScannerObj.DLParsingParameterCat.Rules[0].RuleName.Contains("Factory Defaults"))
            {
                BtnSetDefault.IsEnabled = true;
            }

            chboxEnableDLParsing.IsChecked = true;
            TxtRuleName.IsEnabled = true;

            // The enable popup is shown only for a user action after load, not for the enabled
            // state restored in InitParams. It is skipped once the user has dismissed it with
            // Cancel.
            if (!InitialIsEnabled)
            {
                if (!DoNotShowThisMessage)
                {
                    this.Dispatcher.BeginInvoke(new OnEnableCBChecked(ShowDLEnablePopup), DispatcherPriority.SystemIdle, null);
                }
                // Both branches clear the flag, so every later enable can show the popup.
                InitialIsEnabled = false;
            }
            else
            {
                InitialIsEnabled = false;
            }
        }

        private void DLParsingDisabled()
        {
            LeftOuterGrid.IsEnabled = false;
            LblOutputFormat.IsEnabled = false;
            BtnSetDefault.IsEnabled = false;
            OutputTab.IsEnabled = false;
            TxtRuleName.IsEnabled = false;
        }

        /// <summary>
        /// Unsubscribes the event handlers when clean up is done
        /// </summary>
        public void UnregisterEvents()
        {
            // Unsubscribing Checkbox changed for IsEnabled property
            try
            {
                // Each unsubscribe is wrapped separately so that a failure in one still lets the
                // others run.
                chboxEnableDLParsing.Checked -= chboxEnableDLParsing_Checked;
                chboxEnableDLParsing.Unchecked -= chboxEnableDLParsing_Checked;
            }
            catch (Exception)
            { }

            // Unsubscribing CollectionChanged
            try
            {
                ((INotifyCollectionChanged)outputFields.Items).CollectionChanged -= ListBox_CollectionChanged;
            }
            catch(Exception)
            { }

            try
            {
                // This throws if SetScanner was never called, because DOMScannerObj is null. The
                // catch hides that.
                DOMScannerObj.DLParsingParameterCat.IsDefaultChanged -= DLParsingParameterCat_IsDefaultChanged;
            }
            catch (Exception)
            { }
        }

        private delegate void OnEnableCBChecked();

        private delegate void OnNewDateGenderFieldAdded();


        /// <summary>
        /// private on-enable check box checked method
        /// </summary>
        private void ShowDLEnablePopup()
        {
            MessageDialog DLEnableResetDefaultsPopup = new MessageDialog();
            DLEnableResetDefaultsPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLEnableCheckBoxChecked);
            DLEnableResetDefaultsPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLEnableResetDefaultsPopup.ShowDialog();

            if (DLEnableResetDefaultsPopup.ActionType == GlobalEnumerations.MessageActionType.CloseDLParsingMessage)
            {
                // OK with "do not show this message again" ticked holds for as long as this
                // control instance exists.
                DoNotShowThisMessage = true;
            }
            
        }

        /// <summary>
        /// Private funtion to show DL Configuration Rule custom formatter help rule window
        /// </summary>
        private void GenderFormatPopup(ref DLParsingField SelectedGenderField)
        {
            MessageDialog DLFormatGenderPopup = new MessageDialog();
            DLCustomModifier DLParsingCustomModifierObj = new DLCustomModifier(SelectedGenderField, DOMScannerObj);

            DLFormatGenderPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLGenderFormatHelp, DLParsingCustomModifierObj);
            DLFormatGenderPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLFormatGenderPopup.ShowDialog();

            DLParsingCustomModifierObj = null;
        }

        /// <summary>
        /// Private function to show DL Configuration Rule custom formatter help rule window
        /// </summary>
        private void DateFormatPopup(ref DLParsingField SelectedDateField)
        {
            MessageDialog DLFormatHelpPopup = new MessageDialog();
            DLCustomModifier DLParsingCustomModifierObj = new DLCustomModifier(SelectedDateField, DOMScannerObj);
            DLFormatHelpPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLDateFormatHelp, DLParsingCustomModifierObj);
            DLFormatHelpPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLFormatHelpPopup.ShowDialog();

            DLParsingCustomModifierObj = null;
        }

        /// <summary>
        /// Private function to show clear out put popup message window
        /// </summary>
        private void ShowPopupClear()
        {
            MessageDialog DLClearPopup = new MessageDialog();
            DLClearPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLParsingClearOutput);
            DLClearPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLClearPopup.ShowDialog();

            if (DLClearPopup.ActionType == GlobalEnumerations.MessageActionType.Ok)
            {
                OnClearAll();
                memoryPopupShown = false;
            }

        }

        /// <summary>
        ///  Private function to show DL Configuration Rule date info rule window
        /// </summary>
        private void ShowDLDateInfoPopup()
        {
            MessageDialog DLDateInfoPopup = new MessageDialog();
            DLDateInfoPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLDateFieldInfo);
            DLDateInfoPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLDateInfoPopup.ShowDialog();
        }

        /// <summary>
        /// Private function to show DL Configuration Rule "when data fields are disabled" help rule window
        /// </summary>
        private void ShowAddInputDisabledError()
        {
            MessageDialog DLAddInputDisabledPopup = new MessageDialog();
            DLAddInputDisabledPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLAddInputDisabled);
            DLAddInputDisabledPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLAddInputDisabledPopup.ShowDialog();
        }

        /// <summary>
        /// Private function to show DL Configuration Rule gender info rule window
        /// </summary>
        private void ShowDLGenderInfoPopup()
        {
            MessageDialog DLGenderInfoPopup = new MessageDialog();
            DLGenderInfoPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLGenderFieldInfo);
            DLGenderInfoPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLGenderInfoPopup.ShowDialog();
        }

        /// <summary>
        /// Private funtion to show memory full popup message
        /// </summary>
        private void ShowPopupMemoryFull()
        {
            MessageDialog DLParsingMemoryPopup = new MessageDialog();
            DLParsingMemoryPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLParsingMemoryFull);
            DLParsingMemoryPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLParsingMemoryPopup.ShowDialog();
        }

        /// <summary>
        /// Private funtion to show reset defaults warning message
        /// </summary>
        private void ShowResetWarning()
        {
            MessageDialog DLResetPopup = new MessageDialog();
            DLResetPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLParsingResetToDefaults);
            DLResetPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLResetPopup.ShowDialog();

            // The first-drop flags are set before the reset so that any date or gender fields
            // restored by ResetToDefaults do not open info popups. They are then cleared so the
            // next fields the user adds do show them.
            if (DLResetPopup.ActionType == GlobalEnumerations.MessageActionType.ResetToDefaults)
            {
                // Clearing first raises a collection change that updates memory and, after
                // loading, raises ModifyData.
                selectedParameters.Clear();
                IsDateFieldFirstDrop = true;
                IsGenderFieldFirstDrop = true;
                ApplicationManager.GetManager().ResetToDefaults(DOMScannerObj.DLParsingParameterCat);
                IsDateFieldFirstDrop = false;
                IsGenderFieldFirstDrop = false;
                BtnSetDefault.IsEnabled = false;
                memoryPopupShown = false;
            }
        }

        /// <summary>
        /// Private function to show DL Configuration Rule Enabled "help" rule window
        /// </summary>
        private void ShowDLEnableHelp()
        {
            MessageDialog DLEnablehelpPopup = new MessageDialog();
            DLEnablehelpPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLEnableHelp);
            DLEnablehelpPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLEnablehelpPopup.ShowDialog();
        }

        /// <summary>
        /// Private function to show DL Configuration Rule Output "deletion in parsing table is not allowed" help rule window
        /// </summary>
        private void ShowDLDeleteError()
        {
            MessageDialog DLDeletehelpPopup = new MessageDialog();
            DLDeletehelpPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLParsingDeleteFieldError);
            DLDeletehelpPopup.Owner = (ApplicationManager.GetManager().MainWindowObject) as Window;
            DLDeletehelpPopup.ShowDialog();
        }

        /// <summary>
        /// Private funtion to show print rule popup window
        /// </summary>
        private void ShowPrintRule()
        {
            ConfigPopupDialog ConfigReportPopup = new ConfigPopupDialog();
            ConfigReportPopup.Owner = ((ApplicationManager.GetManager().MainWindowObject) as Window);

            ConfigReportPopup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.DLParsingReport, DOMScannerObj);

            ConfigReportPopup.ShowDialog();

        }

        /// <summary>
        /// Private funtion to clear all data in output area
        /// </summary>
        private void OnClearAll()
        {
            // Clear raises a Reset change, whose NewItems is null, so no date or gender popup is
            // triggered by it.
            selectedParameters.Clear();

            //when list clear then set clear first drop track flags to initial
            IsDateFieldFirstDrop = false;
            IsGenderFieldFirstDrop = false;
        }

        /// <summary>
        /// Preview mouse event left button done when Enable Row is clicked
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void EnableGrid_MouseLeftButtonDown(object Sender, MouseButtonEventArgs e)
        {
            // Clicks pass through to EnableGrid only while the left grid is disabled. In that
            // state the help popup explains how to enable parsing.
            if (LeftOuterGrid.IsEnabled == false)
                ShowDLEnableHelp();
        }

        /// <summary>
        /// Mouse event right button done when user clicked on delete of output area records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputLabel_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowDLDeleteError();
        }

        /// <summary>
        /// Mouse event right button done when user clicked on delete of output area separator records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputSepLabel_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowDLDeleteError();
        }


        private void btnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            // The first element is the dialog title. The second is the body, built from resource
            // strings with the vendor's link name inserted.
            string[] messages = { NGConfigTabContentRes.InterpretedData,NGConfigTabContentRes.InterpretedDataField_Message + System.Environment.NewLine + System.Environment.NewLine + 
                NGConfigTabContentRes.ForExampleInterpret_Message + System.Environment.NewLine + System.Environment.NewLine + 
                NGConfigTabContentRes.ToDetermineIfYourHos_Message_01 + VendorInfo.GetString(VendorInfo.StringKey.utlinkName) + NGConfigTabContentRes.ToDetermineIfYourHos_Message_02, };

            MessageDialog msgDialog = new MessageDialog()
            {
                Owner = (ApplicationManager.GetManager().MainWindowObject) as Window
            };

            msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MessagebookLookup, messages);
            msgDialog.ShowDialog();
        }

        /// <summary>
        /// This function is used to find the first child of the requested type in the visual tree 
        /// </summary>
        /// <param name="parent">Parent Dependency object</param>
        /// <returns>found child</returns>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // Confirm parent is valid. 
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child
                T childType = child as T;
                if (childType == null)
                {
                    // recursively drill down the tree
                    foundChild = FindChild<T>(child);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;
                }
                else
                {
                    // child element found.
                    foundChild = (T)child;
                    break;
                }
            }

            return foundChild;
        }

        /// <summary>
        /// These toggle handlers keep the show-all text and the flag in step when a single group's
        /// toggle button is used. The last group toggled decides the state for the whole list.
        /// </summary>
        private void InputFieldToggleChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataShowAllButton.Text = NGConfigTabContentRes.Collapse;
            DataShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnCollapseToClo_Message;
            dataShowAll = true;
        }

        private void InputFieldToggleUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataShowAllButton.Text = NGConfigTabContentRes.Expand;
            DataShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnExpandToOpenA_Message;
            dataShowAll = false;
        }

        private void InputSepFieldToggleChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowAllButton.Text = NGConfigTabContentRes.Collapse;
            ShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnCollapseToClo_Message;
            separatorShowAll = true;
        }

        private void InputSepFieldToggleUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowAllButton.Text = NGConfigTabContentRes.Expand;
            ShowAllButton.ToolTip = NGConfigTabContentRes.ClickOnExpandToOpenA_Message;
            separatorShowAll = false;
        }


        /// <summary>
        /// Mouse left button down - marks that a data field was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The flag is cleared by memoryProgressUpdate after each output change.
            if (!IsFieldClicked)
            {
                IsFieldClicked = true;
            }
        }

        /// <summary>
        /// Mouse left button down - marks that a separator was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            if (!IsSepClicked)
            {
                IsSepClicked = true;
            }
        }

        public void EnableDataFields()
        {
            DataFields.IsEnabled = true;
        }
    }
}
