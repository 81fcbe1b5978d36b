using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DorriLia;
using ZalvoFen;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using MeltaLor.Properties;

namespace NGConfigTabContent
{
    public partial class ConfigMDFCardOrganizer
    {
        /// <summary>
        /// Signature of the OnCreateNewRule event, which the organizer re-raises when the
        /// introduction screen asks for a new rule.
        /// </summary>
        public delegate void CreateNewRuleDelegate();

        /// <summary>
        /// Lets BringCardToView be queued on the dispatcher with the zero-based card index.
        /// </summary>
        private delegate void OnBringToViewDelegate(int arg);

        /// <summary>
        /// Event which gets raised when a new rule creation is asked for by the MDF Introduction screen
        /// </summary>
        public event CreateNewRuleDelegate OnCreateNewRule;

        /// <summary>
        /// Event wiring runs after InitializeComponent because it subscribes to MDFIntroPanel,
        /// which the XAML creates.
        /// </summary>
        public ConfigMDFCardOrganizer()
        {
            InitializeComponent();

            GenerateEventHandlers();
        }

        /// <summary>
        ///     Shows the MDF introduction screen.
        /// </summary>
        public void ShowMDFIntroScreen()
        {
            // Set on every show, so each time the intro screen appears it gets IsSingleClick true
            // again.
            MDFIntroPanel.IsSingleClick = true;
            MDFIntroPanel.Visibility = Visibility.Visible;
        }

        public void ShowMDFCloneScreen()
        {
            MDFClonePanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     Clears all cards.
        /// </summary>
        public void ClearAllCards()
        {
            spMDFCardArranger.Children.Clear();
        }

        /// <summary>
        ///     Hides the MDF introduction screen.
        /// </summary>
        public void HideMDFIntroScreen()
        {
            MDFIntroPanel.Visibility = Visibility.Collapsed;
        }

        public void HideMDFCloneScreen()
        {
            MDFClonePanel.Visibility = Visibility.Collapsed;
        }
        
        /// <summary>
        /// Same as the four-argument overload with isAlignToLeft false.
        /// </summary>
        public void CreateNewDataCard(Scanner objScanner, MDFRule objNewRuleCard, int cardNumber)
        {
            CreateNewDataCard(objScanner, objNewRuleCard, cardNumber, false);
        }

        /// <summary>
        ///     Creates the new data card.
        /// </summary>
        /// <param name="objScanner"> The current Scanner being used.</param>
        /// <param name="objNewRuleCard">The rule being created</param>
        /// <param name="cardNumber">The number of the card to be created</param>
        /// <param name="isAlignToLeft">Whether the card view is aligned to the left</param>
        public void CreateNewDataCard(Scanner objScanner, MDFRule objNewRuleCard, int cardNumber, bool isAlignToLeft)
        {
            // Adding a card means the rule set is no longer empty, so the intro and clone
            // overlays, which sit on top of the card strip in the grid, are hidden first.
            if (MDFIntroPanel.Visibility == Visibility.Visible)
            {
                HideMDFIntroScreen();
            }

            if (MDFClonePanel.Visibility == Visibility.Visible)
            {
                HideMDFCloneScreen();
            }

            spMDFCardArranger.Children.Add(BuildRuleCard(objScanner, objNewRuleCard, cardNumber));
            // Runs after every add so only the first card loses its move-left button and only the
            // last its move-right button.
            ResetNavigationButtons();

            // Before the control is loaded there is no layout to scroll, so the scroll steps are
            // skipped.
            if (IsLoaded)
            {
                // Queued at SystemIdle so the new card has been measured and arranged before it is
                // scrolled to. cardNumber is one-based, so card 3 is child index 2.
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnBringToViewDelegate(BringCardToView), cardNumber - 1);

                if (isAlignToLeft)
                {
                    // Scrolls to the offset the viewer already has, so this call does not move the
                    // view by itself.
                    svMDFCardArranger.ScrollToHorizontalOffset(svMDFCardArranger.HorizontalOffset);
                }
            }
        }

        /// <summary>
        /// Generates the event handlers.
        /// </summary>
        private void GenerateEventHandlers()
        {
            // Subscribes once, from the constructor, so the intro screen's request reaches
            // OnCreateNewRule.
            MDFIntroPanel.OnCreateNewRule += MDFIntroPanel_OnCreateNewRule;
        }

        /// <summary>
        /// Handles the OnCreateNewRule event of the MDFIntroPanel control.
        /// This being a syncronous call, this in turn raises an OnCreateNewRule event for people subscribing to this event of this class.
        /// </summary>
        private void MDFIntroPanel_OnCreateNewRule()
        {
            //Raise the CreateNewRuleDelegate event.
            if (OnCreateNewRule != null) OnCreateNewRule();
        }

