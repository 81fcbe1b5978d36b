/*
 * Drives the parsing-rule editor of a UDI configuration tab. The user moves entries from grouped
 * data and separator input lists into an ordered output list, and that list is the scanner model's
 * own OutputFields collection. SetScanner must come before Initialize, which binds the lists and
 * hooks the standard and reset events; RegisterForEvents attaches ListBox_CollectionChanged to the
 * output items. From then on every output change passes through that handler, which checks the new
 * order against separator and pause position rules, puts back or removes rejected entries,
 * disables inputs already in use, recalculates memory and queues first-use dialogs at idle
 * priority. Changes to the standard, its enabled state or the digital link mode switch the grids
 * and inputs between enabled and locked, and Send All AIs and '01' entries get special handling
 * throughout.
 */
#region NameSpaceDeclarations
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Text.RegularExpressions;
using DorriLia;
using NGCompositeControls;
using ZalvoFen;
using MeltaLor;
#endregion

namespace NGConfigTabContent
{
    public partial class UDIConfigRuleOrganizer : UserControl
    {
        #region Constants

        private delegate void OnAddRequest(UDIParsingField field);
        private delegate void OnRemoveRequest(UDIParsingField field);
        private delegate void OnInsertRequest(int index, UDIParsingField field);
        private delegate void OnNewDateGenderFieldAdded();
        /// <summary>
        /// Parameterless delegate that wraps the information and warning methods handed to
        /// Dispatcher.BeginInvoke, so those dialogs run after the current collection change has
        /// finished.
        /// </summary>
        private delegate void OnEnableCBChecked();
        /// <summary>
        /// Upper bound for the repetition counts in the position rules built in ValidateInputEntry.
        /// With 35, a run of separators next to an anchor entry may hold at most 34 or 35 'S'
        /// characters, depending on the rule.
        /// </summary>
        private const int MaxSeparatorsCount =35;
        /// <summary>
        /// Prefix of FieldFsValue that marks output entries whose input counterparts are disabled
        /// again after any removal, along with entries that share a SubGroup element with the
        /// removed one.
        /// </summary>
        private const string SpecialFieldIdentifier = "ZI";

        #endregion Constants
        #region Attributes

        /// <summary>
        /// These two flags mirror the expanded state of the data and separator group lists. True
        /// means the Expand style is applied and the button offers Collapse. ToggleFieldsViewStyle
        /// flips them through ref, while the toggle handlers and the Initialize methods set them
        /// directly.
        /// </summary>
        bool expandedDataFields = false;
        bool expandaedSeparatorFields = false;
        /// <summary>
        /// These two fields hold the position and FieldValue of the entry taken out by the last
        /// Remove notification. A following Add of the same value is treated as the second half of
        /// a move: if the new position breaks the rules, the entry goes back to removedIndex. -1
        /// and an empty value mean no removal is pending.
        /// </summary>
        int removedIndex = -1;
        string removedFieldValue = string.Empty;
        /// <summary>
        /// Set by a double click on an input label and cleared by DragItem_OnPreviewMouseUp, which
        /// performs the add only when the mouse button is released.
        /// </summary>
        private bool isMouseDoubleClick;
        /// <summary>
        /// Each of these flags keeps the first-use information dialog of one field type from
        /// showing again. All of them are cleared together when delete empties the output list,
        /// when Clear runs, or when the Send All AIs warning is accepted.
        /// </summary>
        private bool isDateFieldFirstDrop = false;
        private bool isGraiFieldFirstDrop = false;
        private bool isPauseFieldFirstDrop = false;
        private bool isDataFieldFirstDrop = false;
        /// <summary>
        /// flag to check if IfMissingLink field is dragged to output
        /// </summary>
        private bool isIfMissingLinkFieldFirstDrop = false;
        /// <summary>
        /// True once the Send All AIs data-loss warning has been queued. It is cleared when that
        /// field is deleted, when Clear removes it, or when the warning is declined, so that the
        /// warning can appear again.
        /// </summary>
        private bool isWarningDialogFirstPop = false;
        /// <summary>
        /// True after the user accepted that Send All AIs replaces the other outputs, after
        /// defaults are restored, or when the loaded outputs start with Send All AIs.
        /// DataLossWarning does nothing while it is set.
        /// </summary>
        private bool isSendAllAIsAccepted=false;

        /// <summary>
        /// Scanner model whose UdiParameterCat holds the standards, input lists, output list and
        /// memory state. Almost every method dereferences it, so it must be assigned through
        /// SetScanner before Initialize.
        /// </summary>
        public Scanner DOMScannerObj;
        /// <summary>
        /// True only while the collection-change handler re-inserts an entry it has just taken out,
        /// so the Add notification for that re-insert skips the position warning.
        /// </summary>
        private bool selfFieldAdded = false;
        /// <summary>
        /// After InitializeOutputFields this is the same object as UdiParameterCat.OutputFields, so
        /// each Add, Insert, Remove or Clear here edits the scanner's output list directly. It is
        /// null until that method has run.
        /// </summary>
        ObservableCollection<UDIParsingField> selecedFields;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Only builds the XAML tree; no scanner is attached yet, so SetScanner and Initialize have
        /// to follow before any handler that reads DOMScannerObj is raised.
        /// </summary>
        public UDIConfigRuleOrganizer()
        {
            InitializeComponent();
        }

        # endregion Constructors

        #region Methods
        #region Event Handlers
        /// <summary>
        /// Event raised when Ifmissing Link button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IfmissingLinkButton_Click(object sender, RoutedEventArgs e)
        {
            IfMissingPopup();
        }

        private void EnableGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the input area explains why adding is unavailable, but only while both
            // the left grid and the selected standard are disabled. If either one is enabled, the
            // click is ignored here.
            if (!LeftOuterGrid.IsEnabled && !DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
            {
                // The GS1-disabled standard gets its own message type; every other standard shares
                // the generic one. ShowAddInputDisabledError repeats the same choice.
                if (DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
                {
                    ShowMessageDialog(GlobalEnumerations.MessageDialogType.AIMGS1DLAddInputsDisabled);                    
                }
                else
                {
                    ShowMessageDialog(GlobalEnumerations.MessageDialogType.AddInputsDisabled);                    
                }
            }
            
        }

        /// <summary>
        /// Checked means the groups are open, so the button text and tooltip offer Collapse and the
        /// flag becomes true. This matches the meaning ToggleFieldsViewStyle gives the same flag.
        /// </summary>
        private void InputFieldToggleChecked(object sender, RoutedEventArgs e)
        {
            DataShowAllButton.Text = Properties.NGConfigTabContentRes.Collapse;
            DataShowAllButton.ToolTip = Properties.NGConfigTabContentRes.ClickOnCollapseToClo_Message;
            expandedDataFields = true;
        }
        private void InputFieldToggleUnChecked(object sender, RoutedEventArgs e)
        {
            DataShowAllButton.Text = Properties.NGConfigTabContentRes.Expand;
            DataShowAllButton.ToolTip = Properties.NGConfigTabContentRes.ClickOnExpandToOpenA_Message;
            expandedDataFields = false;
        }

        /// <summary>
        /// Same pairing as the data toggle handlers, applied to the separator list, its
        /// ShowAllButton and expandaedSeparatorFields.
        /// </summary>
        private void InputSepFieldToggleChecked(object sender, RoutedEventArgs e)
        {
            ShowAllButton.Text = Properties.NGConfigTabContentRes.Collapse;
            ShowAllButton.ToolTip = Properties.NGConfigTabContentRes.ClickOnCollapseToClo_Message;
            expandaedSeparatorFields = true;
        }
        private void InputSepFieldToggleUnChecked(object sender, RoutedEventArgs e)
        {
            ShowAllButton.Text = Properties.NGConfigTabContentRes.Expand;
            ShowAllButton.ToolTip = Properties.NGConfigTabContentRes.ClickOnExpandToOpenA_Message;
            expandaedSeparatorFields = false;
        }

        /// <summary>
        /// A right click on either output area shows only the OutputFieldActions dialog; the output
        /// list itself is left unchanged.
        /// </summary>
        private void DataOutput_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            OutputRightClickMessage();
        }

