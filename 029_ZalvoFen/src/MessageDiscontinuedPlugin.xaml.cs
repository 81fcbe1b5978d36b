/*
 * A message body that names a plugin which is no longer supported and points to where the correct
 * one can be downloaded. Its single Cancel button reports back through the routed message event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageDiscontinuedPlugin : UserControl
    {
        #region Constructors
        public MessageDiscontinuedPlugin(string pluginName) {
            InitializeComponent();
            // The message is built from resource strings, with the plugin name in quotes between
            // them and two line breaks before the download hint. A null pluginName shows as empty
            // quotes, because string concatenation treats null as empty.
            tbkUserMessage.Text = ZalvoFen.Properties.ZalvoFenRes.ThisPlugin + " \"" + pluginName + "\" " + ZalvoFen.Properties.ZalvoFenRes.IsNoLongerSupported_Message447 + System.Environment.NewLine + System.Environment.NewLine +ZalvoFen.Properties.ZalvoFenRes.ToDownloadTheCorrect_Message913;
        }

        #endregion Constructors
        #region Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion Event Handlers
        #region Helper Methods
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action) {
            NGMessageRoutedEventArgs e = new NGMessageRoutedEventArgs();
            e.Action = action;
            e.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(e);
        }

        #endregion Helper Methods
    }
}
