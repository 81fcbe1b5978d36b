/*
 * Shows help for MDF pattern matching. OK reports a Close action through the shared NG message
 * routed event. Copy builds its clipboard text from localized resource strings, not from the
 * on-screen text blocks.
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
    public partial class MessageMDFPatternMatchHelp : UserControl
    {

        public MessageMDFPatternMatchHelp()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Close);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Each heading is joined to its description with no separator. The two pairs are split
            // by one blank line, and the text has no trailing newline.
            System.Windows.Clipboard.SetText(
                ZalvoFen.Properties.ZalvoFenRes.RequiredForMatch346 +
                ZalvoFen.Properties.ZalvoFenRes.ThisFieldIdentifiesT_Message923 + Environment.NewLine +
                Environment.NewLine +
                ZalvoFen.Properties.ZalvoFenRes.NotPartOfMatch300 +
                ZalvoFen.Properties.ZalvoFenRes.ThisFieldIdentifiesT_Message919);
        }

        /// <summary>
        /// Places the action on new event args and raises NGMessageRoutedEvent from this control
        /// for any element listening for it.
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
