using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;


namespace ZalvoFen
{
    ///<summary>
    ///Dialog that will be displayed by Administrator mode when Prohibited text are being used.
    ///</summary>
    public partial class MessageProhibitedNameUsed : UserControl
    {
        #region Constructor

        ///<summary>
        ///Dialog that will be displayed by Administrator mode when Prohibited text are being used.
        ///</summary>
        public MessageProhibitedNameUsed()
        {
            // InitializeComponent must run first, because the OK button's click handler is
            // attached through the markup it loads.
            this.InitializeComponent();
        }

        #endregion

        #region Events

        ///<summary>
        ///Confirm and close current dialog.
        ///</summary>
        ///<param name="sender">The object that invoke this event.</param>
        ///<param name="e">Event arguments</param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // OK reports the specific ADMIN_PROHIBITED_CHARACTERS action rather than a general
            // one, so the host can tell this confirmation apart from other dialogs.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.ADMIN_PROHIBITED_CHARACTERS);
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