        private void SeparatorOutput_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            OutputRightClickMessage();
        }

        /// <summary>
        /// Collection change event raised for the output fields list.
        /// Based on whether a user adds a field or removes a field corresponding 
        /// fields are enabled or disabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ListBox_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Runs after every change to the output items. The steps run in this order: Clear and
            // Preview availability, then the position and toggle logic for the kind of change, a
            // memory refresh, first-use dialogs for additions, and finally locking '01' in
            // GS1-disabled mode. The empty catch swallows any exception, so a failure part-way
            // silently skips the later steps.
            try
            {
                #region Local variables declarations
                List<UDIParsingField> enableList = new List<UDIParsingField>();
                #endregion Local variables declarations

                #region fieldpopup
                //enable clear and preview only if items are present.
                if (selecedFields.Count > 0)
                {
                    ClearButton.IsEnabled = true;
                    PreviewButton.IsEnabled = true;
                }
                else
                {
                    ClearButton.IsEnabled = false;
                    PreviewButton.IsEnabled = false;
                }
                #endregion fieldpopup

                GlobalEnumerations.UDIReturnCodes refreshMemoryReturnCode;

                #region SelectionChangeChanged
                // Every change that carries new items (Add, Replace or Move) lands here. Only the
                // first new item is examined, which fits the single-item Add and Insert calls made
                // throughout this control.
                if (e.NewItems != null)
                {
                    UDIParsingField item = (UDIParsingField)e.NewItems[0];
                    //Code to validate the fixed length fields entered to the variable length area
                    if(!ValidateInputEntry(item))
                    {
                        // selfFieldAdded is set only around this handler's own re-insert below, so
                        // the user sees the position warning once per rejected drop rather than
                        // twice.
                        if(!selfFieldAdded)
                        {
                            ShowMessageDialog(GlobalEnumerations.MessageDialogType.FieldPositionChanges);
                        }
                        // The added value matches the one the last Remove recorded, so this is
                        // treated as a move and the entry is put back at removedIndex. Example:
                        // dragging entry 2 to position 0 records removedIndex 2, and if the new
                        // order fails validation the entry returns to index 2.
                        if (removedFieldValue == item.FieldValue)
                        {
                            // The index is captured and the value cleared again after Remove
                            // because, when the list shows selecedFields, that Remove re-enters
                            // the Remove branch below and overwrites removedIndex and
                            // removedFieldValue.
                            int insertindex = removedIndex;
                            removedFieldValue = string.Empty; 
                            selecedFields.Remove(item);
                            //reset handled variables for removal operation
                            removedFieldValue = string.Empty;
                            selfFieldAdded = true;
                            selecedFields.Insert(insertindex, item);
                            selfFieldAdded = false;
                            removedIndex = -1;
                        }
                        else
                        {
                            // A plain add to a position that breaks the rules is taken back out,
                            // and the pending move state is reset.
                            selecedFields.Remove(item);
                            //reset handled variables for removal operation
                            removedFieldValue = string.Empty;
                            removedIndex = -1;
                        }
                        // Returning here skips the toggling, the memory refresh and the first-use
                        // dialogs for the rejected entry.
                        return;
                    }
                    // Holds when removedIndex is -1 while removedFieldValue still has a value, the
                    // state the rejected-removal path in the Remove branch leaves behind. An added
                    // entry carrying that value is taken out and the value is cleared.
                    if ((removedIndex == -1) && (item.FieldValue == removedFieldValue))
                    {
                        selecedFields.Remove(item);
                        removedFieldValue = string.Empty;
                    }

                    // The new output disables its counterparts in the data input list through
                    // GetFieldsToToggle. Because a double click only adds enabled inputs, the same
                    // entry cannot be double-clicked in again.
                    GetFieldsToToggle(item, false);

                    // While Send All AIs is in the output, both input grids stay locked. The
                    // Remove branch, ClearButton and DataLossWarning's decline path unlock them
                    // again.
                    if (item.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField)
                    {
                        //disable Data Fields
                        DataFieldsGrid.IsEnabled = false;
                        //disable Separator Fields
                        SeparatorFieldsGrid.IsEnabled = false;
                    }
                    // The SendAllAIs flag is recalculated from this added entry alone (see
                    // EnableSendAllAIs).
                    EnableSendAllAIs(item);
                }
                #endregion SelectionChangeChanged
                #region SelectionChangeRemove
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    if (e.OldItems != null)
                    {
                        // The index and value are recorded so that a following Add of the same
                        // value can be recognised as the second half of a drag move.
                        UDIParsingField field = (UDIParsingField)e.OldItems[0];
                        removedIndex = e.OldStartingIndex;
                        removedFieldValue = field.FieldValue;

                        //Code to validate the fixed length fields entered to the variable length area
                        if ((field.Action != GlobalEnumerations.FieldAction.Move) && (!this.ValidateInputEntry(field)))
                        {
                            ShowMessageDialog(GlobalEnumerations.MessageDialogType.FieldPositionChanges);
                            selecedFields.Insert(removedIndex,field);
                            removedIndex = -1;
                            return;
                        }

                        // Removal re-enables the matching input entries so that they can be added
                        // again.
                        GetFieldsToToggle(field, true);

                        // Taking Send All AIs out unlocks both input grids and clears the accepted
                        // and SendAllAIs flags, so adding it again brings the data-loss warning
                        // back.
                        if (field.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField)
                        {
                            //enable Data Fields
                            DataFieldsGrid.IsEnabled = true;
                            //enable Separator Fields
                            SeparatorFieldsGrid.IsEnabled = true;
                            this.isSendAllAIsAccepted = false;
                            DOMScannerObj.UdiParameterCat.SendAllAIs = false;
                        }
                        //Disable all Mutually exclusive fields
                        foreach (UDIParsingField toggleMutual in DOMScannerObj.UdiParameterCat.OutputFields.Where<UDIParsingField>( o => o.FieldFsValue.StartsWith(SpecialFieldIdentifier) ||
                                                                                (((o.SubGroup.Length != 0) && (field.SubGroup.Length != 0))
                                                                                && (o.SubGroup.Intersect(field.SubGroup).Any())) ).ToList())
                        {
                            GetFieldsToToggle(toggleMutual, false);
                        }
                    }
                }
                #endregion SelectionChangeRemove
                #region SelectionChangeOthers

