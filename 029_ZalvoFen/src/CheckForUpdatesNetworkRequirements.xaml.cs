/*
 * Shows network requirements for update checks. Hyperlinks open in the system browser, and the
 * copy button puts the message on the clipboard. Cancel does not close anything here; it raises
 * the shared routed event with the Cancel action for the host to handle.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for CheckForUpdatesNetworkRequirements.xaml
    /// </summary>
    public partial class CheckForUpdatesNetworkRequirements : UserControl
    {
        public CheckForUpdatesNetworkRequirements()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Shell execution opens the absolute URI with the default handler. Handled is set
                // only if that start succeeds; otherwise the exception message is shown in an
                // error box.
                Process.Start(new ProcessStartInfo
                {
                    FileName = e.Uri.AbsoluteUri,
                    UseShellExecute = true
                });
                e.Handled = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show($"An error occurred while trying to open the link: {ex.Message}", "Navigation Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The clipboard gets the message run's text and then a fixed support article address,
            // each followed by a line break.
            Clipboard.SetText(tbkUserMessageRun.Text + Environment.NewLine + "https://support.example/s/article/000030664" + Environment.NewLine);
        }
    }
}
