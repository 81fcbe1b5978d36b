using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DorriLia;
using ZalvoFen;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using System.Linq;
using NGConfigTabContent.Properties;

namespace NGConfigTabContent
{
    public partial class ConfigMDFContent
    {
        /// <summary>
        /// Used to queue CreateNewCard on the dispatcher with the rule and its one-based card
        /// number.
        /// </summary>
        private delegate void OnCreateRuleCardDelegate(MDFRule arg1, int arg2);

        public static readonly DependencyProperty GlobalScannerProperty = DependencyProperty.Register("GlobalScanner",
            typeof (Scanner), typeof (ConfigMDFContent), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.None, GlobalScannerPropertyChanged));

        /// <summary>
        /// The key into MDFParameterCat.RuleSets for the set that is shown. ShowRules sets it from
        /// the header selection.
        /// </summary>
        private int CurrentRuleSetIndex;
        /// <summary>
        /// One-based number that the next created card will get. It is reset to 1 whenever the
        /// cards are rebuilt.
        /// </summary>
        private int CardCount = 1;
        private bool _IsInitialized;
        /// <summary>
        /// -1 until SetDefaultRuleSet is called. It is copied into VisibleRuleSetIndex on first
        /// load in clone state and after a new rule is created.
        /// </summary>
        private int DefaultRuleSet = -1;

        public ConfigMDFContent()
        {
            InitializeComponent();

            Loaded += ConfigMDFCardContent_Loaded;

            GenerateEventHandlers();
        }

        public Scanner GlobalScanner
        {
            get { return (Scanner) GetValue(GlobalScannerProperty); }
            set { SetValue(GlobalScannerProperty, value); }
        }

        private static void GlobalScannerPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var serialParameterUI = depObj as ConfigMDFContent;

