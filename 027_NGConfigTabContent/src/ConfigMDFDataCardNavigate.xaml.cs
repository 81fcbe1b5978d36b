/*
 * Shows one rule card's label and lets the user reorder or delete that rule by raising a bubbling
 * routed event for a parent container to handle. A caller assigns the rule hash and display number
 * through SetRuleValues, then enables or disables the left and right buttons to fit the card's
 * position. Each action packs the hash and an action value into NGDynamicRoutedEventArgs and
 * raises it from this card. Deletion first needs the user's confirmation.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using NGCompositeControls;
using ZalvoFen;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigMDFDataCardNavigate.xaml
    /// </summary>
    public partial class ConfigMDFDataCardNavigate : UserControl
    {
        #region Events
        public static readonly RoutedEvent MDFRuleCardEvent = EventManager.RegisterRoutedEvent("MDFRuleCard", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigMDFDataCardNavigate));
        public event RoutedEventHandler ADFRuleCard
        {
            add { AddHandler(MDFRuleCardEvent, value); }
            remove { RemoveHandler(MDFRuleCardEvent, value); }
        }
        #endregion

        #region Local Data
        /// <summary>
        /// Stays -1 until SetRuleValues runs, so a click before then reports -1 as the rule.
        /// </summary>
        private int RuleHash = -1;  
        #endregion

        #region Constructor
        public ConfigMDFDataCardNavigate()
        {
            InitializeComponent();
        }
        #endregion

        #region UI Updates

        public void EnableMoveLeft()
        {
            btnMDFCardOrderLeft.IsEnabled = true;
        }

        public void DisableMoveLeft()
        {
            btnMDFCardOrderLeft.IsEnabled = false;
        }

        public void EnableMoveRight()
        {
            btnMDFCardOrderRight.IsEnabled = true;
        }

        public void DisableMoveRight()
        {
            btnMDFCardOrderRight.IsEnabled = false;
        }

        /// <summary>
        /// Only the hash is sent with events, so handlers can identify the rule even as display
        /// numbers shift; for example, (3, 4711) shows "Rule 3" and raises events carrying 4711.
        /// </summary>
        public void SetRuleValues(int DisplayNumber, int RuleHashCode)
        {
            RuleHash = RuleHashCode;
            tbkMDFCardNumber.Text = "Rule " + DisplayNumber.ToString();
        }

        public void UpdateRuleNumber(int displayNumber)
        {
            tbkMDFCardNumber.Text = "Rule " + displayNumber.ToString();
        }

        #endregion

        #region UI Control Events
        private void btnMDCardOrderLeft_Click(object sender, RoutedEventArgs e)
        {

            BuildMDFCardEvent(MeltaLor.GlobalEnumerations.InCardRuleActions.OrderLeft);
        }

        private void btnMDCardOrderRight_Click(object sender, RoutedEventArgs e)
        {

            BuildMDFCardEvent(MeltaLor.GlobalEnumerations.InCardRuleActions.OrderRight);
        }

        private void BuildMDFCardEvent(MeltaLor.GlobalEnumerations.InCardRuleActions actionType)
        {
            // Handlers tell cards apart by ControlHash and read the requested action from
            // EnumeratedValue.
            NGDynamicRoutedEventArgs newArgs = new NGDynamicRoutedEventArgs();
            newArgs.ControlHash = RuleHash;
            newArgs.EnumeratedValue = actionType;
            newArgs.RoutedEvent = MDFRuleCardEvent;
            newArgs.Source = this;
            this.RaiseEvent(newArgs);
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog CustomMessage = new MessageDialog();
            CustomMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigMDFSingleRuleRemoval, null);
            CustomMessage.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
           
            // ShowDialog blocks until the dialog closes, so ActionType is read only after the user
            // answers; any answer but Yes raises nothing.
            CustomMessage.ShowDialog();
            if (CustomMessage.ActionType == GlobalEnumerations.MessageActionType.Yes)
            {
                BuildMDFCardEvent(GlobalEnumerations.InCardRuleActions.Delete);
            }
        }
 
        #endregion

    }
}
