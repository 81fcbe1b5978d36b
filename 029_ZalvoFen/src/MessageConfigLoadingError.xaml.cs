using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    ///<summary>
    ///Configuration Loading Event Error occurs when application retrieve data from Configuration files.
    ///</summary>
    public partial class MessageConfigLoadingError : UserControl
    {
        #region Constructor

        ///<summary>
        ///Configuration Loading Error dialog.
        ///</summary>
        public MessageConfigLoadingError()
        {
            // InitializeComponent must run first, since the button handlers and the copy action
            // rely on the named text blocks it creates from the markup.
            this.InitializeComponent();
        }

        #endregion

        #region Control Events

        ///<summary>
        ///Close current dialog.
        ///</summary>
        ///<param name="sender">The object that invoke this event.</param>
        ///<param name="e">Event arguments.</param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel reports NONE, so the host closes the dialog without taking any further
            // action.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NONE);
        }

        /// <summary>
        /// Copy message content to windows clipboard as a string.
        /// </summary>
        /// <param name="sender">The object that invoke this event.</param>
        /// <param name="e">Event arguments.</param>
        private void BtnCTC_Click(object sender, RoutedEventArgs e)
        {
            // The two message parts are joined with no separator between them, and one trailing
            // newline is added. Any spacing between them must already be in the text itself.
            Clipboard.SetText(tbkUserMessage1.Text + tbkUserMessage2.Text + Environment.NewLine);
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
