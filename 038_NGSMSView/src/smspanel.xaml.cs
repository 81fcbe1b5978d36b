/*
 * Drives a side navigation panel for an SMS package: a fixed set of links for the Positions
 * values, plus one RulePanel per rule stacked in pnlRuleContainer. Clicking a link or stepping
 * with BackNext swaps the matching view into the master view's parameter edit holder, moves the
 * highlight arrow and records current_position. Inside the devices section, control passes to the
 * selected RulePanel's own BackNext. selected_rulePanel and current_position are shared by every
 * navigation method and must stay in step with the container's children, which are renumbered
 * after each add or remove. Changes are reported outward through MainLinkClick, RuleItemClick and
 * SelectedPluginsChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using ZalvoFen;
using NGHelp;

namespace NGSMSView
{
	public partial class SMSPanel : UserControl
	{
        /// <summary>
        /// Raised by ShowUI after each link change that passes validation, including DEVICES, with
        /// the position number and a null rule object.
        /// </summary>
        public delegate void ClickMainLinkHandler(object sender, RuleCategoryArgs rparam);
        public event ClickMainLinkHandler MainLinkClick;
     
        /// <summary>
        /// Raised when a rule becomes selected, either by a click on one of its categories or by
        /// AddNewRule; carries the panel's RuleIndex and the clicked link.
        /// </summary>
        public delegate void RuleItemClickHandler(object sender, RuleDataArgs rdata);
        public event RuleItemClickHandler RuleItemClick;

        /// <summary>
        /// Order matters: each value's number is the index PointerArrow uses for the matching
        /// arrow, button and label, and ShowUI takes these numbers, including from button Tags.
        /// </summary>
        public enum Positions { NAMES_NOTES, DEVICES, LOGS, ACTIVATION_TRIGGER, LOAD_PRINT ,ADD_DEVICE_GROUP};
        private SMSRuleData names_notes_ui;
        private SMSLogView log_file;
        UIElement activation_trigger_ui;
        UIElement load_print_ui;
        private SMSAddNewDeviceGroupView add_device_group_ui;
        private SMSPackage sms_package;
        private SMSMasterView sms_master_view;
        /// <summary>
        /// Stays null when the package had no rules at construction and none was added since;
        /// ShowUI returns at once while it is null.
        /// </summary>
        private RulePanel selected_rulePanel;
        /// <summary>
        /// Starts at NAMES_NOTES, the enum's zero value, matching the names and notes view the
        /// constructor places in the holder.
        /// </summary>
        private SMSPanel.Positions current_position;

         public RulePanel SelectedRulePanel { get { return selected_rulePanel; } }
         public SMSPanel.Positions CurrentPosition { get { return current_position; } }
        public SMSMasterView SMSMasterView
        {
            get { return sms_master_view; }
            set { sms_master_view = value; }
        }

        public SMSPackage Sms_Package
        {
            get { return sms_package; }
            set { sms_package = value; }
        }

        public SMSPanel()
        {
           InitializeComponent();
           // Highlights the names and notes link, where navigation starts.
           PointerArrow = 0;
        }
        public SMSPanel(SMSMasterView sms_master_view)
            : this()
        {
            this.sms_master_view = sms_master_view;
            // The package comes from the master view, so every child view built below works on the
            // same package object as the master view.
            sms_package = this.sms_master_view.Sms_Package;
            
            names_notes_ui = new SMSRuleData(sms_package);
            load_print_ui = new LoadAndPrintView(sms_master_view);
            activation_trigger_ui = new SMSActivationTriggerView(sms_package);
            log_file = new SMSLogView(sms_package);
            add_device_group_ui = new SMSAddNewDeviceGroupView(this, sms_master_view);
            this.sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(names_notes_ui); //by default
            // Dropping a rule is only offered later, when a rule is clicked while more than one is
            // present; see RuleItem_Click.
            this.sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            if (sms_package.Rules.Count > 0)
            {
                foreach (SMSRule rule_data in sms_package.Rules)
                {
                    // The extra true argument is passed only for panels built from rules already
                    // in the package; AddNewRule omits it.
                    RulePanel rulePanel = new RulePanel(this.sms_master_view,rule_data,this,true);

                    rulePanel.RuleData = rule_data;
                    rulePanel.CategoryClick +=new RulePanel.ClickCategoryHandler(RuleItem_Click);
                    // Collapses the panels added so far before appending this one, so after the
                    // loop every panel but the last is collapsed and at SMS_PANEL.
                    ShrinkRules();
                    pnlRuleContainer.Children.Add(rulePanel);
                    // Renumbering on each pass keeps RuleIndex and RuleNumber valid as panels
                    // arrive; three rules end with RuleIndex 2, 3, 4 and RuleNumber 1, 2, 3.
                    UpdateCategoryNumbers();
                }
                // Selection starts at the first rule, the point where forward steps from names and
                // notes enter the rules.
                selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;

              
            }
        }
        public int RuleCount
        {
            get { return this.pnlRuleContainer.Children.Count; }
        }
        /// <summary>
        /// Reads as the index of the first visible arrow, 0 to 5 in Positions order, or -1 when
        /// none shows. Setting it clears every link first, then for 0 to 5 shows that arrow, bolds
        /// its label and disables its button so the current link can't be clicked again; any other
        /// value, such as -1, leaves all links cleared.
        /// </summary>
        public int PointerArrow
        {
            get
            {
                for( int iLoop = 0; iLoop < 6; iLoop++ )
                {
                    switch( iLoop )
                  {
                    case 0: if( arNameNotes.Visibility == System.Windows.Visibility.Visible ) { return iLoop; } break;
                    case 1: if( arDevices.Visibility == System.Windows.Visibility.Visible ) { return iLoop; } break;
                    case 2: if( arLog.Visibility == System.Windows.Visibility.Visible ) { return iLoop; } break;
                    case 3: if( arLaunch.Visibility == System.Windows.Visibility.Visible ) { return iLoop; } break;
                    case 4: if( arPrint.Visibility == System.Windows.Visibility.Visible ) { return iLoop; } break;
                    case 5: if( arAddDeviceGroup.Visibility == System.Windows.Visibility.Visible ) { return iLoop; } break;
                  }
                }
                return -1;
            }
            set
            {
                ResetPointerVisibility();
                switch(value)
                {
                    case 0:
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
                         arLog.Visibility = Visibility.Visible;
                         btnLog.IsEnabled = false;
                         lblLog.FontWeight = FontWeights.Bold;
                         break;
                    case 3:
                         arLaunch.Visibility = Visibility.Visible;
                         btnLaunch.IsEnabled = false;
                         lblLaunch.FontWeight = FontWeights.Bold;
                         // Showing the activation trigger link also turns off dropping a rule.
                         sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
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
                }
            }
        }
        /// <summary>
        /// Appends a panel for a rule, selects it and moves the devices section onto it. The
        /// add-device control stays enabled while the package's rule count is below MaxRuleCount:
        /// with a limit of 10, 9 rules leave it enabled and 10 disable it.
        /// </summary>
        public RulePanel AddNewRule(SMSRule rule_data)
        {
            RulePanel panel = new RulePanel(sms_master_view, rule_data,this);
            panel.RuleData = rule_data;
            panel.CategoryClick +=new RulePanel.ClickCategoryHandler(RuleItem_Click);
            // Existing panels are collapsed before the new one joins, so the new panel keeps its
            // own view state.
            ShrinkRules();
            pnlRuleContainer.Children.Add(panel);
            if (sms_package.Rules.Count < sms_package.MaxRuleCount)
            {
                add_device_group_ui.EnableAddDevice(true);
            }
            else
            {
                add_device_group_ui.EnableAddDevice(false);
            }
            selected_rulePanel = panel;
            current_position = Positions.DEVICES;
            // A lone panel is simply expanded; with others present the panel's first arrow is
            // shown, the side links are cleared and a forward step hands control to the new
            // panel's BackNext.
            if (pnlRuleContainer.Children.Count == 1)
            {
                panel.SetViewMode(true);  
            }
            else //if more than 1 item then remove visibility for red arrow
            {
                panel.PointerArrow = 0;
                PointerArrow = -1;
                BackNext(true);
            }
            
            // Must run before the event below so the RuleIndex it sends is the new panel's final
            // number.
            UpdateCategoryNumbers();
            if(RuleItemClick != null) 
                RuleItemClick(null, new RuleDataArgs(panel.RuleIndex, 0));
            return panel;
        }
        public enum PluginActions { ADD, REMOVE };
        public delegate void SelectedPluginsChangedDelegate(PluginActions Action, ScannerPlugInVersion RemovedRule);
        /// <summary>
        /// Raised with REMOVE and the rule's plugin whenever a rule is removed here, and with any
        /// action through FirePluginChangeEvent.
        /// </summary>
        public event SelectedPluginsChangedDelegate SelectedPluginsChanged;
        /// <summary>
        /// Removes the selected rule from the container and from the package, raising
        /// SelectedPluginsChanged before the package removal, then selects a neighbour and opens
        /// it.
        /// </summary>
        public void RemoveRule()
        {
            //reset pointer to sms panel
            int objindex = pnlRuleContainer.Children.IndexOf(selected_rulePanel);
            pnlRuleContainer.Children.Remove(selected_rulePanel);
            // A new delegate on the same method and target compares equal, so this detaches the
            // handler attached when the panel was created.
            selected_rulePanel.CategoryClick -= new RulePanel.ClickCategoryHandler(RuleItem_Click);
            if (SelectedPluginsChanged != null)
                SelectedPluginsChanged(PluginActions.REMOVE, selected_rulePanel.RuleData.Plugin);  
            sms_package.RemoveRule(selected_rulePanel.RuleData.Id);
            if(sms_package.MaxRuleCount > sms_package.Rules.Count)
            {
                add_device_group_ui.EnableAddDevice(true);
            }
            else
            {
                add_device_group_ui.EnableAddDevice(false);
            }
            // With one panel or none left, dropping a rule is disabled.
            if(pnlRuleContainer.Children.Count <= 1)
            {
                sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            }
            // Picks the panel now at the removed index, or the previous one when the last was
            // removed: removing index 2 of 3 leaves 2 panels and selects index 1; removing index 0
            // of 3 selects the former index 1, now at 0.
            if(objindex == pnlRuleContainer.Children.Count)
                selected_rulePanel = pnlRuleContainer.Children[objindex - 1] as RulePanel;
            else
             selected_rulePanel = pnlRuleContainer.Children[objindex] as RulePanel;
            current_position = Positions.DEVICES;
            // The neighbour is shown at its first arrow with the side links cleared, then
            // RuleClickAction opens it; renumbering afterwards closes the gap the removal left.
            selected_rulePanel.PointerArrow = 0;
            PointerArrow = -1;
      
            selected_rulePanel.RuleClickAction();
            UpdateCategoryNumbers();
        }
        /// <summary>
        /// Same steps as the parameterless RemoveRule, but for a given panel, which need not be the
        /// selected one; the selection still moves to that panel's neighbour.
        /// </summary>
        public void RemoveRule(RulePanel rule_panel)
        {
            //reset pointer to sms panel
            int objindex = pnlRuleContainer.Children.IndexOf(rule_panel);
            pnlRuleContainer.Children.Remove(rule_panel);
            rule_panel.CategoryClick -= new RulePanel.ClickCategoryHandler(RuleItem_Click);
            if (SelectedPluginsChanged != null)
                SelectedPluginsChanged(PluginActions.REMOVE, rule_panel.RuleData.Plugin);
            sms_package.RemoveRule(rule_panel.RuleData.Id);
            if (sms_package.MaxRuleCount > sms_package.Rules.Count)
            {
                add_device_group_ui.EnableAddDevice(true);
            }
            else
            {
                add_device_group_ui.EnableAddDevice(false);
            }
            if (pnlRuleContainer.Children.Count <= 1)
            {
                sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            }
            if (objindex == pnlRuleContainer.Children.Count)
                selected_rulePanel = pnlRuleContainer.Children[objindex - 1] as RulePanel;
            else
                selected_rulePanel = pnlRuleContainer.Children[objindex] as RulePanel;
            current_position = Positions.DEVICES;
            selected_rulePanel.PointerArrow = 0;
            PointerArrow = -1;

            selected_rulePanel.RuleClickAction();
            UpdateCategoryNumbers();
        }
        /// <summary>
        /// Lets other views raise SelectedPluginsChanged through this panel with any action and
        /// plugin.
        /// </summary>
        public void FirePluginChangeEvent(ScannerPlugInVersion spv, PluginActions action)
        {
            if (SelectedPluginsChanged != null)
                SelectedPluginsChanged(action, spv);
        }

        /// <summary>
        /// Returns null for an index past the end; the catch turns a negative index into null, and
        /// the as cast gives null for a child that isn't a RulePanel.
        /// </summary>
        public RulePanel GetRulePanel(int objindex)
        {
            if (objindex > pnlRuleContainer.Children.Count - 1)
            {
                return null;
            }
            try
            {
                return pnlRuleContainer.Children[objindex] as RulePanel;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Collapses every rule panel, hides its arrow and puts it back at SMS_PANEL; ShowUI and
        /// AddNewRule rely on this so only one rule shows as active.
        /// </summary>
        public void ShrinkRules()
        {
            for(int i=0;i<pnlRuleContainer.Children.Count;i++)
            {
                (pnlRuleContainer.Children[i] as RulePanel).SetViewMode(false);
				(pnlRuleContainer.Children[i] as RulePanel).PointerArrow = -1;
                (pnlRuleContainer.Children[i] as RulePanel).CurrentPosition = RulePanel.Positions.SMS_PANEL;
            }
        }
        /// <summary>
        /// Returns all six links to their idle look: arrow hidden, label at normal weight, button
        /// enabled.
        /// </summary>
        private void ResetPointerVisibility()
        {
            arNameNotes.Visibility = Visibility.Hidden;
            arLog.Visibility = Visibility.Hidden;
            arLaunch.Visibility = Visibility.Hidden;
            arDevices.Visibility = Visibility.Hidden;
            arPrint.Visibility = Visibility.Hidden;
            arAddDeviceGroup.Visibility = Visibility.Hidden;

            lblPrint.FontWeight = FontWeights.Normal;
            lblLaunch.FontWeight = FontWeights.Normal;
            lblLog.FontWeight = FontWeights.Normal;
            lblNameNotes.FontWeight = FontWeights.Normal;
            lblDevices.FontWeight = FontWeights.Normal;
            lblAddDeviceGroup.FontWeight = FontWeights.Normal;

            btnNameNotes.IsEnabled = true;
            btnLog.IsEnabled = true;
            btnLaunch.IsEnabled = true;
            btnPrint.IsEnabled = true;
            btnDevices.IsEnabled = true;
            btnAddDeviceGroup.IsEnabled = true;
        }
        /// <summary>
        /// RuleIndex is the child position plus 2 and RuleNumber the position plus 1, so the third
        /// panel gets 4 and 3. RuleItem_Click tells panels apart by RuleIndex, so this must run
        /// after every add or remove to keep the values unique and in container order.
        /// </summary>
        private void UpdateCategoryNumbers()
        {
            int i = 0;
            for(i = 0;i<pnlRuleContainer.Children.Count;i++)
            {
                (pnlRuleContainer.Children[i] as RulePanel).RuleIndex = (i + 2);
                (pnlRuleContainer.Children[i] as RulePanel).RuleNumber = (i + 1);
            }
        }
        /// <summary>
        /// The target comes from the button's Tag, which must convert to an int Positions value;
        /// senders that aren't buttons are ignored.
        /// </summary>
        private void InvokeBtnNamesandNotes(object sender)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                int position = Convert.ToInt32(btn.Tag);
                ShowUI(position);
            }
        }

        /// <summary>
        /// Switches the edit holder to the view for a Positions number. It does nothing when no
        /// rule is selected or when the selected panel's PopInvlidConfigFileMessage returns false,
        /// so leaving a rule with invalid settings is refused before anything changes.
        /// </summary>
        public void ShowUI(int position)
        {
            //check if currently selected pluginsettings is invalid or not
            if (selected_rulePanel == null)
            {
                return;
            }
            if (!(selected_rulePanel.PopInvlidConfigFileMessage()))
            {
                return;
            }
            sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            ShrinkRules();
            // For DEVICES the side links are left untouched; the arrow in that section belongs to
            // the rule panels, which BackNext drives.
            if(position != (int)Positions.DEVICES)
            PointerArrow = position;
            // The holder is emptied first so only one view shows; in the DEVICES case this method
            // adds no view itself.
            sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Clear();
            switch (position)
            {
                case (int)Positions.NAMES_NOTES:
                    sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(names_notes_ui);
                    sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                    current_position = Positions.NAMES_NOTES;
                    // Names and notes sits before the rules, so selection moves to the first rule;
                    // the log sits after them, so it moves to the last. A later step into the
                    // devices section then starts from the adjacent rule.
                    selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;
                    break;
                case (int)Positions.LOGS:
                    sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(log_file);
                    sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                    current_position = Positions.LOGS;
                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count -1] as RulePanel;
                    break;
                case (int)Positions.ACTIVATION_TRIGGER:
                    sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(activation_trigger_ui);
                    sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                    current_position = Positions.ACTIVATION_TRIGGER;
                    break;
                case (int)Positions.LOAD_PRINT:
                    sms_master_view.ucSMSMasterView.gdParameterEditHolder.Children.Add(load_print_ui);
               		sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                    current_position = Positions.LOAD_PRINT;
                    break;
                case (int)Positions.DEVICES:
                    current_position = Positions.DEVICES;
                    // ShrinkRules has put every rule back at its start, so a forward step opens
                    // the selected rule's first page.
                    BackNext(true);
                    break;
                case (int)Positions.ADD_DEVICE_GROUP:
                    
                    sms_master_view.gdParameterEditHolder.Children.Add(add_device_group_ui);
               		sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
                    current_position = Positions.ADD_DEVICE_GROUP;
                    break;
            }
            if(MainLinkClick !=null)
            MainLinkClick (new object (),new RuleCategoryArgs (position, null));
        }
        /// <summary>
        /// Steps one page forward when backNext is true and back when false, and returns
        /// current_position afterwards. Forward runs names and notes, each rule's pages in
        /// container order, add device group, logs, activation trigger, load and print; back runs
        /// the reverse. Load and print has no forward case and names and notes no back case, so
        /// those calls change nothing.
        /// </summary>
        public SMSPanel.Positions BackNext(bool backNext)
        {
            if (backNext)
            {
                switch (current_position)
                {
                    case SMSPanel.Positions.NAMES_NOTES:
                        // ShowUI sets DEVICES and steps into the selected rule itself; the first
                        // rule is then selected, as ShowUI's names and notes case already did.
                        ShowUI((int)Positions.DEVICES);
                        if(pnlRuleContainer.Children.Count > 0)
                            selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;
                        break;
                    case SMSPanel.Positions.DEVICES:
                        if (pnlRuleContainer.Children.Count > 0)
                        {
                            //check if currently selected pluginsettings is invalid or not
                            if (selected_rulePanel.CurrentPosition == RulePanel.Positions.FIRMWARE)
                            {
                                if (pnlRuleContainer.Children.IndexOf(selected_rulePanel) < (pnlRuleContainer.Children.Count - 1))
                                {
                                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.IndexOf(selected_rulePanel) + 1] as RulePanel;
                                    selected_rulePanel.CurrentPosition = RulePanel.Positions.SMS_PANEL;
                                    selected_rulePanel.BackNext(backNext);
                                }
                                else
                                    ShowUI((int)Positions.ADD_DEVICE_GROUP);
                            }
                            else
                            {
                                if (current_position != SMSPanel.Positions.DEVICES)
                                    selected_rulePanel = pnlRuleContainer.Children[0] as RulePanel;
                                selected_rulePanel.BackNext(backNext);
                            }
                        }
                        else
                        {
                            // With no rules, forward from devices goes straight to add device
                            // group.
                            ShowUI((int)Positions.ADD_DEVICE_GROUP);
                        }
  
                        break;
                    case SMSPanel.Positions.LOGS:
                        ShowUI((int)Positions.ACTIVATION_TRIGGER);
                        break;
                    case SMSPanel.Positions.ACTIVATION_TRIGGER:
                        ShowUI((int)Positions.LOAD_PRINT);
                        break;

                        // Add device group sits between the rules and the log in forward order.
                        case SMSPanel.Positions.ADD_DEVICE_GROUP:
                        ShowUI((int)Positions.LOGS);
                        break;
                }
            }
            else
            {
                switch (current_position)
                {
                    case SMSPanel.Positions.DEVICES:
                        if (pnlRuleContainer.Children.Count > 0)
                        {
                            // A rule back at SMS_PANEL, its first page, hands over to the previous
                            // rule, which is set to SMS_PANEL and given the back step; before the
                            // first rule the step lands on names and notes. Otherwise the selected
                            // rule steps back itself.
                            if (selected_rulePanel.CurrentPosition == RulePanel.Positions.SMS_PANEL)
                            {
                                if (pnlRuleContainer.Children.IndexOf(selected_rulePanel) > 0)
                                {
                                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.IndexOf(selected_rulePanel) - 1] as RulePanel;
                                    selected_rulePanel.CurrentPosition = RulePanel.Positions.SMS_PANEL;
                                    selected_rulePanel.BackNext(backNext);
                                }
                                else
                                    ShowUI((int)Positions.NAMES_NOTES);
                            }
                            else
                            {
                                if (current_position != SMSPanel.Positions.DEVICES)
                                    selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                                selected_rulePanel.BackNext(backNext);
                            }
                        }
                        else
                            ShowUI((int)Positions.NAMES_NOTES);
                        break;
                    case Positions.LOGS:
                        // Back from the log lands on add device group with the last rule selected,
                        // so the next back step enters the rules from the end.
                        ShowUI((int)Positions.ADD_DEVICE_GROUP);
                        if(pnlRuleContainer.Children.Count > 0)
                            selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                        break;
                    case Positions.ACTIVATION_TRIGGER:
                        ShowUI((int)Positions.LOGS);
                        break;
                    case Positions.LOAD_PRINT:
                        ShowUI((int)Positions.ACTIVATION_TRIGGER);
                        break;
                        case Positions.ADD_DEVICE_GROUP:
                        // ShowUI with DEVICES itself runs a forward step on the rule selected at
                        // that moment; the last rule is selected only afterwards.
                        ShowUI((int)Positions.DEVICES);
                        if(pnlRuleContainer.Children.Count > 0)
                            selected_rulePanel = pnlRuleContainer.Children[pnlRuleContainer.Children.Count - 1] as RulePanel;
                        break;
                }
            }
            return current_position;
        }

        /// <summary>
        /// Handles CategoryClick from every rule panel. Each panel whose RuleIndex differs from the
        /// clicked one is collapsed with its arrow hidden, the side links are cleared,
        /// RuleItemClick is forwarded with the clicked panel's RuleIndex and LinkID, and that panel
        /// becomes the selection in the devices section.
        /// </summary>
        void RuleItem_Click(object sender, RuleCategoryArgs ruledata)
        {
            if (pnlRuleContainer.Children.Count > 1)
            {
                sms_master_view.barMainMenu.mnuDropRule.IsEnabled = true;
            }
            else
            {
                sms_master_view.barMainMenu.mnuDropRule.IsEnabled = false;
            }
          PointerArrow = -1;
          for (int i = 0; i < pnlRuleContainer.Children.Count; i++)
          {
              if ((pnlRuleContainer.Children[i] as RulePanel).RuleIndex != (ruledata.RuleObject() as RulePanel).RuleIndex)
              {
                  (pnlRuleContainer.Children[i] as RulePanel).PointerArrow = -1;
                  (pnlRuleContainer.Children[i] as RulePanel).SetViewMode(false);
              }
          }
          if(RuleItemClick !=null )
              RuleItemClick (sender,new RuleDataArgs ((ruledata.RuleObject () as RulePanel).RuleIndex,ruledata.LinkID ()));
          selected_rulePanel = ruledata.RuleObject() as RulePanel;
          current_position = Positions.DEVICES;
        }
        /// <summary>
        /// Routes by the sender's Tag, so any button sharing this handler opens the position held
        /// in its own Tag.
        /// </summary>
        private void btnNameNotes_Click(object sender, RoutedEventArgs e)
        {
            InvokeBtnNamesandNotes(sender);
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void btnaddDeviceGrou_Click(object sender, RoutedEventArgs e)
        {
            // Adding goes through the master view, which is given no arguments here.
            sms_master_view.AddRule_Click();
        }
	}
    /// <summary>
    /// Carries two integers for RuleItemClick. Callers here pass a panel's RuleIndex, the container
    /// position plus 2, as the rule id rather than the rule's Id, and the clicked link as the link;
    /// the constructor takes the rule first and the link second.
    /// </summary>
    public class RuleDataArgs : EventArgs
    {
        private int _rule_link;
        private int _rule_id;
        public RuleDataArgs(int rule_id,int rule_link)
        {
            _rule_link = rule_link;
            _rule_id = rule_id;
        }
        public int LinkID() { return _rule_link; }
        public int RuleID() { return _rule_id; }
    }
}
