/*
 * Code-behind for a three-way warning control about unsaved SMS data. The caller sets the package
 * name to show, and each of Yes, No and Cancel raises the shared NGMessage routed event carrying
 * its own action value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;
using NGCompositeControls;
using System.Windows.Threading;

namespace ZalvoFen
{
    #region MessageSavedUnsavedSMSDataWarning

    public partial class MessageSavedUnsavedSMSDataWarning : UserControl
    {
        public MessageSavedUnsavedSMSDataWarning()
        {
            InitializeComponent();
        }

        public void SetPackageName(string Name)
        {
            // The leading space separates the name from the text before it in the markup, so the
            // caller should pass the name without padding.
            spnFileName.Text = " " + Name;
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // No, Yes and Cancel each send a distinct action, so the host can tell declining to
            // save apart from abandoning the operation.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.No);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventargs = new NGMessageRoutedEventArgs();
            eventargs.Action = action;
            eventargs.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            // The event routes up from this control to whatever element hosts the dialog.
            this.RaiseEvent(eventargs);
        }
    }
    #endregion 
}