        /// <summary>
        /// Resets the first and last flags on every card from its position in the panel. With one
        /// card that card is both first and last. With three cards the flags are first, neither,
        /// last.
        /// </summary>
        private void ResetNavigationButtons()
        {
            int i = 0;
            foreach (object oElem in spMDFCardArranger.Children)
            {
                var curCardElem = oElem as ConfigMDFRuleCard;
                if (curCardElem != null)
                {
                    if (i == 0)
                    {
                        curCardElem.IsFirstCard = true;
                        curCardElem.IsLastCard = (spMDFCardArranger.Children.Count == 1);
                    }
                    else if (i == spMDFCardArranger.Children.Count - 1)
                    {
                        curCardElem.IsLastCard = true;
                        curCardElem.IsFirstCard = false;
                    }
                    else
                    {
                        curCardElem.IsLastCard = false;
                        curCardElem.IsFirstCard = false;
                    }

                    // Only ConfigMDFRuleCard children are counted, but the last-card test compares
                    // against the count of all children.
                    i++;
                }

            }
        }

        /// <summary>
        ///     Builds the rule card.
        /// </summary>
        /// <param name="RuleObject">The rule object.</param>
        /// <param name="CardNumber">The card number.</param>
        /// <returns> The newly created Rule card</returns>
        private ConfigMDFRuleCard BuildRuleCard(Scanner objScanner, MDFRule RuleObject, int CardNumber)
        {
            var retValue = new ConfigMDFRuleCard();
            retValue.LoadMDFRule(objScanner, RuleObject, CardNumber);
            // The rule's hash code becomes the card's key. RemoveRuleCard, UpdateRuleNumber and
            // ReOrderMDFCards all find cards by it, and ConfigMDFContent matches the same value
            // against the rules.
            retValue.Tag = RuleObject.GetHashCode();
            return retValue;
        }

        /// <summary>
        /// index is zero-based. Out-of-range indexes are ignored, because a stored rule set can
        /// hold fewer rules than the card number asked for.
        /// </summary>
        public void BringCardToView(int index)
        {
            //Sometimes the ruleset created prior scanner's firmware is updated has lesser number of rules than what is defined by updated firmware.
            //For example: OS ruleset in NGV09.2 has 44 rules but new firmware has more than 50 rules.
            if(index>=0 && index < spMDFCardArranger.Children.Count)
            {
                ((ConfigMDFRuleCard)spMDFCardArranger.Children[index]).BringIntoView();
            }
        }

        /// <summary>
        ///     Removes the rule card.
        /// </summary>
        /// <param name="RuleHashCode">The rule hash code.</param>
        public void RemoveRuleCard(int RuleHashCode)
        {
            // The loop breaks right after Remove because changing the children collection ends the
            // enumeration. Only the first card with a matching tag is removed.
            foreach (UIElement curElem in spMDFCardArranger.Children)
            {
                if (Convert.ToInt32(((ConfigMDFRuleCard) curElem).Tag) == RuleHashCode)
                {
                    spMDFCardArranger.Children.Remove(curElem);
                    break;
                }
            }
            // Flags are recomputed even when no card matched.
            ResetNavigationButtons();
        }

        public bool IsRuleSetEmpty()
        {
            if (spMDFCardArranger.Children.Count == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Updates the rule number.
        /// </summary>
        /// <param name="RuleHashCode">The rule hash code.</param>
        /// <param name="RuleNumber">The rule number.</param>
        public void UpdateRuleNumber(int RuleHashCode, int RuleNumber)
        {
            // Every card with a matching tag is renumbered, not only the first.
            foreach (UIElement curElem in spMDFCardArranger.Children)
            {
                if (Convert.ToInt32(((ConfigMDFRuleCard) curElem).Tag) == RuleHashCode)
                {
                    ((ConfigMDFRuleCard) curElem).ucConfigMDFCardNavigate.UpdateRuleNumber(RuleNumber);
                }
            }
        }

        /// <summary>
        ///     Moves the rule card to a new position.
        /// </summary>
        /// <param name="RuleHashCode">The rule hash code.</param>
        public void ReOrderMDFCards(int RuleHashCode, int NewPosition)
        {
            // NewPosition must be within 0..Count-1 after the removal, or Insert throws. Callers
            // pass the position of one neighbour.
            foreach (UIElement curElem in spMDFCardArranger.Children)
            {
                if (Convert.ToInt32(((ConfigMDFRuleCard) curElem).Tag) == RuleHashCode)
                {
                    var curRuleToOrder = curElem as ConfigMDFRuleCard;
                    spMDFCardArranger.Children.Remove(curElem);
                    // The card is removed before it is inserted, so NewPosition counts positions
                    // in the list without it. Moving from 2 to 1 means remove at 2, then insert at
                    // 1.
                    spMDFCardArranger.Children.Insert(NewPosition, curRuleToOrder);
                    break;
                }
            }
            ResetNavigationButtons();
        }

        /// <summary>
        /// Returns false only when the dialog closes through its checkbox action. Every other way
        /// of closing returns true.
        /// </summary>
        public bool ShowMdfHelpPopup(bool ShowCheckbox)
        {
            var mdfHelpPopup = new MessageDialog();
            mdfHelpPopup.SetMessageDialogType(MessageDialogType.MDFStartHelp, ShowCheckbox);
            mdfHelpPopup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            mdfHelpPopup.ShowDialog();

            if (mdfHelpPopup.ActionType == MessageActionType.CheckBox)
            {
                return false;
            }

            return true;
        }
    }
}
