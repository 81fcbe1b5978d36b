/*
 * Drives the header of the MDF configuration card. SetScanner binds the header, its menu bar and
 * the rule-set combo box to the scanner's MDFParameterCat. The selected rule set is cached in
 * SelectedRuleSet and announced through the bubbling RuleSetChanged event. The buttons create,
 * reorder, delete and rename rule sets; edits to decode time, discard-barcodes or new rule sets
 * raise the shared ModifyDataRoutedEvent so other screens see the change. SetScanner must run
 * before any handler that reads DOMScannerObj, and the Show*Menu methods only switch which
 * sections are visible.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorriLia;
using NGCompositeControls;
using ZalvoFen;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using NGConfigTabContent.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Implements the MDF Card's header content
    /// </summary>
    public partial class ConfigMDFCardHeaderContent : UserControl
    {
        #region V A R I A B L E S

        /// <summary>
        /// Stores a reference to the data object which stores the
        /// scanner model type
        /// </summary>
        private Scanner DOMScannerObj;

        /// <summary>
        /// Cached current rule set. SelectedIndexChanged, UpdateRules and the delete handler write
        /// it; btnMDFAdv_Click and the delete handler read it. It stays null until one of those
        /// assigns it, and btnMDFAdv_Click dereferences it without a check.
        /// </summary>
        private MDFRuleSet _selectedRuleSet;
        #endregion

        #region R O U T E D   E V E N T S

        /// <summary>
        /// Raised with this control as source after the cached selection is refreshed or a rule set
        /// is deleted, so listeners can read SelectedRuleSet.
        /// </summary>
        public static readonly RoutedEvent RuleSetChangedEvent =
            EventManager.RegisterRoutedEvent("RuleSetChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigMDFCardHeaderContent));

        /// <summary>
        /// Dynamically sets the routed event
        /// </summary>
        public event RoutedEventHandler RuleSetChanged
        {
            // Stores handlers on the element's routed-event table instead of a delegate field, so
            // they also receive the bubbling event.
            add { this.AddHandler(RuleSetChangedEvent, value); }
            remove { this.RemoveHandler(RuleSetChangedEvent, value); }
        }

        #endregion

        #region D E L E G A T E S

        /// <summary>
        /// btnMDFGroups_Click invokes this event without a null check, so a handler must be
        /// subscribed before the groups button can be pressed.
        /// </summary>
        public delegate void getMDFStartDialog();
        public event getMDFStartDialog ShowDialog;

        #endregion

        #region C O N S T R U C T O R

        /// <summary>
        /// Only builds the XAML tree; nothing is bound until SetScanner supplies a scanner.
        /// </summary>
        public ConfigMDFCardHeaderContent()
        {
            InitializeComponent();
        }

        #endregion

        #region P R O C E D U R E S

        /// <summary>
        /// Shows the Intro Menu
        /// </summary>
        public void ShowIntroMenu()
        {
            // The intro view hides the menu bar's MDF controls as well as the decode-time,
            // discard-barcodes and group sections.
            ucMDFMenuBar.HideMDFControls();
            dkInterDecodeTime.Visibility = Visibility.Collapsed;
            dkDiscardBarcodes.Visibility = Visibility.Collapsed;
            dpMDFGroup.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Shows the Clone Menu
        /// </summary>
        public void ShowCloneMenu()
        {
            // Hides the same three sections as the intro menu but leaves the menu bar's MDF
            // controls untouched.
            dkInterDecodeTime.Visibility = Visibility.Collapsed;
            dkDiscardBarcodes.Visibility = Visibility.Collapsed;            
            dpMDFGroup.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the MDF Menu
        /// </summary>
        public void ShowMDFMenu()
        {
            // Reverses ShowIntroMenu by showing the menu-bar controls and all three sections.
            ucMDFMenuBar.ShowMDFControls();
            dkInterDecodeTime.Visibility = Visibility.Visible;
            dkDiscardBarcodes.Visibility = Visibility.Visible;
            dpMDFGroup.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets the scanner whose MDF parameters are displayed
        /// </summary>
        /// <param name="globalScanner">The scanner data object</param>
        public void SetScanner(ref Scanner globalScanner)
        {
            // The ref parameter is only read; the scanner reference is cached for every later
            // handler.
            DOMScannerObj = globalScanner;
            LayoutRoot.DataContext = DOMScannerObj.MDFParameterCat;
            ucMDFMenuBar.DataContext = DOMScannerObj.MDFParameterCat;
            // The combo lists the rule sets in the order RuleSets.Values yields them. The button
            // handlers find a rule set's neighbours through its Index, not through its position in
            // the combo.
            cbRuleSets.ItemsSource = DOMScannerObj.MDFParameterCat.RuleSets.Values;
            cbRuleSets.DataContext = DOMScannerObj.MDFParameterCat;
            // Picks the first rule set as the initial selection before the rule-set visibility is
            // refreshed.
            cbRuleSets.SelectedIndex = 0;
            DOMScannerObj.MDFParameterCat.UpdateRuleSetVisibility();
        }
        public void UpdateRules()
        {
            // Any exception, including one thrown by a RuleSetChanged handler, is caught and
            // dropped here, so callers never see a failure.
            try 
            {
            // With nothing selected, the previous SelectedRuleSet is kept, but RuleSetChanged is
            // still raised below.
            if (cbRuleSets.SelectedIndex != -1)
            {
                MDFRuleSet rs = cbRuleSets.SelectedItem as MDFRuleSet;
                if (rs!=null)
                {
                    SelectedRuleSet = rs;
                }
            }
            RoutedEventArgs args = new RoutedEventArgs(RuleSetChangedEvent, this);
            this.RaiseEvent(args);
            }
            catch(Exception E) 
            { }
        }
        public void OpenDropDown()
        {
            // Opening the drop-down before the control is loaded is skipped, so calls made during
            // construction do nothing.
            if (this.IsLoaded)
            {
                cbRuleSets.IsDropDownOpen = true;
            }
        }

        public MDFRuleSet SelectedRuleSet
        {
            get { return _selectedRuleSet; }
            set{ _selectedRuleSet = value;}
        }
        #endregion 

        #region E V E N T  H A N D L E R S

        private void cbRuleSets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shares the selection logic with the reorder handlers so every path raises
            // RuleSetChanged the same way.
            SelectedIndexChanged();
        }

        private void btnDecodeTime_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog md = new MessageDialog();
            // The help text and heading come from the bound scanner's GlobalData. Setting Owner to
            // the main window keeps the modal dialog tied to it.
            md.SetMessageDialogType(MessageDialogType.GENERIC_OK_DIALOG,
                DOMScannerObj.MDFParameterCat.GlobalData.DecodeTimeHelpText, DOMScannerObj.MDFParameterCat.GlobalData.DecodeTimeDialogHeading);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();
        }

        private void btnMDFDiscardBarcodes_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(MessageDialogType.GENERIC_OK_DIALOG,
                DOMScannerObj.MDFParameterCat.GlobalData.DiscardBarCodesHelpText, DOMScannerObj.MDFParameterCat.GlobalData.DiscardBarCodesDialogHeading);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();
        }

        private void btnCreateNewRuleSet_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the rule set shown in its row; the rule set after it
            // gets enabled. Example: with 5 rule sets, a click on Index 2 enables and shows Index
            // 3. A click on Index 4 fails the check below and does nothing.
            if (DOMScannerObj!=null)
            {
                Button btn = sender as Button;
                MDFRuleSet rs = btn.DataContext as MDFRuleSet;
                if (rs!=null && rs.Index+1 < DOMScannerObj.MDFParameterCat.RuleSets.Count)
                {
                    DOMScannerObj.MDFParameterCat.EnableRuleSet(rs.Index + 1);
                    DOMScannerObj.MDFParameterCat.VisibleRuleSetIndex = rs.Index + 1;
                    RaiseDynamicRoutedEvent();

                }
            }
        }

        private void MDFInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageDialog md = new MessageDialog();
            // The memory dialog receives GlobalData whole rather than prepared text.
            md.SetMessageDialogType(MessageDialogType.MDF_RULE_MEMEORY_DIALOG,DOMScannerObj.MDFParameterCat.GlobalData);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();
        }

        private void btnMDFGroups_Click(object sender, RoutedEventArgs e)
        {
            // Delegates the groups dialog to whoever subscribed to ShowDialog.
            ShowDialog();
        }
        
        #endregion

        
        #region D E C O D E - T I M E - E V E N T - H A N D L E R S

        private void DecodeTime_ValueChanged(object sender, double Value)
        {
            // Copies the new value into the spinner before announcing the data change.
            spnInterDecodeTime.Value = Value;
            RaiseDynamicRoutedEvent();
        }
        #endregion

        #region M E T H O D S

        /// <summary>
        /// Raises a dynamic routed event to report data change to other
        /// screens
        /// </summary>
        private void RaiseDynamicRoutedEvent()
        {
            // Uses the shared ModifyDataRoutedEvent rather than RuleSetChanged, marking the
            // configuration as modified instead of changing the selection.
            NGDynamicRoutedEventArgs args = new NGDynamicRoutedEventArgs();
            args.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion

        #region DISCARD - B A R C O D E S - E V E N T - H A N D L E R S

        /// <summary>
        /// Both check states count as a data change, so each toggle raises the event.
        /// </summary>
        private void CbMDFDiscardBarCodes_OnChecked(object sender, RoutedEventArgs e)
        {
            RaiseDynamicRoutedEvent();
        }

        private void CbMDFDiscardBarCodes_OnUnchecked(object sender, RoutedEventArgs e)
        {
            RaiseDynamicRoutedEvent();
        }

        #endregion

        private void btnMDFAdv_Click(object sender, RoutedEventArgs e)
        {
            // The advanced dialog opens only when GlobalData allows advanced settings; otherwise a
            // not-enabled notice is shown.
            if (DOMScannerObj.MDFParameterCat.GlobalData.IsAdvSettings)
            {
                // Index + 1 passes a one-based group number to the dialog, for example Index 0
                // shows as group 1.
                MDFAdvSettingsData data = new MDFAdvSettingsData(DOMScannerObj.MDFParameterCat.GlobalData, SelectedRuleSet.Index + 1, SelectedRuleSet.CustomName, SelectedRuleSet.Prefix, SelectedRuleSet.Suffix);
                MessageDialog md = new MessageDialog();
                md.SetMessageDialogType(MessageDialogType.MDF_ADV_SETTINGS_DIALOG, data);
                md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                md.ShowDialog();

                // Nothing changes unless the dialog hands back an MDFAdvSettingsData.
                if (md.ReturnDataObject != null)
                {
                    MDFAdvSettingsData newData = md.ReturnDataObject as MDFAdvSettingsData;

                    if (newData != null)
                    {
                        // The old values are kept so the rule set can be rolled back if the new
                        // name, prefix or suffix do not fit in memory.
                        string OldName = this.SelectedRuleSet.CustomName;
                        string OldPrefix = this.SelectedRuleSet.Prefix;
                        string OldSuffix = this.SelectedRuleSet.Suffix;

                        this.SelectedRuleSet.CustomName = newData.MDFGroupName;
                        this.SelectedRuleSet.Prefix = newData.MDFGroupPrefix;
                        this.SelectedRuleSet.Suffix = newData.MDFGroupSuffix;
                        // The new values are applied first because RefreshMemory measures the rule
                        // set as it currently stands.
                        if (this.SelectedRuleSet.RefreshMemory() == MDFReturnCodes.NOT_ENOUGH_MEMORY)
                        {
                            this.SelectedRuleSet.CustomName = OldName;
                            this.SelectedRuleSet.Prefix = OldPrefix;
                            this.SelectedRuleSet.Suffix = OldSuffix;

                            ShowExceedMemoryDialog();
                        }
                        else
                        {
                            this.SelectedRuleSet.CustomName = newData.MDFGroupName;
                            this.SelectedRuleSet.Prefix = newData.MDFGroupPrefix;
                            this.SelectedRuleSet.Suffix = newData.MDFGroupSuffix;
                        }
                    }
                }
            }
            else
            {
                MessageDialog md = new MessageDialog();
                md.SetMessageDialogType(MessageDialogType.MDF_ADV_NOT_ENABLED_DIALOG, null);
                md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                md.ShowDialog();
            }
        }

        /// <summary>
        /// Moving up swaps the contents (rules, name, prefix, suffix) with the previous slot rather
        /// than the objects, so each slot keeps its Index. Example: a click on Index 2 exchanges
        /// contents with RuleSets[1]; Index 0 has no previous slot and is ignored.
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                MDFRuleSet rs = btn.DataContext as MDFRuleSet;
                if (rs!=null)
                {
                    if (rs.Index>0)
                    {
                        MDFRuleSet prev = this.DOMScannerObj.MDFParameterCat.RuleSets[rs.Index-1];
                        if (prev!=null)
                        {
                            var rules = prev.Rules;
                            prev.Rules = rs.Rules;
                            rs.Rules = rules;
                            string customname = prev.CustomName;
                            prev.CustomName = rs.CustomName;
                            rs.CustomName = customname;
                            string prefix = prev.Prefix;
                            prev.Prefix = rs.Prefix;
                            rs.Prefix = prefix;
                            string suffix = prev.Suffix;
                            prev.Suffix = rs.Suffix;
                            rs.Suffix = suffix;
                            // Announces the change so listeners re-read the swapped contents.
                            SelectedIndexChanged();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of btnUp_Click. The last slot, Index Count - 1, has no next slot and is ignored.
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                MDFRuleSet rs = btn.DataContext as MDFRuleSet;
                if (rs!=null)
                {
                    if (rs.Index < this.DOMScannerObj.MDFParameterCat.RuleSets.Count-1)
                    {
                        MDFRuleSet next = this.DOMScannerObj.MDFParameterCat.RuleSets[rs.Index + 1];
                        if (next!=null)
                        {
                            var rules = next.Rules;
                            next.Rules = rs.Rules;
                            rs.Rules = rules;
                            string customname = next.CustomName;
                            next.CustomName = rs.CustomName;
                            rs.CustomName = customname;
                            string prefix = next.Prefix;
                            next.Prefix = rs.Prefix;
                            rs.Prefix = prefix;
                            string suffix = next.Suffix;
                            next.Suffix = rs.Suffix;
                            rs.Suffix = suffix;
                            SelectedIndexChanged();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Deleting empties the slot instead of removing it. The rule set's rules are cleared, its
        /// name reset to the AddName resource and its prefix and suffix emptied, then
        /// ReorderRuleSets runs.
        /// </summary>
        private void btnDelete_Click ( object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                MDFRuleSet rs = btn.DataContext as MDFRuleSet;
                if (rs!=null)
                {
                    MessageDialog md = new MessageDialog();
                    // The confirmation shows the one-based group number; only a Yes answer
                    // proceeds.
                    md.SetMessageDialogType(MessageDialogType.MDF_DOUBLE_PRESS_TO_CONFIRM_DELETE, (rs.Index + 1));
                    md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    md.ShowDialog();

                    if (md.ActionType == MessageActionType.Yes)
                    {
                        rs.Rules.Clear();
                        rs.CustomName = NGConfigTabContentRes.AddName;
                        rs.Prefix = String.Empty;
                        rs.Suffix = String.Empty;
                        DOMScannerObj.MDFParameterCat.ReorderRuleSets();

                        // After reordering, the selection falls back to the first rule set, both
                        // in the cache and in the combo below.
                        SelectedRuleSet = DOMScannerObj.MDFParameterCat.RuleSets[0];
                        
                        RoutedEventArgs args = new RoutedEventArgs(RuleSetChangedEvent, this);
                        this.RaiseEvent(args);

                        if (cbRuleSets.Items.Count > 0)
                        {
                            cbRuleSets.SelectedItem = cbRuleSets.Items[0];
                        }
                        // Recalculate the memory
                        if (SelectedRuleSet.RefreshMemory() == MDFReturnCodes.NOT_ENOUGH_MEMORY)
                        {
                            ShowExceedMemoryDialog();
                        }
                    }
                }
            }
        }

        private void ShowExceedMemoryDialog()
        {
            MessageDialog md = new MessageDialog();
            // The dialog receives the category's Memory value as text.
            md.SetMessageDialogType(MessageDialogType.MDF_EXCEED_MEMORY_DIALOG, DOMScannerObj.MDFParameterCat.Memory.ToString() );
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();

        }
        /// <summary>
        /// Shared by the combo selection and the reorder buttons. A null or non-MDFRuleSet
        /// selection keeps the previous cached value.
        /// </summary>
        private void SelectedIndexChanged()
        {
            try
            {

                ComboBox cb = cbRuleSets;
                if (cb != null)
                {
                    MDFRuleSet rs = cb.SelectedItem as MDFRuleSet;
                    if (rs != null)
                    {
                        SelectedRuleSet = rs;
                    }
                }
                // RuleSetChanged is raised even when the cache was not updated. Exceptions from
                // its handlers are swallowed by the catch below.
                RoutedEventArgs args = new RoutedEventArgs(RuleSetChangedEvent, this);
                this.RaiseEvent(args);
            }
            catch(Exception e)
            {}
        }
    }
}
