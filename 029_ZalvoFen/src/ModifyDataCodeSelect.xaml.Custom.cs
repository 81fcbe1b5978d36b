/*
 * Lets the user pick barcode types for a rule by moving ListBoxItems between a "choose from" list
 * and a "chosen" list, or pick the "any" option instead. One of SetRule, SetMDFRule or
 * SetPrefSymbolMeta must be called to fill both lists from the rule's global barcode types and its
 * current selection. The move handlers shift items between the lists and turn the Add, Remove and
 * Save buttons on or off. In preferred-symbol mode the chosen list is capped at
 * MaxAllowedCodeTypes by disabling the source list. Save and Cancel report back to ancestor
 * elements through a ZalvoFen routed event, and Save carries the chosen names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;


using MeltaLor;

namespace ZalvoFen
{
    public partial class ModifyDataCodeSelect : UserControl
    {
        #region Global Variables

        /// <summary>
        /// Source rule for ADF mode; Init(true) reads its global barcode types and selected
        /// barcodes.
        /// </summary>
        private MeltaLor.ADFRule _Rule =null;
        /// <summary>
        /// Source rule for MDF mode; Init(false) uses it when it is set.
        /// </summary>
        private MeltaLor.MDFRule _MDFRule = null;
        /// <summary>
        /// Preferred-symbol source; Init(false) uses it only when _MDFParaObj is set and _MDFRule
        /// is null, and its MaxAllowedCodeTypes caps the chosen list.
        /// </summary>
        private MeltaLor.MDFParaCat _MDFParaObj = null;

        /// <summary>
        /// When true, the Loaded handler hides the "any" option so only a specific list can be
        /// saved.
        /// </summary>
        private bool _isMulticode = false;
        /// <summary>
        /// Turns on the preferred-symbol cap and the note text blocks.
        /// </summary>
        private bool _isPreferredSymbol = false;

        #endregion  // Global Variables

        #region Constructor / Initializer
        public ModifyDataCodeSelect(bool isMulticode)
        {
            InitControls(isMulticode,false);

        }

        public ModifyDataCodeSelect(bool isMulticode, bool isPrefSymbol)
        {
            InitControls(isMulticode, isPrefSymbol);
        }
        /// <summary>
        /// InitializeComponent has to run first so the named controls exist; the flags are only
        /// read later, by the Loaded and selection handlers.
        /// </summary>
        private void InitControls(bool isMulticode, bool isPrefSymbol)
        {
            InitializeComponent();
            GenerateEventHandlers();
            _isMulticode = isMulticode;
            _isPreferredSymbol = isPrefSymbol;
        }
        #endregion // Constructor / Initializer


        #region Event Handlers
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(ModifyDataCodeSelect_Loaded);
        }

        /// <summary>
        /// The flags are applied here rather than in the constructor so the XAML controls are fully
        /// loaded before their visibility and check state change.
        /// </summary>
        void ModifyDataCodeSelect_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isMulticode)
            {
                this.optMDCodeSelectAny.Visibility = System.Windows.Visibility.Collapsed;
                this.optMDCodeSelectSpecific.IsChecked = true;
            }

            if (_isPreferredSymbol)
            {
                this.txtPSNote.Visibility = this.txtPSNoteEx.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void btnMDCodeSelectCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel sends a Close action with no payload.
            this.lvCodeSelectChooseFrom.IsEnabledChanged += new DependencyPropertyChangedEventHandler(lvCodeSelectChooseFrom_IsEnabledChanged);
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFCodeSelect, GlobalEnumerations.ConfigDialogAction.Close, null));            
        }

        private void btnMDCodeSelectSave_Click(object sender, RoutedEventArgs e)
        {
            List<string> barcodeList = new List<string>();
            // If "any" is selected, an empty list is sent, so an empty list means no specific
            // barcode restriction.
            if (this.optMDCodeSelectSpecific.IsChecked == true)
            {
                for (int i = 0; i < this.lvCodeSelectChosen.Items.Count; i++)
                {
                    barcodeList.Add(((ListBoxItem)this.lvCodeSelectChosen.Items[i]).Content.ToString());
                }
            }            

            this.lvCodeSelectChooseFrom.IsEnabledChanged += new DependencyPropertyChangedEventHandler(lvCodeSelectChooseFrom_IsEnabledChanged);
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFCodeSelect, GlobalEnumerations.ConfigDialogAction.Save, barcodeList));
        }

        /// <summary>
        /// Each pass takes the first selected item, removes it from the source list and adds the
        /// same ListBoxItem object to the other list. The item leaves the source list before it
        /// joins the other one, and removing it also drops it from SelectedItems, which is what
        /// ends the loop.
        /// </summary>
        private void btnCodeSelectAdd_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = null;
            while (this.lvCodeSelectChooseFrom.SelectedItems.Count > 0)
            {
                item = (System.Windows.Controls.ListBoxItem)this.lvCodeSelectChooseFrom.SelectedItem;
                this.lvCodeSelectChooseFrom.Items.Remove(item);
                this.lvCodeSelectChosen.Items.Add(item);
                // This runs after each single move, so in preferred-symbol mode the source list is
                // disabled as soon as the chosen count reaches the cap.
                RestrictSelectionForPrefSymbol();
            }
            this.btnCodeSelectAdd.IsEnabled = false;
            // Refresh re-applies the ascending Content sort set in AddSortDescriptions, so the
            // moved item lands in alphabetical place.
            this.lvCodeSelectChosen.Items.Refresh();
            this.btnMDCodeSelectSave.IsEnabled = true;
        }

        /// <summary>
        /// Mirror of the Add handler; moving an item back can bring the chosen count under the cap,
        /// so RestrictSelectionForPrefSymbol may enable the source list again.
        /// </summary>
        private void btnCodeSelectRemove_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = null;
            while (this.lvCodeSelectChosen.SelectedItems.Count > 0)
            {
                item = (System.Windows.Controls.ListBoxItem)this.lvCodeSelectChosen.SelectedItem;
                this.lvCodeSelectChosen.Items.Remove(item);
                this.lvCodeSelectChooseFrom.Items.Add(item);
                RestrictSelectionForPrefSymbol();
            }
            this.btnCodeSelectRemove.IsEnabled = false;
            this.lvCodeSelectChooseFrom.Items.Refresh();
            this.btnMDCodeSelectSave.IsEnabled = true;
        }

        private void btnCodeSelectAddAll_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = null;
            // Everything is selected first so the same remove-from-selection loop as Add can move
            // every item. In preferred-symbol mode the per-item restriction check still runs on
            // each move.
            this.lvCodeSelectChooseFrom.SelectAll();
            while (this.lvCodeSelectChooseFrom.SelectedItems.Count > 0)
            {
                item = (System.Windows.Controls.ListBoxItem)this.lvCodeSelectChooseFrom.SelectedItem;
                this.lvCodeSelectChooseFrom.Items.Remove(item);
                this.lvCodeSelectChosen.Items.Add(item);
                RestrictSelectionForPrefSymbol();
            }
            this.lvCodeSelectChosen.Items.Refresh();
            this.btnCodeSelectRemoveAll.IsEnabled = true;
            this.btnMDCodeSelectSave.IsEnabled = true;
        }

        private void btnCodeSelectRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = null;
            // Selects all chosen items and moves each one back, which empties the chosen list.
            this.lvCodeSelectChosen.SelectAll();
            while (this.lvCodeSelectChosen.SelectedItems.Count > 0)
            {
                item = (System.Windows.Controls.ListBoxItem)this.lvCodeSelectChosen.SelectedItem;
                this.lvCodeSelectChosen.Items.Remove(item);
                this.lvCodeSelectChooseFrom.Items.Add(item);
                RestrictSelectionForPrefSymbol();
            }
            this.lvCodeSelectChooseFrom.Items.Refresh();
            this.btnMDCodeSelectSave.IsEnabled = true;
        }

        private void lvCodeSelectChooseFrom_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            btnCodeSelectAdd_Click(sender, e);
            // The Add handler does not enable Remove All, so it is enabled here after a
            // double-click move.
            this.btnCodeSelectRemoveAll.IsEnabled = true;
        }
        private void lvCodeSelectChosen_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            btnCodeSelectRemove_Click(sender, e);
        }
        private void CodeType_Select(object sender, RoutedEventArgs e)
        {
            // The IsLoaded check skips changes that fire while the control is still being built,
            // before the list grid and overlay can be updated.
            if (this.IsLoaded)
            {
                if (optMDCodeSelectSpecific.IsChecked == true)
                {
                    this.gdModifyDataCodeSelectList.IsEnabled = true;
                    // tempRect is shown only when the list grid is disabled, and hidden when
                    // "specific" is chosen.
                    this.tempRect.Visibility = Visibility.Collapsed;
                }
                else
                {                    
                    this.gdModifyDataCodeSelectList.IsEnabled = false;
                    this.tempRect.Visibility = Visibility.Visible;
                }
                // Save stays off while nothing is chosen, whichever option is set.
                if (this.lvCodeSelectChosen.Items.Count == 0)
                {
                    this.btnMDCodeSelectSave.IsEnabled = false;
                }
            }
        }
        #endregion  // Event Handlers


        #region Event Region

        /// <summary>
        /// Wraps the source in ZalvoFenRoutedEventArgs and raises it from this control, so it
        /// travels up the element tree to the dialog host.
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs nationalDialogEventArgs =
              new ZalvoFenRoutedEventArgs();
            nationalDialogEventArgs.NGDialogReturnObject = EventSource;
            nationalDialogEventArgs.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            this.RaiseEvent(nationalDialogEventArgs);

        }
        #endregion // Event Region

        /// <summary>
        /// Builds one ListBoxItem per global barcode type and places it by whether the rule already
        /// selects it.
        /// </summary>
        private void Init(bool isADF)
        {

            if (isADF)
            {
                foreach (ADFBarcode barcode in _Rule.GlobalData.BarcodeTypes.Values)
                {
                    ListBoxItem lbi = new ListBoxItem();
                    lbi.Content = barcode.Name;

                    // A barcode counts as chosen only if it is in SelectedBarcodes and the
                    // selected count is not above the number of available types. For example, with
                    // 5 types and 6 selected entries, all 5 go to the choose-from list.
                    if ((_Rule.SelectedBarcodes.Count <= _Rule.GlobalData.BarcodeTypes.Count) && (_Rule.SelectedBarcodes.IndexOf(barcode) >= 0))
                    {
                        this.lvCodeSelectChosen.Items.Add(lbi);
                    }
                    else
                    {
                        this.lvCodeSelectChooseFrom.Items.Add(lbi);
                    }

                    lbi = null;
                }
            }
            else if (_MDFRule != null)
            {
                foreach (BarcodeList barcode in _MDFRule.GlobalData.BarcodeTypes.Values)
                {
                    ListBoxItem lbi = new ListBoxItem();
                    lbi.Content = barcode.Name;
                    if ((_MDFRule.SelectedBarcodes.Count <= _MDFRule.GlobalData.BarcodeTypes.Count) && (_MDFRule.SelectedBarcodes.IndexOf(barcode) >= 0))
                    {
                        //This Barcode is selected for this MDF rule
                        this.lvCodeSelectChosen.Items.Add(lbi);
                    }
                    else
                    {   //This barcode is not selected for this MDF rule  
                        //use as is the choose from list  
                        this.lvCodeSelectChooseFrom.Items.Add(lbi);
                    }
                    lbi = null;
                }
            }
            else if(_MDFParaObj != null)
            {
                foreach (BarcodeList barcode in _MDFParaObj.GlobalData.BarcodeTypes.Values)
                {
                    ListBoxItem lbi = new ListBoxItem();
                    lbi.Content = barcode.Name;
                    if ((_MDFParaObj.PreferredSymbol.SelectedBarcodes.Count <= _MDFParaObj.GlobalData.BarcodeTypes.Count) && (_MDFParaObj.PreferredSymbol.SelectedBarcodes.IndexOf(barcode) >= 0))
                    {
                        //This Barcode is selected as a preferred symbol
                        this.lvCodeSelectChosen.Items.Add(lbi);
                        // Runs after each preferred symbol is added, so a rule that already has
                        // MaxAllowedCodeTypes symbols starts with the source list disabled.
                        RestrictSelectionForPrefSymbol();
                    }
                    else
                    {   //This barcode is not selected as a preferred symbol  
                        //use as is the choose from list  
                        this.lvCodeSelectChooseFrom.Items.Add(lbi);
                    }
                    lbi = null;
                }
            }

            // Any existing selection switches the control to "specific" and unlocks the lists, so
            // the saved choice shows up when the control opens.
            if (this.lvCodeSelectChosen.Items.Count > 0)
            {
                this.optMDCodeSelectSpecific.IsChecked = true;
                this.gdModifyDataCodeSelectList.IsEnabled = true;
                this.tempRect.Visibility = Visibility.Collapsed;
                this.btnCodeSelectRemoveAll.IsEnabled = true;
            }

            // The IsEnabledChanged hook is attached only after the lists are filled, so the enable
            // changes made while loading do not turn on Save.
            this.lvCodeSelectChooseFrom.IsEnabledChanged += new DependencyPropertyChangedEventHandler(lvCodeSelectChooseFrom_IsEnabledChanged);
            AddSortDescriptions();
        }

        /// <summary>
        /// Both lists sort on the ListBoxItem Content, the barcode name. Clearing first keeps
        /// repeated Init calls from stacking duplicate sort descriptions.
        /// </summary>
        private void AddSortDescriptions()
        {
            SortDescription sd = new SortDescription("Content", ListSortDirection.Ascending);
            this.lvCodeSelectChooseFrom.Items.SortDescriptions.Clear();
            this.lvCodeSelectChosen.Items.SortDescriptions.Clear();
            this.lvCodeSelectChooseFrom.Items.SortDescriptions.Add(sd);
            this.lvCodeSelectChosen.Items.SortDescriptions.Add(sd);
            this.lvCodeSelectChooseFrom.Items.Refresh();
            this.lvCodeSelectChosen.Items.Refresh();
        }

        /// <summary>
        /// Fills the lists from an ADF rule.
        /// </summary>
        public void SetRule(MeltaLor.ADFRule rule)
        {
            _Rule = rule;
            Init(true);
        }

        public void SetMDFRule(MeltaLor.MDFRule rule)
        {
            _MDFRule = rule;
            Init(false);
        }

        /// <summary>
        /// Fills the lists from the preferred-symbol data. Init(false) takes the _MDFParaObj branch
        /// only if no MDF rule has been set.
        /// </summary>
        public void SetPrefSymbolMeta(MeltaLor.MDFParaCat MDFParaObj)
        {
            _MDFParaObj = MDFParaObj;
            Init(false);
        }

        /// <summary>
        /// In preferred-symbol mode a selection that would go past the cap is cut back. For
        /// example, with a cap of 3, 2 chosen and 2 selected, 2+2=4 is over the cap, so Add is
        /// disabled and the last selected item is dropped. At 2+1=3 the selection is within the cap
        /// and Add is enabled again.
        /// </summary>
        private void lvCodeSelectChooseFrom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty source list leaves nothing to add, so Add is disabled.
            if (lvCodeSelectChooseFrom.Items.Count > 0)
            {
                if (_isPreferredSymbol)
                {
                    if (_MDFParaObj != null)
                    {
                        if(((this.lvCodeSelectChosen.Items.Count + this.lvCodeSelectChooseFrom.SelectedItems.Count) > _MDFParaObj.PreferredSymbol.MaxAllowedCodeTypes)) 
                        {
                            this.btnCodeSelectAdd.IsEnabled = false;
                            this.lvCodeSelectChooseFrom.SelectedItems.RemoveAt(lvCodeSelectChooseFrom.SelectedItems.Count - 1);
                        }
                        else
                        {
                            this.btnCodeSelectAdd.IsEnabled = true;
                        }
                    }
                    else
                    {
                        this.btnCodeSelectAdd.IsEnabled = true;
                    }
                }
                else
                {
                    this.btnCodeSelectAdd.IsEnabled = true;
                }
            }
            else
            {
                this.btnCodeSelectAdd.IsEnabled = false;
            }
        }

        private void lvCodeSelectChosen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Remove and Remove All depend on whether the chosen list has items, not on whether
            // any item is selected.
            if (this.lvCodeSelectChosen.Items.Count > 0)
            {
                this.btnCodeSelectRemove.IsEnabled = true;
                this.btnCodeSelectRemoveAll.IsEnabled = true;
            }
            else
            {
                this.btnCodeSelectRemove.IsEnabled = false;
                this.btnCodeSelectRemoveAll.IsEnabled = false;
            }
        }

        /// <summary>
        /// Any change to the source list's enabled state, including the cap locking or unlocking
        /// it, counts as an edit that can be saved.
        /// </summary>
        private void lvCodeSelectChooseFrom_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            btnMDCodeSelectSave.IsEnabled = true;
        }

        /// <summary>
        /// With the cap active, the source list is disabled once the chosen count reaches
        /// MaxAllowedCodeTypes. Outside preferred-symbol mode it is always enabled.
        /// </summary>
        private void RestrictSelectionForPrefSymbol()
        {
            if (_isPreferredSymbol == true)
            {
                if (this.lvCodeSelectChosen.Items.Count >= this._MDFParaObj.PreferredSymbol.MaxAllowedCodeTypes)
                {
                    this.lvCodeSelectChooseFrom.IsEnabled = false;
                }
                else
                {
                    this.lvCodeSelectChooseFrom.IsEnabled = true;
                }
            }
            else
            {
                this.lvCodeSelectChooseFrom.IsEnabled = true;
            }
        }

        /// <summary>
        /// Clicking an option area while the lists are locked checks "specific". If the lists are
        /// already active, it only hides the overlay.
        /// </summary>
        private void CodeType_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (gdModifyDataCodeSelectList.IsEnabled && optMDCodeSelectSpecific.IsChecked == true)
            {
                tempRect.Visibility = Visibility.Collapsed;
            }
            else
            {
                optMDCodeSelectSpecific.IsChecked = true;
            }
        }
    }
}
