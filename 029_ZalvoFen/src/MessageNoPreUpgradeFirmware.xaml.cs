using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    ///<summary>
    ///No pre-upgrade firmware dialog.
    ///</summary>
    public partial class MessageNoPreUpgradeFirmware : UserControl
    {
        #region Constructor

        ///<summary>
        ///No pre-upgrade firmware dialog.
        ///</summary>
        public MessageNoPreUpgradeFirmware()
        {
            // InitializeComponent must run first, because the button's click handler is attached
            // through the markup it loads.
            this.InitializeComponent();
        }

        #endregion

        #region Events

        ///<summary>
        ///Close the dialog.
        ///</summary>
        ///<param name="sender">The object that invoke this event.</param>
        ///<param name="e">Event arguments.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel reports NONE, so the host closes the dialog without taking any further
            // action. This is the dialog's only way out.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NONE);
        }

        #endregion


        #region Methods

        ///<summary>
        ///Method to raise an event from current dialog.
        ///</summary>
        ///<param name="action">Action performed on dialog (i.e. what the button on current dialog represent).</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The dialog does not close itself. It raises a routed event that bubbles up, and the
            // host reads Action to decide what to do next.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion

    }
}
