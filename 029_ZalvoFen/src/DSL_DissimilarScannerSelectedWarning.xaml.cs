/*
 * Warning control whose only response is cancel. Its click handler hands the Cancel action to a
 * helper, which fills new NGMessageRoutedEventArgs with that action and the shared routed event
 * and raises them. Closing and any follow-up are left to whatever handles the event.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DSL_DissimilarScannerSelectedWarning.xaml
    /// </summary>
    public partial class DSL_DissimilarScannerSelectedWarning : UserControl
    {
        public DSL_DissimilarScannerSelectedWarning()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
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
