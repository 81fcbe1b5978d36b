/*
 * Shows a read-only help text for MDF advanced settings, split over six text blocks. OK reports a
 * Close action through the shared NG message routed event. Copy puts the whole text on the
 * clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using MeltaLor;
using System.Windows.Controls.Primitives;
using DorriLia;

namespace ZalvoFen
{
    public partial class MessageMDFAdvHelp : UserControl
    {

        public MessageMDFAdvHelp()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Close);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The six blocks are copied as three pairs. A blank line follows each pair, so the
            // copied text ends with a trailing empty line.
            System.Windows.Clipboard.SetText(
                tbkUserMessage1.Text + Environment.NewLine +
                tbkUserMessage2.Text + Environment.NewLine +
                Environment.NewLine +
                tbkUserMessage3.Text + Environment.NewLine +
                tbkUserMessage4.Text + Environment.NewLine +
                Environment.NewLine +
                tbkUserMessage5.Text + Environment.NewLine +
                tbkUserMessage6.Text + Environment.NewLine +
                Environment.NewLine
                );
        }

        /// <summary>
        /// Raises NGMessageRoutedEvent from this control, carrying the button's action, so whatever
        /// hosts the control can respond.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventArg);
        }

    }
}
