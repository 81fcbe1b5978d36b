/*
 * Warning control whose only action is cancel. Its button handler raises the shared
 * NGMessageRoutedEvent with the Cancel action, so the hosting element decides what closing means.
 * The control keeps no state, and the event args carry nothing beyond that action.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DL_AddDisabledFieldWarning.xaml
    /// </summary>
    public partial class DL_AddDisabledFieldWarning : UserControl
    {
        public DL_AddDisabledFieldWarning()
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
