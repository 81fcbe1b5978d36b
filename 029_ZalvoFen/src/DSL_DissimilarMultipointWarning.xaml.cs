/*
 * Warning control with one cancel button and no stored state. Pressing it raises the shared
 * NGMessageRoutedEvent with MessageActionType.Cancel, built fresh for each click. A hosting dialog
 * must listen for that routed event to dismiss the warning or act on it.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DSL_DissimilarMultipointWarning.xaml
    /// </summary>
    public partial class DSL_DissimilarMultipointWarning : UserControl
    {
        public DSL_DissimilarMultipointWarning()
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
