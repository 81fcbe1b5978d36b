/*
 * Confirmation panel for resetting a statistics category: ticking the check box enables the OK
 * button, and clearing it disables the button again. OK and Cancel do no work here; each raises
 * the NGMessage routed event with its own action value, and the handler of that event decides what
 * happens.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for StatisticsResetCategory.xaml
    /// </summary>
    public partial class StatisticsResetCategory : UserControl
    {
        public StatisticsResetCategory()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ClearOkButton.IsEnabled = true;
        }
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ClearOkButton.IsEnabled = false;
        }
        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.STATRESETCATEGORY);
        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CancelButtonClicked);
        }

        /// <summary>
        /// Fills the args with the given action and raises them from this control, so the event
        /// routes up to whichever element handles it.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