                else
                {
                    // Reset notifications, such as Clear, arrive here without new or old items. If
                    // entries remain, the inputs they use are disabled again, and both grids stay
                    // locked if Send All AIs is among them.
                    if (selecedFields != null && selecedFields.Count > 0)
                    {
                        foreach (var item in selecedFields)
                        {
                            GetFieldsToToggle(item, false);
                        }
                        if (selecedFields.Any(field => field.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField))
                        {
                             //disable Data Fields
                            DataFieldsGrid.IsEnabled = false;
                            //disable Separator Fields
                            SeparatorFieldsGrid.IsEnabled = false;
                        }
                        
                    }
                    else
                    {
                        // The list is empty after a reset, so inputs follow the selected standard.
                        // In single-line digital link mode with GS1 disabled, all three input
                        // lists are locked. Otherwise only the data fields are re-enabled and
                        // separators keep their current state. A disabled standard locks every
                        // input list.
                        if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                        {
                            if (DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode == (int)GS1DigitalLinkMode.SingleLineParsingModeOn && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
                            {
                                
                                DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.ToList().ForEach(u => u.IsFieldEnabled = false);
                                DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFields.ToList().ForEach(u => u.IsFieldEnabled = false);
                                DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFieldsForGS1DL.ToList().ForEach(u => u.IsFieldEnabled = false);
     
     
                            }
                            else
                            {                                
                                DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.ToList().ForEach(u => u.IsFieldEnabled = true);               
                            }
                        }
                        else
                        {
                            DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.ToList().ForEach(u => u.IsFieldEnabled = false);
                            DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFields.ToList().ForEach(u => u.IsFieldEnabled = false);
                            DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFieldsForGS1DL.ToList().ForEach(u => u.IsFieldEnabled = false);
                        }
                    }
                }
                #endregion SelectionChangeOthers

                // RefreshMemory runs after every kind of change. Its return code decides below
                // whether a newly added entry is kept or rejected.
                refreshMemoryReturnCode = DOMScannerObj.UdiParameterCat.RefreshMemory();
                #region FieldsEnableCheck
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    if (e.NewItems != null)
                    {
                        UDIParsingField fieldItem = (UDIParsingField)e.NewItems[0];
                        if (refreshMemoryReturnCode == GlobalEnumerations.UDIReturnCodes.UDI_OK)
                        {
                            if (fieldItem == null)
                            {
                                return;
                            }
                            // The data-loss warning is queued at most once until it is re-armed,
                            // only under an enabled standard, and only when Send All AIs is not
                            // the sole output. Example: adding it to an empty list gives Count 1,
                            // so no warning is shown.
                            if (fieldItem.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField && !isWarningDialogFirstPop)
                            {
                                if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled && DOMScannerObj.UdiParameterCat.OutputFields.Count > 1)
                                {
                                    // BeginInvoke at SystemIdle defers the dialog until the
                                    // dispatcher is idle, so it opens after this notification and
                                    // the drop that caused it have completed, not inside the
                                    // collection change.
                                    Dispatcher.BeginInvoke(new OnEnableCBChecked(DataLossWarning), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                                    isWarningDialogFirstPop = true;
                                }
                            }
                            // Each field type shows its information dialog the first time it is
                            // added under an enabled standard. Its flag then suppresses the dialog
                            // until the first-use flags are reset. Types without a case show
                            // nothing.
                            switch (fieldItem.FieldType)
                            {
                                case GlobalEnumerations.UDIFieldType.DateLot:
                                    {
                                        if (!isDateFieldFirstDrop && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                                        {
                                            isDateFieldFirstDrop = true;
                                            Dispatcher.BeginInvoke(new OnEnableCBChecked(DateFormatInfo), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                                        }
                                    }
                                    break;
                                case GlobalEnumerations.UDIFieldType.Grai:
                                    {
                                        if (!isGraiFieldFirstDrop && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                                        {
                                            isGraiFieldFirstDrop = true;
                                            Dispatcher.BeginInvoke(new OnEnableCBChecked(GraiFormatInfo), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                                        }
                                    }
                                    break;
                                case GlobalEnumerations.UDIFieldType.Pause:
                                    {
                                        if (!isPauseFieldFirstDrop && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                                        {
                                            isPauseFieldFirstDrop = true;
                                            Dispatcher.BeginInvoke(new OnEnableCBChecked(ShowEditPauseIntervalInformationDialog), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                                        }
                                    }
                                    break;
                                case GlobalEnumerations.UDIFieldType.All:
                                    {
                                        if (!isDataFieldFirstDrop && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                                        {
                                            isDataFieldFirstDrop = true;
                                            Dispatcher.BeginInvoke(new OnEnableCBChecked(DataFormatInfo), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                                        }
                                    }
                                    break;
                                case GlobalEnumerations.UDIFieldType.IfMissingLink:
                                    {
                                        if (!isIfMissingLinkFieldFirstDrop && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                                        {
                                            isIfMissingLinkFieldFirstDrop = true;
                                            Dispatcher.BeginInvoke(new OnEnableCBChecked(IfMissingPopup), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // A RefreshMemory result other than UDI_OK rejects the new entry: the
                            // memory-full dialog is shown first, then the entry is removed.
                            ShowPopupMemoryFull();
                            if (fieldItem != null)
                            {
                                // The added entry itself is removed, wherever it sits in the list.
                                selecedFields.Remove(fieldItem);
                            }
                        }
                    }
                }
                #endregion FieldsEnableCheck

                //Numeric field '01' should not be enabled in GS1-disabled mode
                if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == ((int)UDIStandardType.GS1Disabled))
                {
                    // Runs after every change, so '01' is switched off again even if a branch
                    // above re-enabled it. FirstOrDefault means only the first '01' entry is
                    // changed if there are several.
                    if (selecedFields.Any(x => x.FieldValue.Equals("01")))
                    {
                        UDIParsingField SeparatorfieldsToEnable = selecedFields.Where(field => field.FieldValue == "01").FirstOrDefault();
                        if (SeparatorfieldsToEnable != null)
                            SeparatorfieldsToEnable.IsFieldEnabled = false;
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion Event Handlers

        #region SendAllAIs
        /// <summary>
        /// Sets the Send All AIs flag depending on whether the added field is the ZIFE field.
        /// </summary>
        /// <param name="field"></param>
        private void EnableSendAllAIs(UDIParsingField field)
        {
            // SendAllAIs follows only the field just added: adding any other field sets it back to
            // false, even while 'ZIFE' is still in the list.
            if (field.FieldValue.Equals("ZIFE"))
            {
                DOMScannerObj.UdiParameterCat.SendAllAIs = true;
            }
            else
            {
                DOMScannerObj.UdiParameterCat.SendAllAIs = false;
            }
        }
        #endregion SendAllAIs

        private void GetFieldsToToggle(UDIParsingField pf, bool enable)
        {
            // Sets IsFieldEnabled to enable on each data-field input that corresponds to pf. A
            // candidate corresponds when its FieldFsValue equals pf's, or its FieldValue does if
            // it has no FieldFsValue. It also corresponds when its non-empty SubGroup shares an
            // element with pf's and exactly one of the pair has VisibilityDeviceIdentifire Visible
            // while the other is Collapsed. Example: pf Collapsed with SubGroup {x} toggles a
            // Visible input with SubGroup {x, y}. Separator lists are never touched.
            DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.Where(o => ( string.IsNullOrEmpty(o.FieldFsValue) ? (o.FieldValue.Equals(pf.FieldValue)) : (o.FieldFsValue.Equals(pf.FieldFsValue)) )||
                (((o.SubGroup.Length != 0) && ((pf.VisibilityDeviceIdentifire == Visibility.Collapsed && o.VisibilityDeviceIdentifire == Visibility.Visible && (o.SubGroup.Intersect(pf.SubGroup).Any())) || (o.VisibilityDeviceIdentifire == Visibility.Collapsed && pf.VisibilityDeviceIdentifire == Visibility.Visible && (o.SubGroup.Intersect(pf.SubGroup).Any())))))).ToList().ForEach(u => u.IsFieldEnabled = enable);
        }

        /// <summary>
        /// Code to validate the fixed length fields entered to the variable length area
        /// </summary>
        /// <param name="field"></param>        
        private bool ValidateInputEntry(UDIParsingField field)
        {
            // Checks the whole current output list, not only the given field. It turns spans of
            // the list into strings of A, S and P (see GetSerializedString) and matches them
            // against the rules below. A null or empty list passes.
            if (selecedFields != null && selecedFields.Count > 0)
            {
                Dictionary<int, UDIParsingField> dictLookup = new Dictionary<int, UDIParsingField>();
                string input = string.Empty;
                int index = 0;
                // dictLookup keys are the list positions of the anchor entries: every DataField,
                // and every RuleMatchField except Pause. Example: [separator, data, separator,
                // pause, data] gives keys 1 and 4.
                foreach (UDIParsingField item in selecedFields)
                {
                    //if the input field doesn't have a valid position; then add it the processing table
                    if (item.FieldCategory == GlobalEnumerations.UDIFieldCategories.DataField)
                    {
                        dictLookup.Add(index, item);
                    }
                    else if (item.FieldCategory == GlobalEnumerations.UDIFieldCategories.RuleMatchField && item.FieldType != GlobalEnumerations.UDIFieldType.Pause)
                    {
                        dictLookup.Add(index, item);
                    }
                    index++;
                }
                //Regular expression build: S - separator, P - pause, A - clear data
                Regex RuleOne = new Regex(@"^((S[S]{0," + (MaxSeparatorsCount - 1).ToString() + "}A)|(P[S]{0," + (MaxSeparatorsCount - 1).ToString() + "}A)|(A))$");
                // RuleThree covers the span between two adjacent anchors, both included: only
                // separators and pauses may lie between them, at most 35 characters.
                Regex RuleThree = new Regex(@"^(A[SP]{0," + MaxSeparatorsCount.ToString() + "}A)$");
                // RuleTwo covers the same span but allows at most one pause among the separators.
                // Both rules must match, so 'ASPSA' and 'AA' pass while 'APPA' fails.
                Regex RuleTwo = new Regex(@"^(A[S]{0," + (MaxSeparatorsCount - 1).ToString() + "}[SP]?[S]{0," + (MaxSeparatorsCount - 1).ToString() + "}A)$");
                // RuleFour covers the text from the last anchor to the list end. It accepts the
                // anchor alone, the anchor followed by up to 35 separators, or the anchor, up to
                // 34 separators and one closing pause. Example: 'ASSP' passes and 'APS' fails.
                Regex RuleFour = new Regex(@"^((A)|(A[S]{0," + MaxSeparatorsCount.ToString() + "})|(A[S]{0," + (MaxSeparatorsCount - 1).ToString() + "}P))$");
                //Group serialByte comparision only on contiguous clear data
                if (dictLookup.Count > 0)
                {
                    // Each pair of adjacent anchors is serialised inclusively; keys 1 and 4 over
                    // the example list give 'ASPA', which satisfies both RuleThree and RuleTwo.
                    for (int i = 0; i < dictLookup.Count - 1; i++)
                    {
                        int start = dictLookup.ElementAtOrDefault(i).Key;
                        int end = dictLookup.ElementAtOrDefault(i + 1).Key;
                        input = GetSerializedString(start, end);

                        if (!string.IsNullOrEmpty(input))
                        {
                            if (!(RuleThree.IsMatch(input) && RuleTwo.IsMatch(input)))
                            {
                                return false;
                            }
                        }
                    }
                    // Compare the start of fixed field
                    {
                        // The leading part runs from position 0 through the first anchor and must
                        // match RuleOne. RuleOne accepts the anchor alone, separators then the
                        // anchor, or one pause followed by separators then the anchor, with up to
                        // 34 'S' each. Example: 'SA' and 'PSA' pass, 'SPA' fails.
                        int start = dictLookup.First().Key;
                        input = GetSerializedString(0, start);
                        if (!string.IsNullOrEmpty(input))
                        {
                            if (!RuleOne.IsMatch(input))
                            {
                                return false;
                            }
                        }
                    }

                    // Compare the end of the fixed field
                    {
                        // The trailing part runs from the last anchor through the final position.
                        // When the last entry is itself an anchor this is just 'A', which RuleFour
                        // accepts.
                        int end = dictLookup.Last().Key;
                        input = GetSerializedString(end, (selecedFields.Count - 1));
                        if (!string.IsNullOrEmpty(input))
                        {
                            if (!RuleFour.IsMatch(input))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // A list with no anchors skips every rule and is accepted.
            return true;
        }

        /// <summary>
        /// Returns the serialized string from the output list using the specified start-end position. 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private string GetSerializedString(int start, int end)
        {
            // Builds one character per position from start to end, both included. A Pause type
            // gives 'P' whatever its category, DataField or RuleMatchField gives 'A', and anything
            // else gives 'S'. Example: start 0 and end 2 over [separator, pause, data] give 'SPA'.
            // If start is greater than end, the result is empty.
            string serialString = string.Empty;
            //In the case of data field we consider it as variable length only. Hence replace
            //it with 'S' Note higher preference should be given to fixed field.The variable
            //length field will be given higher priority in the case of conflicts otherwise      
            for (int index = start; index <= end; index++)
            {
                if (selecedFields[index].FieldType == GlobalEnumerations.UDIFieldType.Pause)
                {
                    serialString = serialString + "P";
                }
                else if ((selecedFields[index].FieldCategory == GlobalEnumerations.UDIFieldCategories.DataField) || (selecedFields[index].FieldCategory == GlobalEnumerations.UDIFieldCategories.RuleMatchField))
                {
                    serialString = serialString + "A";
                }
                else
                {
                    serialString = serialString + "S";
                }
            }
            return serialString;
        }

        /// <summary>
        /// Clicking a show-all label flips the group style and the expanded flag of its own list
        /// through ToggleFieldsViewStyle.
        /// </summary>
        private void DataShowAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ToggleFieldsViewStyle(DataFields, DataShowAllButton, ref expandedDataFields);
        }

        private void SeparatorShowAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ToggleFieldsViewStyle(SeparatorList, ShowAllButton, ref expandaedSeparatorFields);
        }

        void CustomLinkButton_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as Button) != null)
            {
                if ((sender as Button).DataContext is UDIParsingField)
                {
                    UDIParsingField item = (sender as Button).DataContext as UDIParsingField;

                    if (item != null)
                    {
                        // Opens the edit dialog that fits the type of the field behind the clicked
                        // button. ExpirationDate and NewDateAndSerial share the data-format
                        // dialog. Any other type returns at once, without a memory check.
                        switch (item.FieldType)
                        {
                            case GlobalEnumerations.UDIFieldType.DateLot:
                                {
                                    DateFormatPopup(ref item);
                                }
                                break;
                            case GlobalEnumerations.UDIFieldType.Grai:
                                {
                                    GraiFormatPopup(ref item);
                                }
                                break;
                            case GlobalEnumerations.UDIFieldType.Pause:
                                {
                                    PauseFormatPopup(ref item);
                                }
                                break;
                            case GlobalEnumerations.UDIFieldType.All:
                            case GlobalEnumerations.UDIFieldType.ExpirationDate:
                            case GlobalEnumerations.UDIFieldType.NewDateAndSerial:
                                {
                                    DataFormatPopup(ref item);
                                }
                                break;
                            default:
                                return;
                        }

                        // Once the dialog closes, memory is recalculated. A result other than
                        // UDI_OK only shows the memory-full message; the field is not removed.
                        if (DOMScannerObj.UdiParameterCat.RefreshMemory() != GlobalEnumerations.UDIReturnCodes.UDI_OK)
                        {
                            item = (sender as Button).DataContext as UDIParsingField;
                            ShowPopupMemoryFull();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// When the Parameter gets double clicked on it then the Parameter should 
        /// get added to the Output Fields list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Parameters_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only records the double click and marks it handled. The add itself waits for the
            // following PreviewMouseUp.
            this.isMouseDoubleClick = true;
            e.Handled = true;
        }
        /// <summary>
        /// Handler to catch PreviewMouseUp event which we should fire after a double click.
        ///  In an event where the user is trying to drag the output from output field, then eventually 
        /// a mousedouble event is triggered and hence an add operation is performed instead of a Drag drop operation which causes inconsistency.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragItem_OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Nothing is added unless a double click was recorded just before. The flag is
                // cleared after the try block, and the sender must be a Label whose DataContext is
                // a UDIParsingField.
                if (isMouseDoubleClick)
                {
                    Label item = sender as Label;
                    if (item != null )
                    {
                        if (item.DataContext is UDIParsingField)
                        {
                            UDIParsingField field = (UDIParsingField)item.DataContext;
                            #region field != null Check
                            if (field != null)
                            {
                                #region field matching
                                //Identify if the current item is a data field or
                                //a separator
                                    CurrentList.SelectedItem = field;
                                    // Inputs disabled by GetFieldsToToggle or by a locked standard
                                    // are selected in CurrentList but not added.
                                    if (field.IsFieldEnabled)
                                    {
                                        // A ShallowCopy marked Add goes into the output list, so
                                        // the input entry itself stays where it is. The Add raises
                                        // ListBox_CollectionChanged, which validates the position
                                        // and may take the copy back out.
                                        UDIParsingField newParsingField = field.ShallowCopy();
                                        newParsingField.Action = GlobalEnumerations.FieldAction.Add;
                                        this.selecedFields.Add(newParsingField);
                                    }
                                #endregion field matching
                            }
                            #endregion field != null Check

                            // Scrolling to bottom
                            Utilities.FindChild<ScrollViewer>(outputFields).ScrollToBottom();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            isMouseDoubleClick = false;
            e.Handled = true;
        }


        /// <summary>
        /// Deletes the selected item from the Output field and resets the
        /// first drop flags once all the output fields are deleted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DeleteOutput_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                #region Code to delete items from Output field
                int index = -1;
                // The entry to delete comes from CurrentList.SelectedListIndex, not from the
                // button's DataContext. The button only has to carry a UDIParsingField for the
                // delete to proceed.
                index = CurrentList.SelectedListIndex;
                Button item = sender as Button;
                if ((item != null ) && (item.DataContext is UDIParsingField))
                {
                    #region Button Check
                    if ((sender as Button).DataContext is UDIParsingField)
                    {
                        // Deleting Send All AIs re-arms its warning, clears ChangedFromModeList
                        // and re-runs EnableUDIParsing before the entry is removed.
                        if (selecedFields[index].FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField)
                        {
                            isWarningDialogFirstPop = false;
                            DOMScannerObj.UdiParameterCat.ChangedFromModeList = false;
                            EnableUDIParsing();
                        }
                        // Marking the entry Remove before RemoveAt means the Remove branch of
                        // ListBox_CollectionChanged checks that the remaining order is still
                        // valid, and puts the entry back at its index if it is not.
                        selecedFields[index].Action = GlobalEnumerations.FieldAction.Remove;
                        selecedFields.RemoveAt(index);
                    }
                    #endregion Button Check
                    /* This code resets all the global flags if all the output fields are deleted.
                     */
                    if (selecedFields.Count == 0)
                    {
                        // Once the list is empty, every first-use dialog can appear again on the
                        // next addition.
                        this.isDateFieldFirstDrop = false;
                        this.isGraiFieldFirstDrop = false;
                        this.isPauseFieldFirstDrop = false;
                        this.isDataFieldFirstDrop = false;
                        this.isIfMissingLinkFieldFirstDrop = false;
                    }
                }
                #endregion Code to delete items from Output field
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        private void ClearButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a Yes answer to the confirmation clears anything; any other answer leaves the
            // list and the flags untouched.
            if (ShowMessageDialog(GlobalEnumerations.MessageDialogType.OutputFieldClearConfirmation) == GlobalEnumerations.MessageActionType.Yes)
            {
                if (selecedFields.Any(field => field.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField))
                {
                    this.isWarningDialogFirstPop = false;
                }
                //Clear all should keep the 'numeric - 01' output field when GS1-AI is disabled on AIM GS1-DL standard support
                if ((DOMScannerObj != null) && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int) UDIStandardType.GS1Disabled)
                {
                    // In GS1-disabled mode the list is cleared and the '01' entry added back. If
                    // there is no '01' entry, nothing is removed. Both Clear and Add raise
                    // ListBox_CollectionChanged.
                    var item = selecedFields.Where(field => field.FieldValue == "01").FirstOrDefault();
                    if (item != null)
                    {                        
                        selecedFields.Clear();                        
                        selecedFields.Add(item);                       
                    }
                }                
                else                
                    selecedFields.Clear();                
                // The first-use flags, both input grids and the accepted flag are reset whichever
                // clearing path ran.
                this.isDateFieldFirstDrop = false;
                this.isGraiFieldFirstDrop = false;
                this.isPauseFieldFirstDrop = false;
                this.isDataFieldFirstDrop = false;
                this.isIfMissingLinkFieldFirstDrop = false;

                //enable Data Fields
                DataFieldsGrid.IsEnabled = true;
                //enable Separator Fields
                SeparatorFieldsGrid.IsEnabled = true;
                this.isSendAllAIsAccepted = false;
            }
            
        }

        private void PreviewButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Shows the preview as a modal dialog owned by the main window, handing it the scanner
            // model.
            ConfigPopupDialog reportDialog = new ConfigPopupDialog();
            reportDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            reportDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.UdiPreviewDialog, DOMScannerObj);
            reportDialog.ShowDialog();
        }

        #region Methods

        private void UdiParameterCat_IsResetToDefault(object sender, EventArgs e)
        {
            // Undoes the UdiParameterCat and standard subscriptions made in Initialize, including
            // this handler itself, so a later Initialize does not attach them a second time.
            DOMScannerObj.UdiParameterCat.IsResetToDefault -= UdiParameterCat_IsResetToDefault;
            DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndexChanged -= UdiParameterCat_SelectedParsingStandardIndexChanged;
            foreach (UDIStandard standard in DOMScannerObj.UdiParameterCat.ParsingStandards.Values)
            {
                standard.IsEnabledChanged -= Item_IsEnabledChanged;
            }
        }

        private void UdiParameterCat_SelectedParsingStandardIndexChanged(object sender, EventArgs e)
        {
            // ToggleFieldsViewStyle turns a collapsed list into an expanded one, so after a
            // standard change both lists open expanded. Lists that are already expanded are left
            // alone.
            if (!expandedDataFields)
            {
                ToggleFieldsViewStyle(DataFields, DataShowAllButton, ref expandedDataFields);
            }
            if (!expandaedSeparatorFields)
            {
                ToggleFieldsViewStyle(SeparatorList, ShowAllButton, ref expandaedSeparatorFields);
            }

            #region Populating Fields
            // 1. Data Fields
            InitializeDataFileds();
            // 2. Output fields
            InitializeOutputFields();
            // Check whether any standard is enabled is selected
            if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
            {
                EnableUDIParsing();
            }
            else
            {
                DisableUDIParsing();
            }
            #endregion Populating Fields

        }

        /// <summary>
        /// Enables or disables parsing when the selected standard is enabled or disabled,
        /// otherwise selects the standard that was enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Item_IsEnabledChanged(object sender, EventArgs e)
        {
            // Hooked to every standard in Initialize. A change on the selected standard switches
            // parsing on or off. Enabling any other standard selects it by index, and disabling a
            // standard that is not selected changes nothing here.
            UDIStandard item = sender as UDIStandard;
            if (item == null)
            {
                return;
            }
            if (item.Index == DOMScannerObj.UdiParameterCat.SelectedParsingStandard.Index)
            {
                if (item.IsEnabled)
                {
                    EnableUDIParsing();
                }
                else
                {
                    DisableUDIParsing();
                }
            }
            else if (item.IsEnabled)
            {
                DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex = item.Index;
            }
        }
        #region IndividualElements
        void DragDropManager_ShowNoInputDrag(int HashCode)
        {
            
        }
        #endregion
        public void SetScanner(ref Scanner scanner)
        {
            // Stores the reference only. Initialize dereferences DOMScannerObj right after its
            // first check, so this call has to come first.
            this.DOMScannerObj = scanner;
        }
          /// <summary>
        /// Initialise the Applet and clubs entries my initial entries.
        /// </summary>
        public void Initialize()    
        {
            // When the selected standard is GS1-disabled and has an empty data set, the control
            // only shows the no-parsing message and returns. No handlers are hooked and no lists
            // are bound.
            if ((DOMScannerObj != null) && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled &&
                (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.DataSet.Count==0))
            {
                //Change Message
                EnableGrid.Visibility = Visibility.Collapsed;
                gdNoParsingMessage.Visibility = Visibility.Visible;
                return;
            }
            #region Event Initializing
            // Handlers are added with +=, so each Initialize call attaches another subscription
            // unless UdiParameterCat_IsResetToDefault removed the UdiParameterCat ones first.
            DragDropManager.ShowNoInputDrag += new DragDropManager.ShowNoInputDragDelegate(DragDropManager_ShowNoInputDrag);
            DOMScannerObj.UdiParameterCat.IsResetToDefault += UdiParameterCat_IsResetToDefault;
            DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndexChanged +=  UdiParameterCat_SelectedParsingStandardIndexChanged;
            foreach (UDIStandard standard in DOMScannerObj.UdiParameterCat.ParsingStandards.Values)
            {
                standard.IsEnabledChanged += Item_IsEnabledChanged;
            }
            #endregion Event Initializing
            #region Populating Fields
            // 1. Data Fields
            InitializeDataFileds();
            // 2. Separator Fields
            InitializeSeparatorFields();
            // 3. Output fields
            InitializeOutputFields();
            // Enabling or disabling runs after all three lists are bound, because it writes
            // IsFieldEnabled on their items and calls GetFieldsToToggle for each output entry.
            if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
            {
                EnableUDIParsing();
            }
            else
            {
                DisableUDIParsing();
            }
            #endregion Populating Fields
            //so that Standard enable check box can modify this.
            EnableGrid.DataContext = DOMScannerObj.UdiParameterCat;
        }

        /// <summary>
        /// Unhooks the collection change handler of the output fields list.
        /// </summary>
        public void UnregisterForEvents()
        {
            ((INotifyCollectionChanged)outputFields.Items).CollectionChanged -= new NotifyCollectionChangedEventHandler(ListBox_CollectionChanged);
        }

        /// <summary>
        /// Hooks the collection change handler of the output fields list.
        /// </summary>
        public void RegisterForEvents()
        {
            ((INotifyCollectionChanged)outputFields.Items).CollectionChanged += new NotifyCollectionChangedEventHandler(this.ListBox_CollectionChanged);
        }

        /// <summary>
        /// This method is for initializing the data fields into the DataFields ListBox
        /// </summary>
        private void InitializeDataFileds()
        {
            // GetDefaultView returns the view shared by every binding to this collection. Clearing
            // GroupDescriptions before adding FieldGroup keeps repeated calls from stacking
            // grouping levels.
            ICollectionView dataFieldView = CollectionViewSource.GetDefaultView(DOMScannerObj.UdiParameterCat.ParsingStandardDataFields);
            dataFieldView.GroupDescriptions.Clear();
            dataFieldView.GroupDescriptions.Add(new PropertyGroupDescription("FieldGroup"));
            DataFields.ItemsSource = dataFieldView;
            //By Default the data fields should be in expanded mode by default 
            expandedDataFields = true;
            // Only the first output entry is checked. If it is Send All AIs, both input grids
            // start locked and the data-loss warning counts as already accepted.
            if ((DOMScannerObj.UdiParameterCat.OutputFields.Count > 0) && (DOMScannerObj.UdiParameterCat.OutputFields[0].FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField))
            {
                //disable Data Fields
                DataFieldsGrid.IsEnabled = false;
                //disable Separator Fields
                SeparatorFieldsGrid.IsEnabled = false;
                this.isSendAllAIsAccepted = true;
            }

            //Rule: GS1 DataMatrix code must not contain any data fields
            if ((DOMScannerObj != null) && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
            {
                // In GS1-disabled mode IsDragOverGTIN is cleared on every data field in the view.
                foreach (UDIParsingField field in dataFieldView)
                {
                    field.IsDragOverGTIN = false;
                }
            }
        }

         /// <summary>
        /// This method is for initializing the separator fields into the SeparatorList ListBox
        /// </summary>
        private void InitializeSeparatorFields()
        {
            // Grouped the same way as the data fields, and for the same reason the group
            // descriptions are cleared first.
            ICollectionView separatorFieldView = CollectionViewSource.GetDefaultView(DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFields);            
            separatorFieldView.GroupDescriptions.Clear();
            separatorFieldView.GroupDescriptions.Add(new PropertyGroupDescription("FieldGroup"));
            SeparatorList.ItemsSource = separatorFieldView;
            //By Default the separator fields should be in expanded mode by default 
            expandaedSeparatorFields = true;
            //when AIM GS1-DL standard with GS1-Disabled mode is selected, numeric separator "01" must not show 
            if ((DOMScannerObj != null) && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int) UDIStandardType.GS1Disabled)
            {
                // In GS1-disabled mode the separator list switches to the GS1DL set, grouped by
                // FieldGroup as well. This replaces the source that was assigned just above.
                ICollectionView separatorFieldViewAIMGS1DL = CollectionViewSource.GetDefaultView(DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFieldsForGS1DL);
                separatorFieldViewAIMGS1DL.GroupDescriptions.Clear();
                separatorFieldViewAIMGS1DL.GroupDescriptions.Add(new PropertyGroupDescription("FieldGroup"));
                SeparatorList.ItemsSource = separatorFieldViewAIMGS1DL;   
                foreach (UDIParsingField field in separatorFieldViewAIMGS1DL)
                {
                    field.IsDragOverGTIN = false;
                }
            }
        }

        /// <summary>
        /// This method is for initilizing the parsing rule output fields into the OutputFields listbox
        /// </summary>
        private void InitializeOutputFields()
        {
            selecedFields = new ObservableCollection<UDIParsingField>();
            //The dafault output fields should be initialized.
            selecedFields = DOMScannerObj.UdiParameterCat.OutputFields;
            // The output list binds directly to the scanner's collection.
            // UpdateUIOnGS1DLModeSettings then may replace its contents depending on the digital
            // link mode.
            outputFields.DataContext = selecedFields;
            //default output "01" should set depend upon selected digital link mode
            UpdateUIOnGS1DLModeSettings();
        }

        private void UpdateUIOnGS1DLModeSettings()
        {
            // Only the GS1-disabled standard gets mode-specific defaults; for any other standard
            // the output list is just rebound.
            if ((DOMScannerObj != null) && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
            {
                UpdateDefaultOutputFields();

                foreach (UDIParsingField field in selecedFields)
                {
                    field.IsDragOverGTIN = false;
                }

                //Send all AIs when the "ZIFE" field is present in the output fields
                if ((selecedFields.Where(x => x.FieldValue.Equals("ZIFE")).FirstOrDefault()) != null)
                {
                    DOMScannerObj.UdiParameterCat.SendAllAIs = true;
                }        
            }
            else
            {
                outputFields.DataContext = selecedFields;
            }
        }

        public void UpdateDefaultOutputFields()
        {
            // selecedFields is null until InitializeOutputFields has run; in that case nothing is
            // changed.
            if (selecedFields == null)
                return;

            // The first '01' entry in the output list, or null if there is none.
            UDIParsingField globalParsingField = selecedFields.Where(field => field.FieldValue == "01").FirstOrDefault();

            // Digital link modes other than the three handled cases leave the output list
            // unchanged.
            switch (DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode)
            {
                // Single-line mode keeps only the '01' entry, locks it and disables the left grid.
                // Without a '01' entry nothing changes.
                case (int)GS1DigitalLinkMode.SingleLineParsingModeOn:
                    {
                        //clear all, allow only the numeric output and disable the output grid and Clear-all buttons
                        if (globalParsingField != null)
                        {
                            selecedFields.Clear();
                            selecedFields.Add(globalParsingField);
                            globalParsingField.IsOutputFieldEnabled = false;
                            outputFields.DataContext = selecedFields;
                            LeftOuterGrid.IsEnabled = false;
                        }
                    }
                    break;
                case (int)GS1DigitalLinkMode.ParsingOffModeOn:
                case (int)GS1DigitalLinkMode.GtinOnlyModeOn:
                    {
                        // In parsing-off and GTIN-only modes, when the list is down to exactly the
                        // '01' entry and ChangedFromModeList is set, the selected standard's
                        // DefaultFields replace it. Example: defaults ['01', X, Y] give '01'
                        // locked, while X and Y are enabled only if LeftOuterGrid is enabled.
                        if (selecedFields.Count == 1 && globalParsingField != null && selecedFields.Contains(globalParsingField) && DOMScannerObj.UdiParameterCat.ChangedFromModeList)
                        {
                            //Restore the output fields to default and when user switch back to allowed standards.
                            if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                            {
                                EnableUDIParsing();
                            }

                            List<UDIParsingField> enableList = new List<UDIParsingField>();
                            // The standard is looked up in GlobalData.UDIStandards by the selected
                            // index. If none matches, the list is left empty after Clear.
                            UDIStandard defaultStandard = DOMScannerObj.UdiParameterCat.GlobalData.UDIStandards.Where(x => x.Index.Equals(DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex)).FirstOrDefault();
                            List<UDIParsingField> uDIPFList = (defaultStandard != null) ? defaultStandard.DefaultFields.ToList() : new List<UDIParsingField>();

                            selecedFields.Clear();
                            foreach (UDIParsingField parsingField in uDIPFList)
                            {
                                //numeric field '01' should not be enabled in GS1-disabled mode
                                if ((globalParsingField != null) && (globalParsingField.FieldValue == parsingField.FieldValue))
                                {
                                    parsingField.IsOutputFieldEnabled = false;
                                }

                                if ((globalParsingField != null) && (globalParsingField.FieldValue != parsingField.FieldValue) && (LeftOuterGrid.IsEnabled))
                                {
                                    parsingField.IsOutputFieldEnabled = true;
                                }
                                selecedFields.Add(parsingField);
                            }
                            // Setting the accepted flag after restoring defaults keeps
                            // DataLossWarning from firing for them.
                            isSendAllAIsAccepted = true;
                        }
                        outputFields.DataContext = selecedFields;                       

                        // With the selected standard disabled, every output entry is locked,
                        // whatever happened above.
                        if(!DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                        {
                            DOMScannerObj.UdiParameterCat.OutputFields.ToList().ForEach(u => u.IsOutputFieldEnabled = false);
                        }
                    }
                    break;
            }
        }

        private void EnableUDIParsing()
        {
            // Order matters here. Inputs and outputs are first switched on or off as a whole, and
            // then each output entry disables its own inputs through GetFieldsToToggle, so entries
            // already in use stay unavailable.
            LeftOuterGrid.IsEnabled = true;
            RightOuterGrid.IsEnabled = true;
            // Disable the parsing fields irrepective of selected field is enabled or not
            if (DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode == (int)GS1DigitalLinkMode.SingleLineParsingModeOn && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
            {
                DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.ToList().ForEach(u => u.IsFieldEnabled = false);
                DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFields.ToList().ForEach(u => u.IsFieldEnabled = false);
                DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFieldsForGS1DL.ToList().ForEach(u => u.IsFieldEnabled = false);                
                DOMScannerObj.UdiParameterCat.OutputFields.ToList().ForEach(u => u.IsOutputFieldEnabled = false);

            }
            else
            {
                DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.ToList().ForEach(u => u.IsFieldEnabled = true);
                DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFields.ToList().ForEach(u => u.IsFieldEnabled = true);
                DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFieldsForGS1DL.ToList().ForEach(u => u.IsFieldEnabled = true);
                DOMScannerObj.UdiParameterCat.OutputFields.ToList().ForEach(u => u.IsOutputFieldEnabled = true);
            }
            #region Sub Functions
            if (selecedFields != null && selecedFields.Count > 0)
            {
                List<UDIParsingField> enableList = new List<UDIParsingField>();
                // In GS1-disabled mode '01' stays locked, and single-line mode disables the left
                // grid again after the unconditional enable above. In other standards each output
                // entry gets IsFieldEnabled true.
                foreach (UDIParsingField field in selecedFields)
                {
                    //Numeric - 01 should have 1:1 relationship only when GS1AI-Disabled
                    if ((DOMScannerObj != null) && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
                    {
                        if (field.FieldValue == "01")
                        {
                            field.IsOutputFieldEnabled = false;
                        }
                        if ((DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode == (int)GS1DigitalLinkMode.SingleLineParsingModeOn))
                        {
                            LeftOuterGrid.IsEnabled = false;
                        }
                    }
                    else
                    {
                        field.IsFieldEnabled = true;
                    }

                    // Runs for every output entry in both standards, and after the blanket enable,
                    // so its disables are not overwritten.
                    GetFieldsToToggle(field, false);
                }
            }
            #endregion
        }

        private void DisableUDIParsing()
        {
            // Locks both grids and every input and output entry. EnableUDIParsing turns them back
            // on.
            LeftOuterGrid.IsEnabled = false;
            RightOuterGrid.IsEnabled = false;
            DOMScannerObj.UdiParameterCat.ParsingStandardDataFields.ToList().ForEach(u => u.IsFieldEnabled = false);
            DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFields.ToList().ForEach(u => u.IsFieldEnabled = false);
            DOMScannerObj.UdiParameterCat.ParsingStandardSeparatorFieldsForGS1DL.ToList().ForEach(u => u.IsFieldEnabled = false);
            DOMScannerObj.UdiParameterCat.OutputFields.ToList().ForEach(u => u.IsOutputFieldEnabled = false);
        }

        private void ToggleFieldsViewStyle(ItemsControl control, TextBlock textblock, ref bool expanded)
        {
            // Replaces the group style according to the flag. An expanded list (true) gets
            // CollapseContainerStyle and its button then offers Expand; a collapsed list gets
            // ExpandContainerStyle and offers Collapse. The list scrolls to the top, and the flag
            // is flipped through ref at the end. FindResource throws if a style key is not found.
            control.GroupStyle.Clear();
            GroupStyle style = new GroupStyle();
            style.ContainerStyle = this.FindResource(expanded ? "CollapseContainerStyle" : "ExpandContainerStyle") as Style;
            control.GroupStyle.Add(style);
            textblock.Text = expanded ? Properties.NGConfigTabContentRes.Expand : Properties.NGConfigTabContentRes.Collapse;

            textblock.ToolTip = expanded ? Properties.NGConfigTabContentRes.ClickOnExpandToOpenA_Message : Properties.NGConfigTabContentRes.ClickOnCollapseToClo_Message;
            Utilities.FindChild<ScrollViewer>(control).ScrollToTop();
            expanded = !expanded;
        }

        /// <summary>
        /// Method for Send All AIs
        /// </summary>
        private void DataLossWarning()
        {
            // added condition to handle data loss warning if savallais is not accepted already
            if (!isSendAllAIsAccepted)
            {
                // Queued at SystemIdle after Send All AIs was added next to other outputs. Single
                // requires exactly one Send All AIs entry. If there are none or several, it throws
                // after the dialog has closed, and the empty catch ends the method with the answer
                // unused.
                try
                {
                    // 0 is passed as the standard when no scanner is set.
                    int standard = (DOMScannerObj != null) ? DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex : 0;
                    bool isOkPressed = ShowDialog(GlobalEnumerations.MessageDialogType.AlertUDIConfigCollapseDataFields, standard);
                    UDIParsingField fieldToRemove = selecedFields.Single((UDIParsingField field) => field.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField);
                    // Continue removes the other outputs, keeping '01' in GS1-disabled mode,
                    // resets the first-use flags and remembers the choice. Send All AIs is then
                    // added back as a fresh Add. Its warning flag is still set, so the collection
                    // handler does not queue the warning again.
                    if (isOkPressed)
                    {
                        //numeric - 01 must not be deleted when GS1-AI is disabled
                        if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
                        {
                            var itemToHold = selecedFields.Where(field => field.FieldValue == "01").FirstOrDefault();
                            if (itemToHold != null)
                            {
                                selecedFields.Clear();
                                selecedFields.Add(itemToHold);
                            }
                        }
                        else                        
                            selecedFields.Clear();                        
                        this.isDateFieldFirstDrop = false;
                        this.isGraiFieldFirstDrop = false;
                        this.isPauseFieldFirstDrop = false;
                        this.isDataFieldFirstDrop = false;
                        this.isIfMissingLinkFieldFirstDrop = false;
                        this.isSendAllAIsAccepted = true;
                        fieldToRemove.Action = GlobalEnumerations.FieldAction.Add;
                        fieldToRemove.IsOutputFieldEnabled = true; // Send All AIs stays enabled even if other output fields are deleted selectively

                        selecedFields.Add(fieldToRemove);
                    }
                    else
                    {
                        // Any other answer re-arms the warning and removes Send All AIs marked
                        // Remove. The collection handler's Remove branch then validates the
                        // remaining order and unlocks the grids.
                        isWarningDialogFirstPop = false;
                        selecedFields[selecedFields.IndexOf(fieldToRemove)].Action = GlobalEnumerations.FieldAction.Remove;
                        selecedFields.RemoveAt(selecedFields.IndexOf(fieldToRemove));
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// This and the other parameterless information methods are queued through
        /// OnEnableCBChecked the first time a field type is added. They only show a message, with
        /// no field attached.
        /// </summary>
        private void DateFormatInfo()
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.DateFieldInformation);
        }

        private void DataFormatInfo()
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.DataFieldInformation);
        }

        private void ShowEditPauseIntervalInformationDialog()
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.EditPauseIntervalInformation);
        }

        private void PauseFormatPopup(ref UDIParsingField field)
        {
            // The edit dialogs pass the output field and the scanner model as the two data objects
            // of the three-argument ShowMessageDialog.
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ShowPauseFormat, field, DOMScannerObj);
        }

        private void DateFormatPopup(ref UDIParsingField field)
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ShowDateFormat, field, DOMScannerObj);
        }

        private void DataFormatPopup(ref UDIParsingField field)
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ShowDataFormat, field, DOMScannerObj);
        }
        /// <summary>
        /// If Missing Link Field Dialog
        /// </summary>
        /// <param name="field"></param>
        private void IfMissingPopup(ref UDIParsingField field)
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.IfMissingLinkDialog, field, DOMScannerObj);
        }

        /// <summary>
        /// If Missing Link dialog when field is added first time
        /// </summary>
        private void IfMissingPopup()
        {
            // The parameterless overload is the one used by the If Missing Link button and by the
            // first-add path; it passes no field.
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.IfMissingLinkDialog);
        }
        private void GraiFormatInfo()
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.GraiFieldInformation);
        }

        private void GraiFormatPopup(ref UDIParsingField field)
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ShowGraiFormat, field, DOMScannerObj);
        }

        private void OutputRightClickMessage()
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.OutputFieldActions);
        }

        /// <summary>
        /// Builds a modal MessageDialog of the given type, owned by the main window, and returns
        /// the ActionType chosen once it closes. Callers compare that value against Yes, Ok or
        /// Continue.
        /// </summary>
        private GlobalEnumerations.MessageActionType ShowMessageDialog(GlobalEnumerations.MessageDialogType dialogType, Object dataObject = null)
        {
            //Use this code for message dialog creation
            MessageDialog Dialog = new MessageDialog();
            // dataObject may be null, as in every one-argument call in this control.
            Dialog.SetMessageDialogType(dialogType, dataObject);
            Dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            Dialog.ShowDialog();
            return Dialog.ActionType;
        }

        /// <summary>
        /// Same as the overload above, but with two data objects; the edit popups use it to pass
        /// the field and the scanner.
        /// </summary>
        private GlobalEnumerations.MessageActionType ShowMessageDialog(GlobalEnumerations.MessageDialogType dialogType, Object dataObject1, Object dataObject2)
        {    
            MessageDialog Dialog = new MessageDialog();
            Dialog.SetMessageDialogType(dialogType, dataObject1, dataObject2);
            Dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            Dialog.ShowDialog();
            return Dialog.ActionType;
        }

        private void RaiseDynamicRoutedEvent()
        {
            // Raises ModifyDataRoutedEvent from this control so that elements listening for it
            // along its route are notified.
            MeltaLor.NGDynamicRoutedEventArgs event_ = new MeltaLor.NGDynamicRoutedEventArgs();
            event_.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;
            this.RaiseEvent(event_);
        }


        /// <summary>
        /// Show a dialog box to describe the purpose these fields and how they behave differently
        /// </summary>
        private void ShowAddInputDisabledError()
        {
            // Same message choice as EnableGrid_MouseLeftButtonDown: a separate text for the
            // GS1-disabled standard.
            if (DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == (int)UDIStandardType.GS1Disabled)
            {
                ShowMessageDialog(GlobalEnumerations.MessageDialogType.AIMGS1DLAddInputsDisabled);
            }
            else
            {
                ShowMessageDialog(GlobalEnumerations.MessageDialogType.AddInputsDisabled);
            }
        }


        private void ShowPopupMemoryFull()
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.OutputFieldSizeExceedDialog);
        }

        /// <summary>
        /// Returns true only when the dialog's ActionType is Continue. The standard index is handed
        /// to the dialog as its data object.
        /// </summary>
        private bool ShowDialog(GlobalEnumerations.MessageDialogType dialogType, int selectedStandard)
        {
            MessageDialog Dialog = new MessageDialog();
            Dialog.SetMessageDialogType(dialogType, selectedStandard);
            Dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            Dialog.ShowDialog();
            return (Dialog.ActionType == GlobalEnumerations.MessageActionType.Continue);
        }
        private void LeftOuterGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // While Send All AIs is in the output, a click on the left grid shows the remove-all
            // alert. The answer is not used and nothing changes.
            if (selecedFields.Any(field => field.FieldValue == Properties.NGConfigTabContentRes.SendAllAIsDataField))
            {
                ShowDialog(GlobalEnumerations.MessageDialogType.AlertUDIConfigRemoveAllDataFields, DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex);
            }
        }

        /// <summary>
        ///Method for showing UDI Help file.
        /// </summary>
        public bool ShowUdiHelpPopup()
        {
            // Message dialog box
            MessageDialog Dialog = new MessageDialog();
            Dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.UDIHelpInformation, null);
            Dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // The return value is inverted: Ok gives false, and any other action gives true.
            Dialog.ShowDialog();

            // Based on the button clicked, return the boolean value
            if (Dialog.ActionType == GlobalEnumerations.MessageActionType.Ok)
            {
                return false; //False means that the dialog was not cancelled.
            }
            else
            {
                return true;//True means that the dialog was cancelled.
            }
            
        }
        #endregion Methods
        #endregion Methods


    }
}
