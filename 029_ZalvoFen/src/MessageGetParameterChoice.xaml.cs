/*
 * Presents two view choices plus cancel and copy buttons. Each of the three action buttons maps to
 * one MessageActionType value (GETPARAMETERUSBVIEW, GETPARAMETERBLUETOOTHVIEW or CLOSE) and raises
 * it through the shared NGMessageRoutedEvent, leaving the next step to an ancestor handler. The
 * copy button works locally instead: it joins the text of the message blocks into copyMessage and
 * places the result on the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using NGHelp;

using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageGetParameterChoice : UserControl
    {
        #region Class Variables
        /// <summary>
        /// Rebuilt on every copy click, so its empty starting value is never what gets copied.
        /// </summary>
        string copyMessage = "";
        #endregion

        #region Constructors
        public MessageGetParameterChoice()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers

        private void btnUSB_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.GETPARAMETERUSBVIEW);
        }
        private void btnRS232_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.GETPARAMETERBLUETOOTHVIEW);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CLOSE);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs routedEventArgs = new NGMessageRoutedEventArgs();
            routedEventArgs.Action = action;
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(routedEventArgs);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Double CRLFs separate the two paragraphs from their three points each, and single
            // CRLFs separate the points, which gives Windows line endings when the text is pasted.
            copyMessage = tbkUserMessage.Text + "\r\n\r\n"+ 
                UserMsg1Point1.Text + "\r\n" +
                UserMsg1Point2.Text + "\r\n" + 
                UserMsg1Point3.Text + "\r\n\r\n" +
                tbkUserMessage2.Text + "\r\n\r\n" +
                UserMsg2Point1.Text + "\r\n" +
                UserMsg2Point2.Text + "\r\n" + 
                UserMsg2Point3.Text;
            
            Clipboard.SetText(copyMessage);
        }

        #endregion
        //==================================================================


    }
}
