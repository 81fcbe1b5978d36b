/*
 * Warning control whose single button only cancels. The handler creates NGMessageRoutedEventArgs,
 * sets the Cancel action and the shared routed event, and raises them from this control. The
 * element hosting this warning reacts to the event, since nothing else happens in this code.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DSL_CradleSelectedWarning.xaml
    /// </summary>
    public partial class DSL_CradleSelectedWarning : UserControl
    {
        public DSL_CradleSelectedWarning()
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
