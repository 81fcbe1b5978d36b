/*
 * Code-behind for a Yes/No warning control about an incomplete SMS package. Each button raises the
 * shared NGMessage routed event with its action so the hosting dialog can decide whether to
 * continue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using NGCompositeControls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    #region MessageSMSPackageIncompleteWarning

    public partial class MessageSMSPackageIncompleteWarning : UserControl
    {

        public MessageSMSPackageIncompleteWarning()
        {
            InitializeComponent();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // The No button reports Cancel rather than No, so the host handles it the same way as
            // dismissing the dialog.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Yes is the only action here that lets the caller proceed with the incomplete
            // package.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventargs = new NGMessageRoutedEventArgs();
            eventargs.Action = action;
            eventargs.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventargs);
        }

    }
    #endregion
}
