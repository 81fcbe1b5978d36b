/*
 * Waits for a plugin check for the given scanner on a background thread and then closes the dialog
 * by raising the shared message routed event. The constructor stores the scanner and starts a
 * thread that passes the scanner's Model and Firmware to a CheckForSpecificPlugin. The thread then
 * polls the checker's state once a second, for at most 30 rounds, and asks it to download when a
 * new file is ready. The dialog closes positively only when the checker reports
 * NothingFoundPlugin. A Canceled state or running out of rounds closes it negatively, as do the
 * close button and ClosingDialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using System.Threading;
using NGCheckForUpdates;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFPluginDownload.xaml
    /// </summary>
    public partial class MessageADFPluginDownload : UserControl
    {
        /// <summary>
        /// Read only by the background check, which needs its Model and Firmware; it is set before
        /// the thread starts.
        /// </summary>
        private RSMScanner targetScanner = null;


        public MessageADFPluginDownload(RSMScanner scanner)
        {
            this.InitializeComponent();
            this.targetScanner = scanner;

            // in a new thread start the plugin check
            Thread th = new Thread(this.CheckExactPluginForAdf);
            // The constructor returns at once, so the dialog is shown while the check runs; the
            // result arrives later as a routed event.
            th.Start();
        }


        /// <summary>
        /// Lets the host close the dialog from code, with the same negative action as the close
        /// button.
        /// </summary>
        public void ClosingDialog()
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        /// <summary>
        /// The Action tells the handler which way the dialog closed; both paths go through the same
        /// routed event.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // raise the RoutedEvent
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void CheckExactPluginForAdf()
        {
            CheckForSpecificPlugin checker = new CheckForSpecificPlugin();
            checker.StartCheckForUpdate(this.targetScanner.Model, this.targetScanner.Firmware);

            // Stays false unless NothingFoundPlugin is seen, so leaving the loop after all 30
            // rounds leads to a negative close below.
            bool bCheckPluginState = false;

            // 30 rounds with a one-second sleep after each bounds the wait to roughly 30 seconds
            // plus the checker's own call time.
            for (int i = 0; i < 30; ++i)
            {
                if (checker.GetCurrentUpdateState() == GlobalEnumerations.CheckForUpdatesScreenState.NothingFoundPlugin)
                {
                    bCheckPluginState = true;
                    // Dispatcher.Invoke runs the raise on the UI thread, which owns this control,
                    // and blocks the worker until it finishes.
                    this.Dispatcher.Invoke((Action)delegate { this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedPositively); });
                    break;
                }

                if (checker.GetCurrentUpdateState() == GlobalEnumerations.CheckForUpdatesScreenState.NewFileReadyToDownload)
                {
                    // The download is only started here; its outcome is seen through later state
                    // reads in the loop.
                    checker.StartDownloadPlugin();
                }
                else if (checker.GetCurrentUpdateState() == GlobalEnumerations.CheckForUpdatesScreenState.Canceled)
                {
                    bCheckPluginState = false;
                    this.Dispatcher.Invoke((Action)delegate { this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative); });
                    break;
                }

                Thread.Sleep(1000);
            }

            if (!bCheckPluginState)
            {
                this.Dispatcher.Invoke((Action)delegate { this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative); });
            }
        }
    }
}
