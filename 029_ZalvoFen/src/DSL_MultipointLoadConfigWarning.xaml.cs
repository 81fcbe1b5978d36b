/*
 * Warning control that offers two choices instead of a plain cancel. The AllScanners button and
 * the SelectedScanner button each raise the shared NGMessageRoutedEvent with their own action
 * value. Acting on that choice is left to the host handling the event. The control keeps no state,
 * so only the action in the args tells the two buttons apart.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DSL_MultipointLoadConfigWarning.xaml
    /// </summary>
    public partial class DSL_MultipointLoadConfigWarning : UserControl
    {
        public DSL_MultipointLoadConfigWarning()
        {
            InitializeComponent();
        }

        private void btnAllScanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.AllScanners);
        }

        private void btnSelectedScanner_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.SelectedScanner);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
