/*
 * Gender format editing control whose code-behind handles only cancellation. Pressing cancel
 * raises NGMessageRoutedEvent from this control with the Cancel action set on fresh args. The host
 * that listens for that event is what closes the dialog; no selection or state lives here.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DL_EditGenderFormat.xaml
    /// </summary>
    public partial class DL_EditGenderFormat : UserControl
    {
        public DL_EditGenderFormat()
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
