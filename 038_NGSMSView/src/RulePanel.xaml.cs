/*
 * Represents one device group (rule) as a WPF panel whose tab buttons pick which editor appears in
 * the master view's parameter edit holder: scanner model, cable connection, parameters, firmware,
 * or a no-plugin error view. ShowUI moves the pointer arrow, raises CategoryClick, swaps the
 * holder's content and records current_position, which BackNext reads to step forward or back. The
 * invalid-device warning follows the rule's state only after the panel has been opened and then
 * collapsed, or at once when loaded from a saved package. RuleCategoryArgs carries a tab index and
 * the sending panel, and ScannerFamilyBINDER fills a bindable list from the application manager's
 * offline scanner list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DorriLia;

using System.Collections.ObjectModel;
using System.Linq;
using MeltaLor;
using System.IO;
using static MeltaLor.GlobalEnumerations;
using ZalvoFen;

namespace NGSMSView
{
    public partial class RulePanel : UserControl
    {
        /// <summary>
        /// Signature for CategoryClick, which RuleClickAction and ShowUI raise with the chosen tab
        /// index and this panel as the event object.
        /// </summary>
        public delegate void ClickCategoryHandler(object sender, RuleCategoryArgs rparam);
        public event ClickCategoryHandler CategoryClick;
        /// <summary>
        /// Stored through RuleIndex; the header text is built from rule_number, not from this
        /// value.
        /// </summary>
        private int panel_index;
        private int rule_number;
        /// <summary>
        /// The rule being edited; the constructor hooks its PluginNameChanged and RuleStateChanged
        /// events to refresh the tooltip and the warning image.
        /// </summary>
        private SMSRule rule_data;
        /// <summary>
        /// The scanner model, cable connection and no-plugin views are built once in the
        /// constructor and re-added to the holder on every visit; parameters_ui and firmaware_ui
        /// are created lazily in ShowUI.
        /// </summary>
        private DeviceModelSelectView scanner_model_ui;
        private RuleConnection cable_connection_ui;
        public RuleConfigFile parameters_ui;
        public SMSLoadFirmware firmaware_ui;
        private SMSNoPluginError sms_no_plugin_error_ui;
        public SMSMasterView sms_master_view;
        /// <summary>
        /// Stays SMS_PANEL until ShowUI shows an editor; BackNext and PopInvlidConfigFileMessage
        /// both branch on it.
        /// </summary>
        private Positions current_position;
        public SMSSummayDeviceListItem summary_list_item;
        /// <summary>
        /// IsOnceVisited is set by expanding the panel or updating the warning; IsOnceLeaved is set
        /// when a visited panel collapses, and from then on state changes update the warning
        /// immediately.
        /// </summary>
        private bool IsOnceVisited, IsOnceLeaved;

        public Positions CurrentPosition
        {
            get
            {
                return current_position;
            }
            set
            {
                current_position = value;
            }
        }

        public enum Positions
        {
            SCANNER_MODEL,
            CABLE_CONNECTION,
            PARAMETERS,
            FIRMWARE, NEXT_DEVICE, SMS_PANEL,
        }

        /// <summary>
        /// Also the base of the other constructors; ResetPointerVisibility starts with every arrow
        /// hidden, every label normal, every tab button enabled and the close button collapsed.
        /// </summary>
        public RulePanel()
        {
            this.InitializeComponent();
            ResetPointerVisibility();
        }

        public RulePanel(SMSMasterView sms_master_view, SMSRule sms_rule_data, SMSPanel sms_panel)
            : this()
        {
            this.sms_master_view = sms_master_view;
            rule_data = sms_rule_data;
            // The scanner model view receives the package, the master view and this panel, so it
            // can reach back into this panel.
            scanner_model_ui = new DeviceModelSelectView(rule_data, this.sms_master_view.Sms_Package, sms_master_view, this);
            cable_connection_ui = new RuleConnection(rule_data);
            current_position = Positions.SMS_PANEL;
            summary_list_item = new SMSSummayDeviceListItem(this);
            sms_no_plugin_error_ui = new SMSNoPluginError();

            rule_data.PluginNameChanged += sms_rule_data_PluginNameChanged;
            rule_data.RuleStateChanged += sms_rule_data_RuleStateChanged;
            // Handlers on the shared SMSPanel keep the close button's enabled state in step with
            // the number of rules in the package.
            sms_panel.MainLinkClick += new SMSPanel.ClickMainLinkHandler(GetSMSPanel_MainLinkClick);
            sms_panel.RuleItemClick += new SMSPanel.RuleItemClickHandler(GetSMSPanel_RuleItemClick);
            IsOnceVisited = false; IsOnceLeaved = false;
            btnRule.ToolTip = rule_data.PluginName;
        }
       
        /// <summary>
        /// The close button is enabled only while the package holds more than one rule, so the last
        /// remaining group cannot be closed here; with one rule it is disabled.
        /// </summary>
        void GetSMSPanel_RuleItemClick(object sender, RuleDataArgs rdata)
        {
            if (sms_master_view.GetSMSPanel.Sms_Package.Rules.Count > 1)
            {
                btnCloseDeviceGroup.IsEnabled = true;
            }
            else
            {
                btnCloseDeviceGroup.IsEnabled = false;
            }
        }

        /// <summary>
        /// For link ID 1 the button is enabled when there are two or more rules, but with one rule
        /// the early return leaves its previous state; any other link ID disables it.
        /// </summary>
        void GetSMSPanel_MainLinkClick(object sender, RuleCategoryArgs rparam)
        {
            if (rparam.LinkID() == 1)
            {
                if (sms_master_view.GetSMSPanel.Sms_Package.Rules.Count > 1)
                {
                    btnCloseDeviceGroup.IsEnabled = true;
                }
                return;
            }
            btnCloseDeviceGroup.IsEnabled = false;
        }
        public RulePanel(SMSMasterView sms_master_view, SMSRule sms_rule_data, SMSPanel sms_panel, bool is_saved)
            : this(sms_master_view, sms_rule_data, sms_panel)
        {
            // this is used to update the color code if the
            // user is loading from a saved package
            IsOnceVisited = true;
            // Setting both flags makes later rule and plugin changes refresh the warning
            // immediately, and UpdatePluginState computes it now.
            IsOnceLeaved = true;
            UpdatePluginState();
        }

        private void sms_rule_data_RuleStateChanged(object sender, EventArgs e)
        {
            // State changes are ignored until the panel has been collapsed once after a visit, so
            // a newly added group is not flagged before it is edited.
            if (IsOnceLeaved) UpdatePluginState();
        }

        private void UpdatePluginState()
        {
            // The warning is hidden only for a complete rule; SMSRule.RuleState reports every
            // other rule as INCOMPLETE.
            if (rule_data.RuleState == GlobalEnumerations.SMSRuleStates.COMPLETE)
            {
                imgInvalidDeviceWarning.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                imgInvalidDeviceWarning.Visibility = System.Windows.Visibility.Visible;
            }
            // Marking the panel visited means the next collapse through SetViewMode will set
            // IsOnceLeaved.
            IsOnceVisited = true;
        }

        void sms_rule_data_PluginNameChanged(object sender, EventArgs e)
        {
            btnRule.ToolTip = rule_data.PluginName;
            if (IsOnceLeaved)
            {
                UpdatePluginState();
            }
        }

        #region Public Properties

        public SMSRule RuleData
        {
            get { return rule_data; }
            // Replacing the rule here does not move the event handlers attached to the rule passed
            // to the constructor.
            set { rule_data = value; }
        }

        public int RuleNumber
        {
            get { return rule_number; }
            // Refreshes both the header title and the warning tooltip, which embed this number.
            set { rule_number = value; UpdateRuleHeader(); }
        }

        /// <summary>
        /// index 0 is rule one
        /// </summary>
        public int RuleIndex
        {
            get { return panel_index; }
            set { panel_index = value; UpdateRuleHeader(); }
        }

        /// <summary>
        /// index: 0 = rule arrow, 1= rule name, ...
        /// </summary>
        public int PointerArrow
        {
            get
            {
                // Scans the six arrows in order and returns the first visible index (0 to 5), or
                // -1 when none is visible; the setter shows at most one arrow, and ShowUI switches
                // on this value using PanelTab, so these indexes must match the PanelTab values.
                for (int i = 0; i < 6; i++)
                {
                    if (
                   ((i == 0) && (arTitle.Visibility == Visibility.Visible))
                    || ((i == 1) && (arRName.Visibility == Visibility.Visible))
                    || ((i == 2) && (arRScannerModel.Visibility == Visibility.Visible))
                    || ((i == 3) && (arCableConnection.Visibility == Visibility.Visible))
                    || ((i == 4) && (arParameters.Visibility == Visibility.Visible))
                    || ((i == 5) && (arFirmware.Visibility == Visibility.Visible))
                    ) return i;
                }
                return -1;
            }
            set
            {
                // Resetting first keeps a single arrow visible; a value matching no case leaves
                // all arrows hidden, so the getter then returns -1.
                ResetPointerVisibility();
                switch (value)
                {
                    case (int)PanelTab.RULE_TAB:
                        arTitle.Visibility = Visibility.Visible;
                        // Only the rule tab shows the close button here; every other tab leaves it
                        // collapsed after the reset.
                        btnCloseDeviceGroup.Visibility = Visibility.Visible; ;
                        break;
                    case (int)PanelTab.DEVICE_GROUP_NAME_TAB:
                        arRName.Visibility = Visibility.Visible;
                        // The active tab's button is disabled so it cannot be clicked again, and
                        // its label is bolded; the reset re-enables it when another tab is chosen.
                        btnRuleName.IsEnabled = false;
                        lblRuleName.FontWeight = FontWeights.Bold;
                        break;
                    case (int)PanelTab.SCANNER_MODEL_TAB:
                        arRScannerModel.Visibility = Visibility.Visible;
                        btnScannerModel.IsEnabled = false;
                        lblScannerModel.FontWeight = FontWeights.Bold;
                        break;
                    case (int)PanelTab.CABLE_CONNECTION_TAB:
                        arCableConnection.Visibility = System.Windows.Visibility.Visible;
                        btnCableConnection.IsEnabled = false;
                        lblCableConnection.FontWeight = FontWeights.Bold;
                        break;
                    case (int)PanelTab.PARAMETERS_TAB:
                        
                        arParameters.Visibility = Visibility.Visible;
                        btnParameters.IsEnabled = false;
                        lblParameters.FontWeight = FontWeights.Bold;
                        break;
                    case (int)PanelTab.FIRMWARE_TAB:
                        arFirmware.Visibility = Visibility.Visible;
                        btnFirmware.IsEnabled = false;
                        lblFirmware.FontWeight = FontWeights.Bold;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Collapsing a visited panel refreshes the warning and marks it left; collapsing a
        /// never-visited panel refreshes the warning only when the package has two or more rules,
        /// so a new second group collapsed unopened still shows its state.
        /// </summary>
        public void SetViewMode(bool is_expanded)
        {
            // if is_expanded make it visible
            if (is_expanded)
            {
                IsOnceVisited = true;
            }
            else if (IsOnceVisited)
            {
                UpdatePluginState();
                IsOnceLeaved = true;
            }
            else if (sms_master_view.Sms_Package.Rules.Count > 1)
            {
                UpdatePluginState();
            }
            this.pnlSubContent.Visibility = is_expanded ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        private void UpdateRuleHeader()
        {
            // For rule_number 2 the title is a space, the resource text, a space and "2"; the
            // tooltip adds the incomplete-details message.
            lblRuleTitle.Text = " " + NGSMSView.Properties.NGSMSViewRes.DeviceGroup + " " + Convert.ToString(this.rule_number);
            imgInvalidDeviceWarning.ToolTip = NGSMSView.Properties.NGSMSViewRes.DeviceGroup + " " + Convert.ToString(this.rule_number) + " " + NGSMSView.Properties.NGSMSViewRes.DetailsAreIncomplete_Message;
        }

        /// <summary>
        /// Walks up exactly StackPanel, StackPanel, Grid, SMSPanel; if the layout nesting changes,
        /// any check fails and the click does nothing, and exceptions are swallowed too.
        /// </summary>
        private void btnRule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.Parent is StackPanel)
                {
                    if ((this.Parent as StackPanel).Parent is StackPanel)
                    {
                        if (((this.Parent as StackPanel).Parent as StackPanel).Parent is Grid)
                        {
                            if ((((this.Parent as StackPanel).Parent as StackPanel).Parent as Grid).Parent is SMSPanel)
                            {
                                SMSPanel sms_panel = ((((this.Parent as StackPanel).Parent as StackPanel).Parent as Grid).Parent as SMSPanel);
                                // The currently selected panel, not this one, is asked about its
                                // config file, since leaving its parameters editor is what must be
                                // checked; with no selected panel the click is ignored.
                                if (sms_panel.SelectedRulePanel != null && sms_panel.SelectedRulePanel.PopInvlidConfigFileMessage() == true)
                                {
                                    RuleClickAction();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Expands the panel and raises CategoryClick for the rule tab, then ShowUI moves the arrow
        /// to the scanner model tab and shows its editor.
        /// </summary>
        public void RuleClickAction()
        {
            this.SetViewMode(true);
            this.PointerArrow = (int)PanelTab.RULE_TAB;
            if (CategoryClick != null)
            {
                CategoryClick(new Object(), new RuleCategoryArgs((int)PanelTab.RULE_TAB, this));
            }
            ShowUI((int)PanelTab.SCANNER_MODEL_TAB);
        }


        public bool PopInvlidConfigFileMessage()
        {
            // Shows the dialog and returns false only when the parameters editor is the current
            // view, its load-parameters box is checked and the configured file does not exist;
            // otherwise navigation may continue.
            if(parameters_ui != null && this.current_position == Positions.PARAMETERS)
            {
                if (parameters_ui.chkLoadParam.IsChecked.Value == true && File.Exists(rule_data.ConfigFileSource) == false)
                {
                      // error code 158
                      MessageDialog varMessageDialog = new MessageDialog();
                      varMessageDialog.SetMessageDialogType(MessageDialogType.SmsFilesMissing, null);
                      // Owned by the main window so the modal dialog stays over it while it
                      // blocks.
                      varMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                      varMessageDialog.ShowDialog();
                      return false;
                }
            }
            return true;
        }
        private void btnRuleName_Click(object sender, RoutedEventArgs e)
        {
            // Tab buttons carry their PanelTab index in Tag; Convert.ToInt32 turns a tag such as
            // "3" into 3.
            Button source = sender as Button;
            if (source != null)
            {
                int index = Convert.ToInt32(source.Tag);
                ShowUI(index);
            }
        }
        public void ShowUI(int tabIndex)
        {
            // If the config file check fails, nothing changes: arrow, holder and current_position
            // keep their previous values.
            if (!PopInvlidConfigFileMessage())
                return;
            this.PointerArrow = tabIndex;
            if (CategoryClick != null && CategoryClick !=null)
            {
                CategoryClick(new Object(), new RuleCategoryArgs(tabIndex, this));
            }
            // Clearing first keeps one editor in the holder; the reused views must also be
            // detached here, since a WPF element can have only one visual parent.
            sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Clear();
            if (this.pnlSubContent.Visibility == Visibility.Visible && (sms_master_view.Sms_Package.Rules.Count > 1))
            {
                // The close button reappears here because setting PointerArrow collapsed it for
                // every tab except the rule tab.
                this.btnCloseDeviceGroup.Visibility = Visibility.Visible;
            }
            // Reads the getter back, so a tabIndex with no matching arrow gives -1, no case runs,
            // and the holder stays empty.
            switch (this.PointerArrow)
            {
                case (int)PanelTab.SCANNER_MODEL_TAB:
                    sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(this.scanner_model_ui);
                    current_position = Positions.SCANNER_MODEL;
                    break;

                case (int)PanelTab.CABLE_CONNECTION_TAB:
                    // The binding is refreshed before choosing the view, so the connection editor
                    // reflects the current rule data when shown.
                    cable_connection_ui.RefreshBinding();
                    // Without a plugin, the cable, parameters and firmware tabs all show the
                    // shared no-plugin error view in place of their editor.
                    if (rule_data.Plugin == null)
                    {
                        sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(this.sms_no_plugin_error_ui);
                    }
                    else
                    {
                        sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(this.cable_connection_ui);
                    }
                    current_position = Positions.CABLE_CONNECTION;
                    break;

                case (int)PanelTab.PARAMETERS_TAB:
                    if (rule_data.Plugin == null)
                    {
                        sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(this.sms_no_plugin_error_ui);
                    }
                    else
                    {
                        // Created once and kept, so the load-parameters checkbox that
                        // PopInvlidConfigFileMessage reads persists across visits.
                        if(parameters_ui == null)
                        {
                            parameters_ui = new RuleConfigFile(rule_data);
                        }
                        sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(this.parameters_ui);
                    }
                    current_position = Positions.PARAMETERS;
                    break;

                case (int)PanelTab.FIRMWARE_TAB:
                    current_position = Positions.FIRMWARE;
                    if (rule_data.Plugin == null)
                    {
                        sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(sms_no_plugin_error_ui);
                    }
                    else
                    {
                        if (firmaware_ui == null)
                        {
                            // Built on the first visit with the plugin selected in the scanner
                            // model view at that time; later visits reuse the same instance.
                            firmaware_ui = new SMSLoadFirmware(rule_data, scanner_model_ui.SelectedScannerPlugin);
                        }
                        sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(firmaware_ui);
                    }
                    break;
            }
        }

        private void ResetPointerVisibility()
        {
            arCableConnection.Visibility = Visibility.Collapsed;
            arFirmware.Visibility = Visibility.Collapsed;
            arRName.Visibility = Visibility.Collapsed;
            arRScannerModel.Visibility = Visibility.Collapsed;
            arTitle.Visibility = Visibility.Collapsed;
            arParameters.Visibility = Visibility.Collapsed;
            lblCableConnection.FontWeight = FontWeights.Normal;
            lblFirmware.FontWeight = FontWeights.Normal;
            lblRuleName.FontWeight = FontWeights.Normal;
            lblScannerModel.FontWeight = FontWeights.Normal;
            lblParameters.FontWeight = FontWeights.Normal;
            btnCableConnection.IsEnabled = true;
            btnFirmware.IsEnabled = true;
            btnRuleName.IsEnabled = true;
            btnScannerModel.IsEnabled = true;
            btnParameters.IsEnabled = true;
            btnRule.IsEnabled = true;
            btnCloseDeviceGroup.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// true steps forward and false steps back; Next from FIRMWARE reshows FIRMWARE, Back from
        /// SCANNER_MODEL does nothing, and SMS_PANEL goes to the scanner model either way.
        /// </summary>
        public Positions BackNext(bool backNext)
        {
            SetViewMode(true);
            if (backNext == true)
            {
                switch (this.CurrentPosition)
                {
                    case RulePanel.Positions.SCANNER_MODEL:
                        ShowUI((int)PanelTab.CABLE_CONNECTION_TAB);
                        break;
                    case RulePanel.Positions.CABLE_CONNECTION:
                        ShowUI((int)PanelTab.PARAMETERS_TAB);
                        break;
                    case RulePanel.Positions.PARAMETERS:
                        ShowUI((int)PanelTab.FIRMWARE_TAB);
                        break;
                    case RulePanel.Positions.FIRMWARE:
                        ShowUI((int)PanelTab.FIRMWARE_TAB);
                        break;
                    case RulePanel.Positions.SMS_PANEL:
                        ShowUI((int)PanelTab.SCANNER_MODEL_TAB);
                        break;
                    default:
                        ShowUI((int)PanelTab.SCANNER_MODEL_TAB);
                        break;
                }
            }
            else
            {
                switch (this.CurrentPosition)
                {
                    case RulePanel.Positions.CABLE_CONNECTION:
                        ShowUI((int)PanelTab.SCANNER_MODEL_TAB);
                        break;
                    case RulePanel.Positions.PARAMETERS:
                        ShowUI((int)PanelTab.CABLE_CONNECTION_TAB);
                        break;
                    case RulePanel.Positions.FIRMWARE:
                        ShowUI((int)PanelTab.PARAMETERS_TAB);
                        break;
                    case RulePanel.Positions.SMS_PANEL:
                        ShowUI((int)PanelTab.SCANNER_MODEL_TAB);
                        break;
                    case RulePanel.Positions.SCANNER_MODEL:
                        break;
                    default:
                        ShowUI((int)PanelTab.SCANNER_MODEL_TAB);
                        break;
                }
            }
            // If ShowUI's config check failed, the position is unchanged; for example, Next from
            // PARAMETERS with the box checked and the file missing shows the dialog and returns
            // PARAMETERS.
            return current_position;
        }

        private void btnCloseDeviceGroup_Click(object sender, RoutedEventArgs e)
        {
            // Removing the group is left to the master view, which receives this panel.
            sms_master_view.DropRule_Click(this);
        }

        private void btnAddDeviceGroup_Click(object sender, RoutedEventArgs e)
        {
            sms_master_view.AddRule_Click();
        }
    }

    /// <summary>
    /// Holds a tab or link index and the sending object; this panel raises it with a PanelTab value
    /// and itself.
    /// </summary>
    public class RuleCategoryArgs : EventArgs
    {
        private int _rule_link;
        private Object rule_obj;
        public RuleCategoryArgs(int rule_link, Object rule_obj1)
        {
            this._rule_link = rule_link;
            rule_obj = rule_obj1;
        }
        public int LinkID()
        {
            return this._rule_link;
        }

        public Object RuleObject()
        {
            return rule_obj;
        }
    }

    /// <summary>
    /// A bindable collection of scanner families, filled once when it is constructed.
    /// </summary>
    public class ScannerFamilyBINDER : ObservableCollection<MeltaLor.ScannerFamily>
    {
        public ScannerFamilyBINDER()
        {
            LoadScannerFamilies();
        }
        public ScannerFamilyBINDER(byte ListType)
        {
            LoadScannerFamilies();
        }

        private void LoadScannerFamilies()
        {
            // Items are added in the order the manager's dictionary enumerates its values.
            foreach (var family in ApplicationManager.GetManager().GetOfflineSMSScannerList().Values)
            {
                base.Add(family);
            }
        }
    }

}
