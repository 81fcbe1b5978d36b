/*
 * Code-behind for an error control about the SMS import plugin that offers to close or to check
 * for updates. Cancel raises CLOSE through the shared routed message event. The check-updates
 * element first shows one of two modal windows owned by the application's main window: the
 * update-check dialog, or, when the application manager reports IsC4URunning, a message saying so.
 * CLOSE is raised only after that modal window returns.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class MessageSMSImportPluginError : UserControl
    {
        public MessageSMSImportPluginError()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }

        /// <summary>
        /// The config dialog is created up front, even when the C4U-running branch shows a
        /// different dialog instead.
        /// </summary>
        private void CheckForUpdates()
        {
            //Instantiate the dialog.
            ConfigPopupDialog dlg = new ConfigPopupDialog();

            //GetAppVersions of the latest dlls.
            MeltaLor.CheckForUpdatesInfo chkForUpd = new MeltaLor.CheckForUpdatesInfo();

            DorriLia.ApplicationManager appMgr = DorriLia.ApplicationManager.GetManager();

            // The request is marked MANUAL before it is handed to the dialog.
            chkForUpd.UpdateType = MeltaLor.GlobalEnumerations.CheckForUpdatesType.MANUAL;

            // IsC4URunning chooses between a C4U_IS_RUNNING message and the CHECK_FOR_UPDATES
            // dialog, and both are shown modally.
            if (appMgr.IsC4URunning)
            {
                MessageDialog msDlg = new MessageDialog();
                msDlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.C4U_IS_RUNNING, null);
                // MainWindowObject is cast with as, so a value that is not a Window leaves Owner
                // null.
                msDlg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msDlg.ShowDialog();
            }
            else
            {
                dlg.SetDialogDisplayType(MeltaLor.GlobalEnumerations.LoadDialogType.CHECK_FOR_UPDATES, chkForUpd);
                dlg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                dlg.ShowDialog();
            }
            dlg = null;
        }

        private void CheckUpdates_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CheckForUpdates();
            // Raised after ShowDialog returns, so this control closes only once the user has
            // dismissed the update window.
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }
    }
}