            // A scanner with no MDFParameterCat builds no rule sets. A null new value would throw
            // on the GlobalScanner access.
            if (serialParameterUI != null && serialParameterUI.GlobalScanner.MDFParameterCat != null)
            {
                serialParameterUI.BuildRuleSets(serialParameterUI.GlobalScanner.MDFParameterCat.GlobalData.MDFRuleSets);
            }
        }
        
        /// <summary>
        /// Event which gets fired when the contents of this user control is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigMDFCardContent_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-parented, so this one-time setup is
            // guarded by _IsInitialized.
            if (!_IsInitialized)
            {
                _IsInitialized = true;
                // Send MDF04 after the complete download, as the firmware does not accept partial ruleset upload.
                // On boot, only when in clone state, set the ruleSet to the one in focus to send the current ruleset.
                if (GlobalScanner.MDFParameterCat.MDFSetting == DataFormattingSettings.Clone)
                {
                    // In clone state the rule set in focus is made the visible one, so the whole
                    // current rule set is what gets sent.
                    GlobalScanner.MDFParameterCat.VisibleRuleSetIndex = DefaultRuleSet;
                }
            }
        }
        
        /// <summary>
        /// Generates the event handlers.
        /// </summary>
        private void GenerateEventHandlers()
        {
            //Hook up a routed event to listen for rule creation event from the Menubar
            AddHandler(ConfigMDFMenuBar.CreateNewRuleEvent, new RoutedEventHandler(OnCreateNewRuleEvent));

            //Hook up a routed event to listen for the back button events from the Menubar
            AddHandler(ConfigMDFMenuBar.BackEvent, new RoutedEventHandler(OnBackButtonEvent));

            //Hook up a routed event to listen for the memory view event from the Menubar
            AddHandler(ConfigMDFMenuBar.MemViewEvent, new RoutedEventHandler(OnMemoryViewEvent));

            //Hook up a routed event to listen for the ruleset changed event from the headercontrol
            AddHandler(ConfigMDFCardHeaderContent.RuleSetChangedEvent, new RoutedEventHandler(OnRuleSetChanged));

            //Hook up an event handler to listen for a new rule created event from the organizer class
            ucMDFCardOrganizer.OnCreateNewRule += ucMDFCardOrganizer_OnCreateNewRule;

            //Hook up a routed event to listen for events from the rule card controls
            AddHandler(ConfigMDFDataCardNavigate.MDFRuleCardEvent, new RoutedEventHandler(OnMDFRuleCardEvent));

            // The header's help request opens the help popup without its checkbox, and the result
            // is ignored.
            ucConfigMDFHeader.ShowDialog += UcConfigMDFHeader_ShowDialog;
        }

        private void UcConfigMDFHeader_ShowDialog()
        {
            ucMDFCardOrganizer.ShowMdfHelpPopup(false);
        }

        /// <summary>
        ///     Handles the OnCreateNewRule event of the ucMDFCardOrganizer control.
        /// </summary>
        private void ucMDFCardOrganizer_OnCreateNewRule()
        {
            //Create a new rule
            CreateANewRule();
            // The new rule's set becomes the visible one before the cards are rebuilt, so
            // ShowRules reads the right selection.
            GlobalScanner.MDFParameterCat.VisibleRuleSetIndex = DefaultRuleSet;
            ShowRules();
            UpdateRuleSetVisibility();
            // Reset again after ShowRules, because ShowRules returns at once while the flag is
            // set.
            GlobalScanner.MDFParameterCat.UndecodableRulesPresent = false;  //We assume after the creation of new rule, there are no undecodable rules present.
        }

        private void UpdateRuleSetVisibility()
        {
            if (ucConfigMDFHeader.SelectedRuleSet != null)
            {
                ucConfigMDFHeader.SelectedRuleSet.IsEnabled = true;
                ucConfigMDFHeader.SelectedRuleSet.RuleLinkVisibility = Visibility.Visible;
                ucConfigMDFHeader.SelectedRuleSet.RuleSetVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Removes the MDF rule
        /// </summary>
        /// <param name="ruleHashCode">The rule hash code.</param>
        private void RemoveMDFRule(int ruleHashCode)
        {
            if (GlobalScanner.MDFParameterCat != null)
            {
                var ruleFoundFlag = false;

                int Count = 0;
                // Count tracks the position of the matching rule, because RemoveRule takes an
                // index rather than the rule itself.
                foreach (MDFRule curRule in GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules)
                {
                    if (curRule.GetHashCode() == ruleHashCode)
                    {
                        GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].RemoveRule(Count);
                        ucMDFCardOrganizer.RemoveRuleCard(ruleHashCode);
                        // One fewer card, so the next new card reuses the freed number.
                        CardCount--;
                        ruleFoundFlag = true;
                        break;
                    }
                    Count++;
                }

                // If removing the rule brings the category back to its default state, the intro
                // screen comes back and the setting is marked Default.
                if (GlobalScanner.MDFParameterCat.IsDefault)
                {
                    ucMDFCardOrganizer.ShowMDFIntroScreen();
                    ucConfigMDFHeader.ShowIntroMenu();
                    GlobalScanner.MDFParameterCat.MDFSetting = DataFormattingSettings.Default;
                }
                else if (ucMDFCardOrganizer.IsRuleSetEmpty())
                {
                    // When the shown set is empty but others still hold rules, the sets are
                    // reordered and the first set with rules is shown.
                    GlobalScanner.MDFParameterCat.ReorderRuleSets();

                    foreach (MDFRuleSet curRuleSet in GlobalScanner.MDFParameterCat.RuleSets.Values)
                    {
                        if (curRuleSet.Rules.Count > 0)
                        {
                            GlobalScanner.MDFParameterCat.VisibleRuleSetIndex = curRuleSet.Index;
                            ShowRules();
                            break;
                        }
                    }
                }

                if (!ruleFoundFlag)
                {
                    // Reached when no rule in the current set has the card's hash, for example
                    // when the card and the rule list have drifted apart.
                    MessageBox.Show("RULE NOT FOUND ERROR: ConfigMDFCardContent RemoveRule");
                }

                // Renumbers the remaining rules so their Index values and card labels run without
                // gaps from 1.
                UpdateMDFRuleCardsOnScreen();
            }
        }

        /// <summary>
        /// Updates the MDF rule cards on screen.
        /// </summary>
        private void UpdateMDFRuleCardsOnScreen()
        {
            if (GlobalScanner.MDFParameterCat != null)
            {
                int ruleNumber = 1;
                foreach (MDFRule curRule in GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules)
                {
                    // Index is zero-based and the shown number one-based: the third rule gets
                    // Index 2 and label 3.
                    curRule.Index = ruleNumber - 1;
                    ucMDFCardOrganizer.UpdateRuleNumber(curRule.GetHashCode(), ruleNumber);
                    ruleNumber++;
                }
            }
        }

        /// <summary>
        ///     Moves the MDF rule card to the left by one
        /// </summary>
        /// <param name="ruleHashCode">The rule hash code.</param>
        private void ReOrderMDFRuleLeft(int ruleHashCode)
        {
            if (GlobalScanner.MDFParameterCat != null)
            {
                var rulePosition = GetRulePosition(ruleHashCode);
                // Position 0 cannot move left, and -1 (not found) is also rejected here.
                if (rulePosition > 0)
                {
                    var objMoveToLeftRule = ExtractRule(ruleHashCode);
                    // ExtractRule has already removed the rule, so rulePosition - 1 is the
                    // neighbour's slot in the shortened list.
                    GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules.Insert(rulePosition - 1, objMoveToLeftRule);
                    ucMDFCardOrganizer.ReOrderMDFCards(ruleHashCode, rulePosition - 1);
                    UpdateMDFRuleCardsOnScreen();
                }
            }
        }

        /// <summary>
        /// Moves the MDF rule card to the right by one
        /// </summary>
        /// <param name="ruleHashCode">The rule hash code.</param>
        private void ReOrderMDFRuleRight(int ruleHashCode)
        {
            if (GlobalScanner.MDFParameterCat != null)
            {
                var rulePosition = GetRulePosition(ruleHashCode);
                // Compares against the count before extraction, so the last rule and a rule that
                // is not found (-1 passes) are treated differently. The insert at rulePosition + 1
                // lands after the old right neighbour.
                if (rulePosition < (GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules.Count - 1))
                {
                    var objMoveToRightRule = ExtractRule(ruleHashCode);
                    GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules.Insert(rulePosition + 1, objMoveToRightRule);
                    ucMDFCardOrganizer.ReOrderMDFCards(ruleHashCode, rulePosition + 1);
                    UpdateMDFRuleCardsOnScreen();
                }
            }
        }

        /// <summary>
        /// Extracts the rule from the list of rules
        /// </summary>
        /// <param name="ruleHashCode">The rule hash code.</param>
        /// <returns></returns>
        private MDFRule ExtractRule(int ruleHashCode)
        {
            MDFRule retValue = null;
            if (GlobalScanner.MDFParameterCat != null)
            {
                foreach (MDFRule curRule in GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules)
                {
                    if (curRule.GetHashCode() == ruleHashCode)
                    {
                        retValue = curRule;
                        // Safe inside the foreach only because of the break that follows.
                        // Continuing after Remove would throw.
                        GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules.Remove(curRule);
                        break;
                    }
                }
            }
            // Null when the category is null or no rule has this hash.
            return retValue;
        }

        /// <summary>
        ///     Gets the position of the rule within the MDF Rule Set.
        /// </summary>
        /// <param name="ruleHashCode">The rule hash code.</param>
        /// <returns></returns>
        private int GetRulePosition(int ruleHashCode)
        {
            if (GlobalScanner.MDFParameterCat != null)
            {
                var rulePosition = 0;
                foreach (MDFRule curRule in GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules)
                {
                    if (curRule.GetHashCode() == ruleHashCode)
                    {
                        return rulePosition;
                    }
                    rulePosition++;
                }
                // -1 means no rule in the current set has this hash.
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Creates a new MDF Rule
        /// </summary>
        private void CreateANewRule()
        {
            try
            {
                if (GlobalScanner.MDFParameterCat != null)
                {
                    GlobalScanner.MDFParameterCat.UndecodableRulesPresent = false;  //Added for EA40:When pressed on "Create new rule", then it will reset "Config NVS is corrupted" and from next it will reset when set it
                    MDFGlobalData curGlobalData = GlobalScanner.MDFParameterCat.GlobalData;
                    var objCreatedMdfRule = new MDFRule(ref curGlobalData);

                    // With no rule sets at all, set 0 is created from the first known global rule
                    // set, so the lookup below by CurrentRuleSetIndex can find it.
                    if (GlobalScanner.MDFParameterCat.RuleSets.Count == 0)
                    {
                        KeyValuePair<int, MDFRuleSet> rs = GlobalScanner.MDFParameterCat.GlobalData.MDFRuleSets.First();
                        MDFGlobalData ginstance = GlobalScanner.MDFParameterCat.GlobalData;
                        string sName = rs.Value.Name;
                        GlobalScanner.MDFParameterCat.RuleSets.Add(0, new MDFRuleSet(true, 0, sName, ref ginstance, rs.Value.AttributeID));
                    }

                    if (GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules.Count == 0)
                    {
                        // Advanced settings are reset when the first rule goes into an empty set.
                        GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].ReSetAdvancedSettings();
                    }

                    MDFReturnCodes retValue =
                        GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].AddRule(
                            ref objCreatedMdfRule);

                    // The number is taken before incrementing, so the queued card gets the number
                    // it was created with. The error branches below undo the increment.
                    var createdCardCount = CardCount;  //We need to retrieve the global card count with respect to the UI before it changes
                    CardCount++;

                    if (retValue == MDFReturnCodes.Success)
                    {
                        // The card is built at SystemIdle, after pending layout work.
                        // CreateNewCard also names the rule from this number.
                        Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnCreateRuleCardDelegate(CreateNewCard),
                          objCreatedMdfRule, createdCardCount);
                    }
                    else if (retValue == MDFReturnCodes.RuleLimitReached)
                    {
                        var curMessageDialog = new MessageDialog();
                        // The limit dialog is given MaxRulesPerRuleSet to show.
                        curMessageDialog.SetMessageDialogType(MessageDialogType.MDFRuleLimitReached, curGlobalData.MaxRulesPerRuleSet);
                        curMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        curMessageDialog.ShowDialog();
                        CardCount--;
                    }
                    else if (retValue == MDFReturnCodes.NvsFull)
                    {
                        ShowAddRuleMemoryError();
                        CardCount--;
                    }

                    // Runs on success and failure alike, so numbering is consistent even when no
                    // rule was added.
                    UpdateMDFRuleCardsOnScreen();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called when [rule set changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnRuleSetChanged(object sender, RoutedEventArgs e)
        {
            ShowRules();
        }

        /// <summary>
        /// Shows the rules.
        /// </summary>
        private void ShowRules()
        {
            // While undecodable rules are flagged, the cards are left unchanged.
            if (GlobalScanner.MDFParameterCat.UndecodableRulesPresent) return;

            try
            {
                //Null check added.
                if (ucConfigMDFHeader.SelectedRuleSet == null) ucConfigMDFHeader.UpdateRules();

                // SelectedRuleSet must be non-null by now. Otherwise this throws and the catch
                // below swallows it, leaving the old cards in place.
                CurrentRuleSetIndex = ucConfigMDFHeader.SelectedRuleSet.Index;
                ucMDFCardOrganizer.ClearAllCards();
                // Cards are rebuilt from scratch, so numbering restarts at 1.
                CardCount = 1;

                if (GlobalScanner.MDFParameterCat != null &&
                    GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules.Count > 0)
                {
                    ucMDFCardOrganizer.HideMDFIntroScreen();
                    ucMDFCardOrganizer.HideMDFCloneScreen();
                    foreach (var curRule in GlobalScanner.MDFParameterCat.RuleSets[CurrentRuleSetIndex].Rules)
                    {
                        ucMDFCardOrganizer.CreateNewDataCard(GlobalScanner, curRule, CardCount, GlobalScanner.IsCofigRetrivedFromScanner);
                        CardCount++;
                    }
                }
                else if (GlobalScanner.MDFParameterCat.RuleSets.Any(o => o.Value.Rules.Any()))   //A rule is present in any of the rule sets.
                {
                    // An empty set while other sets hold rules gets a fresh rule at once instead
                    // of the intro screen.
                    CreateANewRule();
                }
                else
                {
                    // Only when no rule set holds any rules does the intro screen show.
                    ucMDFCardOrganizer.ShowMDFIntroScreen();
                    ucConfigMDFHeader.ShowIntroMenu();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Called when [create new rule event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCreateNewRuleEvent(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.MDFParameterCat.UndecodableRulesPresent)
            {
                //this is to show the prompt saying undecodable rules are present
                //proceed with further cleanup and creation of new rules
                var sampleErrMsg = new MessageDialog();
                sampleErrMsg.SetMessageDialogType(MessageDialogType.ConfigMdfErr2482, GlobalScanner);
                sampleErrMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                sampleErrMsg.ShowDialog();
                // Only an OK answer clears the undecodable state and creates the rule. Any other
                // answer leaves things as they were.
                if (sampleErrMsg.ActionType == MessageActionType.OK)
                {
                    ucMDFCardOrganizer_OnCreateNewRule();
                }
            }
            else
            {
                //this is the normal creation of new rule operation
                CreateANewRule();
            }
        }

        /// <summary>
        ///     Called when [memory view event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnMemoryViewEvent(object sender, RoutedEventArgs e)
        {
            var curMessageDialog = new MessageDialog();
            curMessageDialog.SetMessageDialogType(MessageDialogType.MDFMemoryGraph, GlobalScanner.MDFParameterCat);
            curMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            curMessageDialog.ShowDialog();
        }

        /// <summary>
        ///     Shows the add rule memory error.
        /// </summary>
        private void ShowAddRuleMemoryError()
        {
            var curMessageDialog = new MessageDialog();
            curMessageDialog.SetMessageDialogType(MessageDialogType.MDFRuleMemoryFull,
                GlobalScanner.MDFParameterCat.Memory);
            curMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            curMessageDialog.ShowDialog();
        }

        /// <summary>
        ///     Called when [back button event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBackButtonEvent(object sender, RoutedEventArgs e)
        {
            RaiseChangeItemEvent(ConfigurationGenericActions.BackToSummary);
        }

        private void RaiseChangeItemEvent(ConfigurationGenericActions areaChoice)
        {
            //Build the event arguments with/without data
            var myEvent = new NGConfigChangeItemRoutedEventArgs();
            myEvent.ChangeItem = areaChoice;

            myEvent.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;

            //Raise the event
            myEvent.Source = this;
            RaiseEvent(myEvent);
        }

        /// <summary>
        ///     Creates the new card.
        /// </summary>
        /// <param name="rule">The rule.</param>
        /// <param name="cardCount">The card count.</param>
        private void CreateNewCard(MDFRule rule, int cardCount)
        {
            // New rules are named from the localized unknown-rule text plus the card number, for
            // example "<text> 3".
            rule.Name = NGConfigTabContentRes.UnknownRule + " " + cardCount;
            ucConfigMDFHeader.ShowMDFMenu();
            ucMDFCardOrganizer.CreateNewDataCard(GlobalScanner, rule, cardCount);
        }
        
        /// <summary>
        ///     Called when [MDF rule card event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnMDFRuleCardEvent(object sender, RoutedEventArgs e)
        {
            var cardEventArgs = e as NGDynamicRoutedEventArgs;
            if (cardEventArgs != null)
            {
                // ControlHash carries the rule's hash code that was stored in the card's Tag.
                // Other actions are ignored.
                switch ((InCardRuleActions) cardEventArgs.EnumeratedValue)
                {
                    case InCardRuleActions.DeleteRule:
                        RemoveMDFRule(cardEventArgs.ControlHash);
                        break;
                    case InCardRuleActions.MoveRuleToLeft:
                        ReOrderMDFRuleLeft(cardEventArgs.ControlHash);
                        break;
                    case InCardRuleActions.MoveRuleToRight:
                        ReOrderMDFRuleRight(cardEventArgs.ControlHash);
                        break;
                }
            }
        }

        public void SetDefaultRuleSet(int ruleSetToShow)
        {
            DefaultRuleSet = ruleSetToShow;
        }

        public void UpdateMDFRuleView()
        {
            ucConfigMDFHeader.UpdateRules();
        }

        /// <summary>
        ///     Builds the rule sets.
        /// </summary>
        /// <param name="RuleSetCollection">The rule set collection.</param>
        private void BuildRuleSets(Dictionary<int, MDFRuleSet> RuleSetCollection)
        {
            ucConfigMDFHeader.cbRuleSets.Items.Clear();
            var curScanner = GlobalScanner;
            ucConfigMDFHeader.SetScanner(ref curScanner);
            ShowRules();
        }

        /// <summary>
        ///     Sets the global scanner.
        /// </summary>
        /// <param name="GlobalScanner">The global scanner.</param>
        public void SetGlobalScanner(ref Scanner GlobalScanner)
        {
            // A scanner without MDFParameterCat is ignored completely, and GlobalScanner is not
            // assigned.
            if (GlobalScanner.MDFParameterCat != null)
            {
                // Setting the dependency property also triggers GlobalScannerPropertyChanged,
                // which rebuilds the rule sets.
                this.GlobalScanner = GlobalScanner;

                LayoutRoot.DataContext = GlobalScanner.MDFParameterCat;

                // Default takes priority over the undecodable-rules clone view when both apply.
                if (this.GlobalScanner.MDFParameterCat.IsDefault)
                {
                    ucMDFCardOrganizer.ShowMDFIntroScreen();
                    ucConfigMDFHeader.ShowIntroMenu();
                    GlobalScanner.MDFParameterCat.MDFSetting = DataFormattingSettings.Default;
                }
                else if (this.GlobalScanner.MDFParameterCat.UndecodableRulesPresent)
                {
                    ucMDFCardOrganizer.ShowMDFCloneScreen();
                    ucConfigMDFHeader.ShowCloneMenu();
                    GlobalScanner.MDFParameterCat.MDFSetting = DataFormattingSettings.Clone;
                }
            }
        }
    }
}
