/*
 * Shows the staging package's rules as a stack of RulePanel controls in pnlRuleContainer and steps
 * an editor through fixed positions: names and notes, the device rules, add device group and load
 * and print. ShowUI swaps the editor in the master view's gdParameterEditHolder and moves the side
 * arrow. BackNext moves forward or back through those positions and hands each step to the
 * selected RulePanel's own BackNext while at DEVICES. selected_rulePanel and current_position are
 * state shared by ShowUI, BackNext, the rule click handler and the add and remove methods. Adding
 * or removing a rule renumbers the panels, checks the package's MaxRuleCount and raises
 * RuleItemClick or SelectedPluginsChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace DorleRia
{
    public partial class SFDPanel : UserControl
    {
        #region " Fields "

        /// <summary>
        /// Package taken from the master view in the constructor; its Rules seed the panels and
        /// RemoveRule deletes from it by rule Id.
        /// </summary>
        SMSPackage staging_package;
      
        /// <summary>
        /// Editors that ShowUI places in the master view's edit holder, one per position.
        /// </summary>
        SFDRuleData names_notes_ui;
        UIElement activation_trigger_ui;
        UIElement load_print_ui;
        SFDAddNewDeviceGroupView add_device_group_ui;
        /// <summary>
        /// Supplies the edit holder that ShowUI fills and the menu bar whose drop-rule item this
        /// panel enables and disables.
        /// </summary>
        SFDMasterView staging_master_view;
        /// <summary>
        /// Rule panel that BackNext, RemoveRule() and ShowUI act on; it stays null until a rule is
        /// loaded or added, and ShowUI does nothing while it is null.
        /// </summary>
        RulePanel selected_rulePanel;
        /// <summary>
        /// Current editor step; as an enum field it starts at its zero value, NAMES_NOTES.
        /// </summary>
        Positions current_position;
        #endregion

        #region " Events "
        #region " Event Handlers "
        /// <summary>
        /// MainLinkClick uses this signature; ShowUI raises it with the shown position carried in
        /// RuleCategoryArgs.
        /// </summary>
        public delegate void ClickMainLinkHandler(object sender, RuleCategoryArgs rparam);

        public event ClickMainLinkHandler MainLinkClick;
        /// <summary>
        /// RuleItemClick is raised by a click on a rule panel and by AddNewRule, each time with the
        /// panel's RuleIndex as rule id.
        /// </summary>
        public delegate void RuleItemClickHandler(object sender, RuleDataArgs rdata);

        public event RuleItemClickHandler RuleItemClick;
        /// <summary>
        /// Raised with REMOVE by both RemoveRule overloads and with any action through
        /// FirePluginChangeEvent.
        /// </summary>
        public delegate void SelectedPluginsChangedDelegate(PluginActions Action, ScannerPlugInVersion RemovedRule);
        public enum PluginActions { ADD, REMOVE };
        /// <summary>
        /// The integer values 0 to 5 are the numbers ShowUI and PointerArrow take, for example
        /// DEVICES is 1, LOAD_PRINT is 4 and ADD_DEVICE_GROUP is 5.
        /// </summary>
        public enum Positions { NAMES_NOTES, DEVICES, LOGS, ACTIVATION_TRIGGER, LOAD_PRINT, ADD_DEVICE_GROUP };
        public event SelectedPluginsChangedDelegate SelectedPluginsChanged;

        #endregion
        #endregion

        #region " Properties "
        /// <summary>
        /// Null until a rule panel has been loaded or added.
        /// </summary>
        public RulePanel SelectedRulePanel
        {
            get 
            {
                return selected_rulePanel;
            }
        }
        /// <summary>
        /// Gets or sets the master view of the Staging Flash Drive
        /// </summary>
        public SFDMasterView SMSMasterView
        {
            get { return staging_master_view; }
            set { staging_master_view = value; }
        }

        /// <summary>
        /// Read-only; it changes only through ShowUI, BackNext, a rule click and the add and remove
        /// methods.
        /// </summary>
        public Positions CurrentPosition
        {
            get
            {
                return current_position;
            }
        }

        public SMSPackage Staging_Package
        {
            get { return staging_package; }
            set { staging_package = value; }
        }

        /// <summary>
        /// Counts the panels in the container, not the entries in staging_package.Rules.
        /// </summary>
        public int RuleCount
        {
            get
            {
                return pnlRuleContainer.Children.Count;
            }
        }
    
        /// <summary>
        /// Index of the highlighted side entry, using the numbers of Positions; only 0, 1, 4 and 5
        /// have an arrow, so the getter never returns 2 or 3.
        /// </summary>
        public int PointerArrow
        {

            get
            {
                // Checks the positions in order and returns the first whose arrow is visible; 2, 3
                // and any position without an arrow stay Hidden, so -1 comes back when no arrow
                // shows.
                for (int i = 0; i < 6; i++)
                {
                    Visibility v = Visibility.Hidden;
                    switch (i)
                    {
                        case 0:
                            v = arNameNotes.Visibility;
                            break;
                        case 1:
                            v = arDevices.Visibility;
                            break;
                        case 4:
                            v = arPrint.Visibility;
                            break;
                        case 5:
                            v = arAddDeviceGroup.Visibility;
                            break;
                        default:
                            break;
                    }

                    if (v == Visibility.Visible)
                    {
                        return i;
                    }
                }
                return -1;
            }
            set
            {
                // All four arrows are hidden and all four buttons re-enabled first, so after the
                // set at most one arrow shows; -1, 2, 3 and any other value leave none shown.
                ResetPointerVisibility(); 
                
                switch (value)
                {
                    case -1:
                        break;
                    case 0:
                        // The highlighted entry gets its arrow, a disabled button and a bold
                        // label, so clicking the current step again does nothing.
                        arNameNotes.Visibility = Visibility.Visible;
                        btnNameNotes.IsEnabled = false;
                        lblNameNotes.FontWeight = FontWeights.Bold;
                        break;
                    case 1:
                        arDevices.Visibility = Visibility.Visible;
                        btnDevices.IsEnabled = false;
                        lblDevices.FontWeight = FontWeights.Bold;
                        break;
                    case 2:
                    case 3:
                        break;
                    case 4:
                        arPrint.Visibility = Visibility.Visible;
                        btnPrint.IsEnabled = false;
                        lblPrint.FontWeight = FontWeights.Bold;
                        break;
                    case 5:
                        arAddDeviceGroup.Visibility = Visibility.Visible;
                        btnAddDeviceGroup.IsEnabled = false;
                        lblAddDeviceGroup.FontWeight = FontWeights.Bold;
                        break;

                    default:
                        break;
                }

            }
        }

        #endregion

        #region " Constructors "
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SFDPanel()
        {
            InitializeComponent();
            // A new panel starts with the names and notes entry highlighted, since position 0 is
            // NAMES_NOTES.
            this.PointerArrow = 0;
        } 
        /// <summary>
        /// Constructor that intialize SFDPanel with SFDMasterView and assign event handlers.
        /// </summary>
        /// <param name="staging_master_view">SFDMasterView</param>
        public SFDPanel(SFDMasterView staging_master_view)
            : this()
        {            
            // Builds the editors from the master view's package and shows the names and notes
            // editor at once; the drop-rule menu starts disabled.
            this.staging_master_view = staging_master_view;
            staging_package = this.staging_master_view.Staging_Package;     
            
            names_notes_ui = new SFDRuleData(staging_package);
            load_print_ui = new LoadAndPrintView(staging_master_view);
            add_device_group_ui = new SFDAddNewDeviceGroupView(this, staging_master_view);

            this.staging_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(names_notes_ui);
            
            this.staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;

            // When the package has no rules, no panel is made, selected_rulePanel stays null and
            // ShowUI returns at once.
            if (staging_package.Rules.Count > 0)
            {
                foreach (SMSRule rule in staging_package.Rules)
                {
                    // Panels for loaded rules pass true as an extra argument, which AddNewRule
                    // does not pass.
                    RulePanel r = new RulePanel(this.staging_master_view, rule,this, true);
                    r.RuleData = rule;
                    r.CategoryClick += new RulePanel.ClickCategoryHandler(RuleItem_Click);
                    // Existing panels are collapsed before the new one is appended, and the
                    // numbers are updated on each pass so they stay contiguous while the list
                    // grows.
                    ShrinkRules(); 
                    pnlRuleContainer.Children.Add(r);
                    
                    UpdateCategoryNumbers();
                }
                // The first loaded panel becomes the selection; the Count check above keeps
                // Children[0] from failing on an empty list.
                selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;               
            }
        }
       
        #endregion

        #region " Event Handlers "
        /// <summary>
        /// Runs when a rule panel reports a click; it makes that panel the selection and collapses
        /// all the others.
        /// </summary>
        private void RuleItem_Click(object sender, RuleCategoryArgs ruledata)
        {
            // Dropping is offered only with at least two panels; with one panel the menu item
            // stays disabled.
            if (pnlRuleContainer.Children.Count > 1)
            {
                staging_master_view.barMainMenu.mnuDropRule.IsEnabled = true;
            }
            else
            {
                staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            }
            // The side arrow is cleared because the selection moves into the rule list.
            PointerArrow = -1;
            for (int i = 0; i < pnlRuleContainer.Children.Count; i++)
            {
                // Panels are matched by RuleIndex, not by reference, so the clicked panel keeps
                // its view mode and arrow.
                if ((pnlRuleContainer.Children[i] as RulePanel).RuleIndex != (ruledata.RuleObject() as RulePanel).RuleIndex)
                {
                    (pnlRuleContainer.Children[i] as RulePanel).PointerArrow = -1;
                    (pnlRuleContainer.Children[i] as RulePanel).SetViewMode(false);
                }
            }

            if (RuleItemClick != null)
            {
                // Passes the clicked panel's RuleIndex as rule id, which UpdateCategoryNumbers
                // sets to list position plus 2; for the second panel that is 3.
                RuleItemClick(sender, new RuleDataArgs((ruledata.RuleObject() as RulePanel).RuleIndex, ruledata.LinkID()));
            }
            selected_rulePanel = ruledata.RuleObject() as RulePanel;
            current_position = Positions.DEVICES;
            // Tag1 is set to empty when the first panel is clicked and to "Add" for any later
            // panel.
            if (pnlRuleContainer.Children.IndexOf(selected_rulePanel) == 0)
            {
                SFDSelectFamilyContent.Tag1 = string.Empty;
            }
            else
            {
                SFDSelectFamilyContent.Tag1 = "Add";
            }
        }
        #endregion
        #region " Public Method "

        /// <summary>
        /// Add new rule instance having specific rule and assign event handlers.
        /// </summary>
        /// <param name="rule_data">SMSRule</param>
        /// <returns>RulePanel</returns>
        public RulePanel AddNewRule(SMSRule rule_data)
        {
            // Unlike the panels made in the constructor, the panel is built without the extra true
            // argument.
            RulePanel r = new RulePanel(staging_master_view, rule_data,this);
            r.RuleData = rule_data;
            r.CategoryClick += new RulePanel.ClickCategoryHandler(RuleItem_Click);

            ShrinkRules();

            pnlRuleContainer.Children.Add(r);


            // Compares the package's rule count, which this method does not change, with
            // MaxRuleCount; for example 3 of 4 keeps adding enabled and 4 of 4 disables it.
            if (staging_package.Rules.Count < staging_package.MaxRuleCount)
            {
                add_device_group_ui.EnableAddDevice(true);
            }
            else
            {
                add_device_group_ui.EnableAddDevice(false);
            }

            selected_rulePanel = r;
            current_position = Positions.DEVICES;

            // A lone panel is just expanded; otherwise the new panel gets its first arrow and the
            // step goes through the DEVICES branch of BackNext, since current_position was just
            // set to DEVICES.
            if (pnlRuleContainer.Children.Count == 1)
            {
                r.SetViewMode(true);
            }
            else
            {
                r.PointerArrow = 0;
                this.PointerArrow = -1;
                BackNext(true);
            }

            // Renumbering runs before the event so that listeners get the panel's new RuleIndex.
            UpdateCategoryNumbers();
            if (RuleItemClick != null)
            {
                // Raised with a null sender and link id 0, unlike a click, which passes the panel
                // as sender and its own link id.
                RuleItemClick(null, new RuleDataArgs(r.RuleIndex, 0));
            }

            return r;
        }

        /// <summary>
        /// Removes Selected rule.
        /// </summary>
        public void RemoveRule()
        {
            // The index is read before removal, so afterwards it points at the panel that followed
            // the removed one.
            int index = pnlRuleContainer.Children.IndexOf((UIElement)this.selected_rulePanel);
            pnlRuleContainer.Children.Remove(this.selected_rulePanel);
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            this.selected_rulePanel.CategoryClick -= new RulePanel.ClickCategoryHandler(RuleItem_Click);
            if (SelectedPluginsChanged != null)
            {
                SelectedPluginsChanged(PluginActions.REMOVE, this.selected_rulePanel.RuleData.Plugin);               
            }
            // The package entry is removed after listeners have been told about its plugin.
            staging_package.RemoveRule(this.selected_rulePanel.RuleData.Id);

            if (staging_package.MaxRuleCount > staging_package.Rules.Count)
            {
                add_device_group_ui.EnableAddDevice(true);
            }
            else
            {
                add_device_group_ui.EnableAddDevice(false);
            }
            if (pnlRuleContainer.Children.Count <= 1)
            {
                staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            }

            // If the removed panel was the last one, the index now equals the count and the
            // previous panel is picked; for example, removing index 2 of 3 selects index 1, while
            // removing index 0 selects the panel that moved into index 0.
            if (index == pnlRuleContainer.Children.Count)
            {
                selected_rulePanel = pnlRuleContainer.Children[index - 1] as RulePanel;
            }
            else
            {
                selected_rulePanel = pnlRuleContainer.Children[index] as RulePanel;
            }            
            current_position = Positions.DEVICES;
            // The new selection gets its first arrow and the side arrow is cleared before
            // RuleClickAction runs; the panels are renumbered only after that.
            this.selected_rulePanel.PointerArrow = 0;
            this.PointerArrow = -1;
            this.selected_rulePanel.RuleClickAction();
            UpdateCategoryNumbers();
        }
        /// <summary>
        /// Same steps as RemoveRule() for a given panel; the selection moves to that panel's
        /// neighbour even when a different panel was selected.
        /// </summary>
        public void RemoveRule(RulePanel rule_panel)
        {
            int index = pnlRuleContainer.Children.IndexOf(rule_panel);
            pnlRuleContainer.Children.Remove(rule_panel);
            rule_panel.CategoryClick -= new RulePanel.ClickCategoryHandler(RuleItem_Click);
            if (SelectedPluginsChanged != null)
            {
                SelectedPluginsChanged(PluginActions.REMOVE, rule_panel.RuleData.Plugin);
            }
            staging_package.RemoveRule(rule_panel.RuleData.Id);

            if (staging_package.MaxRuleCount > staging_package.Rules.Count)
            {
                add_device_group_ui.EnableAddDevice(true);
            }
            else
            {
                add_device_group_ui.EnableAddDevice(false);
            }
            if (pnlRuleContainer.Children.Count <= 1)
            {
                staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            }

            if (index == pnlRuleContainer.Children.Count)
            {
                selected_rulePanel = pnlRuleContainer.Children[index - 1] as RulePanel;
            }
            else
            {
                selected_rulePanel = pnlRuleContainer.Children[index] as RulePanel;
            }
            current_position = Positions.DEVICES;
            this.selected_rulePanel.PointerArrow = 0;
            this.PointerArrow = -1;
            this.selected_rulePanel.RuleClickAction();
            UpdateCategoryNumbers();

        }

        /// <summary>
        /// Lets other code raise SelectedPluginsChanged with any action and plugin.
        /// </summary>
        public void FirePluginChangeEvent(ScannerPlugInVersion spv, PluginActions action)
        {
            if (SelectedPluginsChanged != null)
            {
                SelectedPluginsChanged(action, spv);
            }
        }
        #endregion

        #region " Private Method "

        /// <summary>
        /// Collapses every panel, clears its arrow and puts it back at STAGING_PANEL; each child is
        /// cast to RulePanel, so the container must hold nothing else.
        /// </summary>
        public void ShrinkRules()
        {
            for (int i = 0; i < pnlRuleContainer.Children.Count; i++)
            {
                (pnlRuleContainer.Children[i] as RulePanel).SetViewMode(false);
                (pnlRuleContainer.Children[i] as RulePanel).PointerArrow = -1;
                (pnlRuleContainer.Children[i] as RulePanel).CurrentPosition = RulePanel.Positions.STAGING_PANEL;
            }
        }

        /// <summary>
        /// Hides the arrows and resets labels and buttons; PointerArrow's setter calls this before
        /// it highlights a single entry.
        /// </summary>
        private void ResetPointerVisibility()
        {
            arNameNotes.Visibility = Visibility.Hidden;
            arDevices.Visibility = Visibility.Hidden;
            arPrint.Visibility = Visibility.Hidden;
            arAddDeviceGroup.Visibility = Visibility.Hidden;
            lblPrint.FontWeight = FontWeights.Regular;
            lblNameNotes.FontWeight = FontWeights.Regular;
            lblDevices.FontWeight = FontWeights.Regular;
            btnNameNotes.IsEnabled = true;
            btnPrint.IsEnabled = true;
            btnDevices.IsEnabled = true;
            btnAddDeviceGroup.IsEnabled = true;
        }

        /// <summary>
        /// Gives each panel RuleIndex = position + 2 and RuleNumber = position + 1; the first panel
        /// gets 2 and 1, the third gets 4 and 3.
        /// </summary>
        private void UpdateCategoryNumbers()
        {
            int i = 0;
            for (i = 0; i < pnlRuleContainer.Children.Count; i++)
            {
                (pnlRuleContainer.Children[i] as RulePanel).RuleIndex = (i + 2);
                (pnlRuleContainer.Children[i] as RulePanel).RuleNumber = (i + 1);
            }
        }

        private void InvokeBtnNamesandNotes(Object sender)
        {
            Button sendBtn = sender as Button;
            if (sendBtn != null)
            {
                // The button's Tag selects the position; a missing Tag converts to 0, which is
                // NAMES_NOTES, and a non-numeric Tag throws.
                int position = Convert.ToInt32(sendBtn.Tag);
                ShowUI(position);
            }

        }

        /// <summary>
        /// Switches the editor to the given position. Does nothing when no rule is selected or the selected
        /// rule's config check returns false.
        /// </summary>
        public void ShowUI(int position)
        {
            if (selected_rulePanel == null)
                return;
            else
            {
                // A false result from the selected panel's config check stops the switch before
                // anything changes.
                if(!selected_rulePanel.PopInvlidConfigFileMessage())
                    return;
            }
            staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            // All panels are reset first, so each case starts from collapsed panels at
            // STAGING_PANEL.
            ShrinkRules();
            // For DEVICES the side arrow is left as it was; other positions go through the
            // PointerArrow setter, so 2 and 3 end with no arrow.
            if (position != (int)Positions.DEVICES)
            {
                PointerArrow = position;
            }
            // The holder is cleared for every position; for 1 and 2 nothing is added back.
            staging_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Clear();
            switch (position)
            {
                case (int)Positions.NAMES_NOTES:
                    {
                        staging_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(names_notes_ui);
                        staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                        current_position = Positions.NAMES_NOTES;
                        // Names and notes work with the first rule panel selected.
                        selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel; ;
                        break;
                    }
                case (int)Positions.LOGS:
                    {
                        staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                        current_position = Positions.LOGS;
                        // LOGS selects the last rule panel and puts no editor in the holder.
                        selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                        break;
                    }
                case (int)Positions.ACTIVATION_TRIGGER:
                    {
                        staging_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(activation_trigger_ui);
                        staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                        current_position = Positions.ACTIVATION_TRIGGER;
                        break;
                    }
                case (int)Positions.LOAD_PRINT:
                    {
                        staging_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(load_print_ui);
                        staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                        current_position = Positions.LOAD_PRINT;
                        break;
                    }
                case (int)Positions.DEVICES:
                    {
                        current_position = Positions.DEVICES;
                        // ShrinkRules has put every rule back at its start, so a forward step opens
                        // the selected rule's first page.
                        BackNext(true);
                    }
                    break;
                case (int)Positions.ADD_DEVICE_GROUP:
                    {
                        // This case uses the same edit holder as the other cases.
                        staging_master_view.ucStagingFlashDriveMasterView.gdParameterEditHolder.Children.Add(add_device_group_ui);
                        staging_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                        current_position = Positions.ADD_DEVICE_GROUP;
                        break;
                    }

                // An unknown position still clears the holder and raises MainLinkClick.
                default:
                    break;
            }
            if (MainLinkClick != null)
            {
                // Raised for every position that gets past the checks, with a new object as sender.
                MainLinkClick(new object(), new RuleCategoryArgs(position, null));
            }
        }

        /// <summary>
        /// Steps forward when backNext is true and back when it is false, and returns the position
        /// reached. Forward runs names and notes, each rule's pages, add device group, then load
        /// and print, and the backward path runs the reverse order.
        /// </summary>
        public Positions BackNext(bool backNext)
        {
            if (backNext)
            {
                #region
                switch (current_position)
                {

                    case Positions.NAMES_NOTES:
                        // ShowUI(DEVICES) makes its own forward step on the selection current at
                        // that time, and the first panel is made the selection afterwards.
                        ShowUI((int)Positions.DEVICES);
                        if (pnlRuleContainer.Children.Count > 0)
                            selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;

                        break;

                    case Positions.DEVICES:
                        if (pnlRuleContainer.Children.Count > 0)
                        {
                            // A panel at FIRMWARE counts as finished: going forward moves to the
                            // next panel, reset to STAGING_PANEL, or after the last panel to
                            // ADD_DEVICE_GROUP.
                            if (selected_rulePanel.CurrentPosition == RulePanel.Positions.FIRMWARE)
                            {
                                if (pnlRuleContainer.Children.IndexOf(selected_rulePanel) < pnlRuleContainer.Children.Count - 1)
                                {
                                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.IndexOf(selected_rulePanel) + 1] as RulePanel;
                                    selected_rulePanel.CurrentPosition = RulePanel.Positions.STAGING_PANEL;
                                    selected_rulePanel.BackNext(backNext);
                                }
                                else
                                {
                                    ShowUI((int)Positions.ADD_DEVICE_GROUP);
                                }
                            }
                            else
                            {
                                if (current_position != Positions.DEVICES)
                                {
                                    selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;
                                }
                                // Otherwise the step stays inside the selected panel and its own
                                // BackNext moves it on.
                                selected_rulePanel.BackNext(backNext);
                            }
                        }
                        else
                        {
                            // With no rules, going forward from DEVICES goes straight to add
                            // device group.
                            ShowUI((int)Positions.ADD_DEVICE_GROUP);
                        }
                        break;


                    // LOAD_PRINT is the last step, so going forward from it does nothing;
                    // ACTIVATION_TRIGGER and LOGS fall to default and do not move either way.
                    case Positions.LOAD_PRINT:
                        {
                            break;
                        }
                    case Positions.ADD_DEVICE_GROUP:
                        ShowUI((int)Positions.LOAD_PRINT);
                        break;
                    default:
                        break;
                }
                #endregion
            }
            else
            {
                #region
                switch (current_position)
                {


                    case Positions.LOAD_PRINT:
                        // After going back to add device group, the last panel is selected, so the
                        // next back step starts from the last rule.
                        ShowUI((int)Positions.ADD_DEVICE_GROUP);
                        if (pnlRuleContainer.Children.Count > 0)
                            selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                        break;
                    case Positions.ADD_DEVICE_GROUP:
                        // ShowUI(DEVICES) makes a forward step on the selection current at that
                        // time, and the last panel is selected only after that call returns.
                        ShowUI((int)Positions.DEVICES);
                        if (pnlRuleContainer.Children.Count > 0)
                            selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                        break;
                    // NAMES_NOTES is the first step, so going back from it does nothing.
                    case Positions.NAMES_NOTES:
                        break;
                    case Positions.DEVICES:
                        if (pnlRuleContainer.Children.Count > 0)
                        {
                            // A panel at STAGING_PANEL is at its start: going back moves to the
                            // previous panel, set to STAGING_PANEL before its own BackNext(false),
                            // or before the first panel to names and notes.
                            if (selected_rulePanel.CurrentPosition == RulePanel.Positions.STAGING_PANEL)
                            {
                                if (pnlRuleContainer.Children.IndexOf(selected_rulePanel) > 0)
                                {
                                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.IndexOf(selected_rulePanel) - 1] as RulePanel;
                                    selected_rulePanel.CurrentPosition = RulePanel.Positions.STAGING_PANEL;
                                    selected_rulePanel.BackNext(backNext);
                                }
                                else
                                {
                                    ShowUI((int)Positions.NAMES_NOTES);
                                }
                            }
                            else
                            {
                                if (current_position != Positions.DEVICES)
                                {
                                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                                }
                                selected_rulePanel.BackNext(backNext);
                            }
                        }
                        else
                        {
                            // With no rules, going back from DEVICES lands on names and notes.
                            ShowUI((int)Positions.NAMES_NOTES);
                        }
                        break;


                    default:
                        break;
                }
                #endregion
            }

            // Returns current_position after the step, which a ShowUI call inside the step may
            // have changed.
            return current_position;
        }

        private void btnNameNotes_Click(object sender, RoutedEventArgs e)
        {
            // Goes through InvokeBtnNamesandNotes, so the button's Tag decides which position
            // opens.
            InvokeBtnNamesandNotes(sender);
        }

        private void btnaddDeviceGrou_Click(object sender, RoutedEventArgs e)
        {
            // Adding a group goes through the master view's AddRule_Click instead of calling
            // AddNewRule here.
            staging_master_view.AddRule_Click();
        }

        #endregion           


    }
}
