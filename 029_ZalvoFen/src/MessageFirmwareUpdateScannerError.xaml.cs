/*
 * Displays an error message in a user control with a single cancel button. The click handler
 * passes the CLOSE action to a helper, which packs it into NGMessageRoutedEventArgs and raises
 * NGMessageRoutedEvent. The host of the dialog, not this control, decides how the message goes
 * away.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;

using NGReportGen;

using System.Printing;                  // The API for accessing mostly everything to do with printing.


namespace ZalvoFen
{
    public partial class MessageFirmwareUpdateScannerError : UserControl
    {
        #region Class Variables
        #endregion

        #region Constructors
        public MessageFirmwareUpdateScannerError()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CLOSE);
        }
        #endregion
        //==================================================================


        #region Class Method

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Each click creates a new args object, so every raised event is independent. Setting
            // Action is what lets a handler tell CLOSE apart from other actions that share the
            // same routed event.
            NGMessageRoutedEventArgs routedEventArgs = new NGMessageRoutedEventArgs();
            routedEventArgs.Action = action;
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(routedEventArgs);
        }
        #endregion
    }
}
