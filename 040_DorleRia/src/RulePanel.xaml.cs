/*
 * Drives one device group's panel in the staging view. The panel owns sub-pages for scanner model,
 * parameter file and firmware, and shows one at a time in the master view's edit holder. The
 * chosen link is marked with an arrow, a bold label and a disabled button. Navigation goes through
 * ShowUI, which first refuses to leave the parameters page while a checked load option points to a
 * missing file; it then raises CategoryClick and swaps the page, and BackNext steps between pages
 * by current_position. IsOnceVisited and IsOnceLeaved hold back rule-event updates of the
 * invalid-device warning until the group has been opened and then collapsed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorleRia.Properties;
using DorriLia;
using ZalvoFen;
using System.Resources;

namespace DorleRia
{
    /// <summary>
    /// Panel of one device group with links to its scanner model,
    /// parameters and firmware pages
    /// </summary>
    public partial class RulePanel : UserControl
    {
        public delegate void ClickCategoryHandler(object sender, RuleCategoryArgs rparam);

        /// <summary>
        /// ShowUI sets SCANNER_MODEL, PARAMETERS or FIRMWARE for tab indexes 2, 3 and 4, and the
        /// staging constructor starts at STAGING_PANEL.
        /// </summary>
        public enum Positions
        {
            SCANNER_MODEL,
            CABLE_CONNECTION,
            PARAMETERS,
            FIRMWARE,
            NEXT_DEVICE,
            STAGING_PANEL
        }

        private int panel_index;
        private int rule_number;
        private SMSRule rule_data;
        /// <summary>
        /// Built once in the constructor and reused on every visit; the two page fields below are
        /// created lazily instead.
        /// </summary>
        private DeviceModelSelectView scanner_model_ui;
        /// <summary>
        /// Null until the parameters page is first shown with a plugin present;
        /// PopInvlidConfigFileMessage reads its check box.
        /// </summary>
        public RuleConfigFile parameters_ui;
        /// <summary>
        /// Built on the first firmware visit with the plugin then selected in scanner_model_ui, and
        /// kept afterwards.
        /// </summary>
        public SFDLoadFirmware firmaware_ui;
        private SFDNoPluginError stag_no_plugin_error_ui;
        public SFDMasterView stag_master_view;
        private Positions current_position;
        public SummayDeviceListItem summary_list_item;
        /// <summary>
        /// IsOnceVisited is set by expanding the group or by UpdatePluginState; IsOnceLeaved is set
        /// when a visited group is collapsed, and until then rule events leave the warning image
        /// alone.
        /// </summary>
        private bool IsOnceVisited;
        private bool IsOnceLeaved;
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
        
        public event ClickCategoryHandler CategoryClick;

        /// <summary>
        /// Initializes rule panel
        /// </summary>
        public RulePanel()
        {
            
            InitializeComponent();
            // Starts with no arrow, every link button enabled and the close button hidden; it
            // needs the elements created by InitializeComponent.
            ResetPointerVisibility();
            
        }

        /// <summary>
        /// Wires the panel to the rule's name and state events and to the staging panel's link and
        /// rule-item clicks, and starts at STAGING_PANEL with both visit flags false.
        /// </summary>
        public RulePanel(SFDMasterView staging_master_view, SMSRule staging_rule_data, SFDPanel staging_panel)
            : this()
        {
            stag_master_view = staging_master_view;            
            rule_data = staging_rule_data;
            scanner_model_ui = new DeviceModelSelectView(rule_data,stag_master_view.Staging_Package, staging_master_view, this);
            current_position = Positions.STAGING_PANEL;

            summary_list_item = new SummayDeviceListItem(this);
            stag_no_plugin_error_ui = new SFDNoPluginError();
            
            staging_rule_data.PluginNameChanged += new EventHandler(staging_rule_data_PluginNameChanged);
            staging_rule_data.RuleStateChanged += new EventHandler(staging_rule_data_RuleStateChanged);

            staging_panel.MainLinkClick += new SFDPanel.ClickMainLinkHandler(GetSTAGINGPanel_MainLinkClick);

            staging_panel.RuleItemClick += new SFDPanel.RuleItemClickHandler(GetSTAGINGPanel_RuleItemClick);

            IsOnceVisited = false;
            IsOnceLeaved = false;

            btnRule.ToolTip = rule_data.PluginName;
        }
        

        /// <summary>
        /// For a saved group both flags start true, as if it had been opened and left, so the
        /// warning reflects the rule's state at once and later rule events refresh it.
        /// </summary>
        public RulePanel(SFDMasterView staging_master_view, SMSRule staging_rule_data, SFDPanel staging_panel, bool is_saved)
            : this(staging_master_view, staging_rule_data, staging_panel)
        {
                IsOnceVisited = true;
                IsOnceLeaved = true;

                UpdatePluginState();
        }





       

       
  
        #region Event handlers methods

        /// <summary>
        /// Enables the close button only when the package holds more than one rule, so a lone group
        /// has no active close button.
        /// </summary>
        private void GetSTAGINGPanel_RuleItemClick(object sender, RuleDataArgs rdata)
        {
            if (stag_master_view.GetStagingPanel.Staging_Package.Rules.Count > 1)
            {
                btnCloseDeviceGroup.IsEnabled = true;
            }
            else
            {
                btnCloseDeviceGroup.IsEnabled = false;
            }

        }


        /// <summary>
        /// Link 1 enables close only when there is more than one rule and otherwise leaves it as it
        /// was; any other link disables it.
        /// </summary>
        private void GetSTAGINGPanel_MainLinkClick(object sender, RuleCategoryArgs rparam)
        {
            if (rparam.LinkID() == 1)
            {
                if (stag_master_view.GetStagingPanel.Staging_Package.Rules.Count > 1)
                {
                    btnCloseDeviceGroup.IsEnabled = true;
                }
            }
            else
            {
                btnCloseDeviceGroup.IsEnabled = false;
            }
               

             
        }

        /// <summary>
        /// When the sender fires an event telling the rule has changed,
        /// the plugin state of the ui is updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void staging_rule_data_RuleStateChanged(object sender, EventArgs e)
        {
            // Ignored until the group has been collapsed once after being visited.
            if (IsOnceLeaved == true)
            {
                UpdatePluginState();
            }
        }

        /// <summary>
        /// Shows the warning image for every state other than Valid; setting IsOnceVisited here
        /// means a later collapse through SetViewMode will set IsOnceLeaved.
        /// </summary>
        private void UpdatePluginState()
        {
            if (rule_data.RuleStateSFD == GlobalEnumerations.SFDRuleStates.Valid)
            {
                imgInvalidDeviceWarning.Visibility = Visibility.Collapsed;

            }
            else
            {
                imgInvalidDeviceWarning.Visibility = Visibility.Visible;

            }
            
            IsOnceVisited = true;
        }

        /// <summary>
        /// the name has changed at the data level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void staging_rule_data_PluginNameChanged(object sender, EventArgs e)
        {
            btnRule.ToolTip = rule_data.PluginName;

            if (IsOnceLeaved == true)
            {
                UpdatePluginState();
            }

        }

        #endregion

        #region Properties ******************************************************

        /// <summary>
        /// Index of the link whose pointer arrow is shown
        /// </summary>
        public int PointerArrow
        {
            get
            {
                int ret = -1;
                // Checks title, name, scanner model, parameters and firmware in that order and
                // returns 0 to 4 for the first visible arrow, or -1 when none is visible; i = 5
                // matches no case.
                for (int i = 0; i < 6; i++)
                {
                    switch (i)
                    {
                        case 0: if ((Visibility)arTitle.Visibility == Visibility.Visible) { return i; }; break;
                        case 1: if ((Visibility)arRName.Visibility == Visibility.Visible) { return i; }; break;
                        case 2: if ((Visibility)arRScannerModel.Visibility == Visibility.Visible) { return i; }; break;
                        case 3: if ((Visibility)arParameters.Visibility == Visibility.Visible) { return i; }; break;
                        case 4: if ((Visibility)arFirmware.Visibility == Visibility.Visible) { return i; }; break;
                    }
                }
                return ret;

            }
            set
            {

                // Clearing all marks first keeps at most one link marked; a value outside 0 to 4,
                // such as the 5 sent by BackNext, leaves no arrow, and the getter then reads -1.
                ResetPointerVisibility();
                switch (value)
                {
                    case 0:
                        arTitle.Visibility = Visibility.Visible;
                        // Only the title position brings back the close button, which
                        // ResetPointerVisibility just hid.
                        btnCloseDeviceGroup.Visibility = Visibility.Visible;
                        break;

                    case 1: arRName.Visibility = Visibility.Visible;
                        btnRuleName.IsEnabled = false;
                        lblRuleName.FontWeight = FontWeights.Bold;
                        break;

                    case 2: arRScannerModel.Visibility = Visibility.Visible;
                        btnScannerModel.IsEnabled = false;
                        lblScannerModel.FontWeight = FontWeights.Bold;
                        break;

                    case 3: arParameters.Visibility = Visibility.Visible;
                        btnParameters.IsEnabled = false;
                        lblParameters.FontWeight = FontWeights.Bold;
                        break;

                    case 4: arFirmware.Visibility = Visibility.Visible;
                        btnFirmware.IsEnabled = false;
                        lblFirmware.FontWeight = FontWeights.Bold;
                        break;

                }

            }


        }

        public MeltaLor.SMSRule RuleData
        {
            get
            {
                return rule_data;
            }
            set
            {
                rule_data = value;
            }
        }

        public int RuleNumber
        {
            get
            {
                return rule_number;
            }
            set
            {
                rule_number = value;
                // Rewrites the header title and the warning tooltip from the new number.
                UpdateRuleHeader();
            }
        }

        public int RuleIndex
        {
            get
            {
                return panel_index;
            }
            set
            {
                panel_index = value;
                // Also refreshes the header, though the header text is built from rule_number
                // only.
                UpdateRuleHeader();
            }
        }

        #endregion

        #region Public methods ***********************************************

        /// <summary>
        /// Expanding marks the group visited. Collapsing a visited group refreshes the warning and
        /// sets IsOnceLeaved, after which rule events keep it current. Collapsing an unvisited
        /// group refreshes the warning only when the package has more than one rule, and that
        /// refresh also marks it visited.
        /// </summary>
        public void SetViewMode(bool is_expanded)
        {
            if (is_expanded == true)
            {
                IsOnceVisited = true;
            }
            else
            {
                if (IsOnceVisited == true)
                {
                    UpdatePluginState();
                    IsOnceLeaved = true;
                }
                else
                {
                    if (stag_master_view.Staging_Package.Rules.Count > 1)
                    {
                        UpdatePluginState();
                    }
                }
            }


            pnlSubContent.Visibility = is_expanded ? Visibility.Visible : Visibility.Collapsed;


        }


        

        #endregion


        #region Private methods *********************************************
        private void UpdateRuleHeader()
        {
            // With rule_number 2 the title is two spaces, the DeviceGroup1 text, a space and 2;
            // the tooltip joins the same text and 2 with no space, then the incomplete-details
            // message.
            lblRuleTitle.Text = "  " + DorleRiaRes.DeviceGroup1 + " " + rule_number.ToString();
            imgInvalidDeviceWarning.ToolTip = DorleRiaRes.DeviceGroup1 + rule_number.ToString()  + DorleRiaRes.DetailsAreIncomplete_Message;
        }

        #region Event Handlers
        /// <summary>
        /// Walks up StackPanel, StackPanel and Grid parents to the owning SFDPanel and asks that
        /// panel's selected group, not this one, whether its parameters page may be left. Only then
        /// does this group open. A missing link in the chain stops quietly, and any exception is
        /// caught and ignored.
        /// </summary>
        private void btnRule_Click(object sender, RoutedEventArgs e)
        {            
            try
            {
                StackPanel grid_panel = this.Parent as StackPanel;
                if (grid_panel != null)
                {
                    StackPanel panel__grid = grid_panel.Parent as StackPanel;
                    if (panel__grid != null)
                    {
                        Grid master_grid = panel__grid.Parent as Grid;
                        if (master_grid != null)
                        {
                            SFDPanel stag_panel = master_grid.Parent as SFDPanel;
                            if (stag_panel != null)
                            {
                                if (stag_panel.SelectedRulePanel != null)
                                {
                                    if (stag_panel.SelectedRulePanel.PopInvlidConfigFileMessage() == true)
                                    {

                                        RuleClickAction();

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        
        }

        /// <summary>
        /// Expands the group, marks the title link and raises CategoryClick with index 0, then
        /// shows the scanner model page; ShowUI(2) raises CategoryClick again with index 2.
        /// </summary>
        public void RuleClickAction()
        {
            SetViewMode(true);
            PointerArrow = 0;


            if (CategoryClick != null)
            {
                CategoryClick(new Object(), new RuleCategoryArgs(0, this));
            }
            ShowUI(2);
        
        
        }
        /// <summary>
        /// Returns false, after telling the user, only when this panel is on the parameters page
        /// with its load box checked and ConfigFileSource is not an existing file. File.Exists is
        /// false for null or empty paths, so a checked box with no chosen file also blocks. In
        /// every other case it returns true.
        /// </summary>
        public bool PopInvlidConfigFileMessage()
        {
            if (parameters_ui != null && current_position == Positions.PARAMETERS)
            {
                if (parameters_ui.chkLoadParam.IsChecked == true && System.IO.File.Exists(rule_data.ConfigFileSource) == false)
                {
                    MessageDialog info_dlg = new MessageDialog();
                    info_dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.INFOMsgConfigFileDoesNotExistOrIsChanged, null);
                    info_dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    info_dlg.ShowDialog();

                    return false;
                }
            }
            return true;
        }
        private void btnRuleName_Click(object sender, RoutedEventArgs e)
        {
            Button rclick = sender as Button;
            if (rclick != null)
            {

                // The target index comes from the clicked button's Tag; a null Tag converts to 0
                // and a non-numeric one throws.
                int tabIndex = Convert.ToInt32(rclick.Tag);
                ShowUI(tabIndex);
            }       

        }

        /// <summary>
        /// Tab indexes 2, 3 and 4 show scanner model, parameters and firmware. Any other index
        /// still raises CategoryClick and clears the holder, but shows no page and keeps
        /// current_position. The holder is cleared before a page is added, so it hosts one page at
        /// a time.
        /// </summary>
        public void ShowUI(int tabIndex)
        {
            if (PopInvlidConfigFileMessage() == false)
            {
                return;
            }


            PointerArrow = tabIndex;

            if (CategoryClick != null)
            {
                if (CategoryClick != null)
                {
                    CategoryClick(new Object(), new RuleCategoryArgs(tabIndex, this));
                }
            }

            stag_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Clear();
            // The close button reappears only for an expanded group other than the first, and only
            // when more than one rule exists.
            if(pnlSubContent.Visibility == Visibility.Visible && stag_master_view.Staging_Package.Rules.Count > 1 && rule_number != 1)
            {
                btnCloseDeviceGroup.Visibility = Visibility.Visible;
            }

            // Showing any page of the first group disables the main menu's drop-rule entry.
            if (rule_number == 1) { stag_master_view.barMainMenu.mnuDropRule.IsEnabled = false; }
            
            // Switching on PointerArrow rather than tabIndex means an index that set no arrow
            // reads back as -1 and selects no page.
            switch (PointerArrow)
            {
                case 2:

                    #region Scanner Model

                    stag_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(scanner_model_ui);
                    current_position = Positions.SCANNER_MODEL;
                    break;
                    #endregion                    
                 
                case 3:
                    #region Configure Parameters
                    // Without a plugin, the shared no-plugin page takes the place of the
                    // parameters page.
                    if (rule_data.Plugin == null)
                    {
                        stag_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(stag_no_plugin_error_ui);
                    }
                    else
                    {
                        if (parameters_ui == null)
                        {
                            parameters_ui = new RuleConfigFile(rule_data);
                        }
                        stag_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(parameters_ui);
                    }
                    current_position = Positions.PARAMETERS;

                    break;
                #endregion

                case 4:
                    #region Firmware
                    // The position becomes FIRMWARE before the plugin check, so it is FIRMWARE
                    // even when the no-plugin page is shown.
                    current_position = Positions.FIRMWARE;

                    if (rule_data.Plugin == null)
                    {
                        stag_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(stag_no_plugin_error_ui);

                        break;
                    }

                    if (firmaware_ui == null)
                    {
                        firmaware_ui = new SFDLoadFirmware(rule_data,scanner_model_ui.SelectedScannerPlugin);
                    }
                    stag_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(firmaware_ui);
                    break;
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// Hides every arrow and the close button, returns the labels to normal weight and enables
        /// every link button, btnRule included.
        /// </summary>
        private void ResetPointerVisibility()
        {
            
            arFirmware.Visibility = Visibility.Hidden;
            arRName.Visibility = Visibility.Hidden;
            arRScannerModel.Visibility = Visibility.Hidden;
            arTitle.Visibility = Visibility.Hidden;
            arParameters.Visibility = Visibility.Hidden;

            lblFirmware.FontWeight = FontWeights.Normal;
            lblRuleName.FontWeight = FontWeights.Normal;
            lblScannerModel.FontWeight = FontWeights.Normal;
            lblParameters.FontWeight = FontWeights.Normal;


            btnFirmware.IsEnabled = true;
            btnRuleName.IsEnabled = true;
            btnScannerModel.IsEnabled = true;
            btnParameters.IsEnabled = true;
            btnRule.IsEnabled = true;
            btnCloseDeviceGroup.Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Expands the group first, then moves by current_position and returns the position
        /// afterwards. That position is unchanged if ShowUI stopped at the missing-file check or
        /// was given an index with no page.
        /// </summary>
        public Positions BackNext(bool backNext)
        {
            SetViewMode(true);

            if (backNext)
            {
                switch (current_position)
                {
                    case Positions.SCANNER_MODEL:
                        ShowUI(3);
                        break;

                    case Positions.PARAMETERS:
                        ShowUI(4);
                        break;
                    case Positions.FIRMWARE:
                        // Index 5 has no page: the arrows are cleared, the holder is emptied and
                        // the position stays FIRMWARE.
                        ShowUI(5);
                        break;
                    case Positions.STAGING_PANEL:
                        ShowUI(2);
                        break;
                    default:
                        ShowUI(2);
                        break;
                }

            }

            else
            {
                switch (current_position)                {
                    case Positions.PARAMETERS:
                        ShowUI(2);
                        break;
                    case Positions.FIRMWARE:
                        ShowUI(3);
                        break;
                    case Positions.STAGING_PANEL:
                        ShowUI(2);
                        break;
                    case Positions.SCANNER_MODEL:
                        // Going back from the scanner model page does nothing, since it is the
                        // first page.
                        break;
                    default:
                        ShowUI(2);
                        break;

                }

            }
        
        return current_position;
        
        }

        private void btnCloseDeviceGroup_Click(object sender, RoutedEventArgs e)
        {
            // Removing the group is handed to the master view with this panel as the one to drop.
            stag_master_view.DropRule_Click(this);

        }

        private void btnAddDeviceGroup_Click(object sender, RoutedEventArgs e)
        {
            stag_master_view.AddRule_Click();
        }


        #endregion

    }
}
