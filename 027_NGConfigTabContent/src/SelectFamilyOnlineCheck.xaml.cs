/*
 * Offers a button that opens the online update dialog for the application. The click first checks
 * IsC4URunning on the application manager: while it is true only a modal message is shown,
 * otherwise a modal ConfigPopupDialog opens with an application-type update request.
 */
using System.Windows.Controls;
using System.Windows;
using NGConfigTabContent.Properties;
using DorriLia;
using ZalvoFen;
using MeltaLor;

namespace NGConfigTabContent
{
    public partial class SelectFamilyOnlineCheck : UserControl
    {
        public SelectFamilyOnlineCheck()
        {
            InitializeComponent();
        }

        private void btnCheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            CheckForUpdates();
        }

        private void CheckForUpdates()
        {
            ConfigPopupDialog popupDialog = new ConfigPopupDialog();
            CheckForUpdatesInfo parameters = new CheckForUpdatesInfo();
            ApplicationManager appManager = ApplicationManager.GetManager();
            // The update type is set before the branch, but only the popup path uses it.
            parameters.UpdateType = GlobalEnumerations.CheckForUpdatesType.Application;
            if (appManager.IsC4URunning)
            {
                MessageDialog measdialog = new MessageDialog();
                measdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOFFunctionNotSupportedWhileC4URunning);
                // Both dialogs are owned by the main window taken from the manager, so they stay
                // modal over it.
                measdialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                measdialog.ShowDialog();
            }
            else
            {
                popupDialog.SetDialogDisplayType(MeltaLor.GlobalEnumerations.LoadDialogType.OnlineUpdates, parameters);
                popupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                popupDialog.ShowDialog();
            }
            popupDialog = null;
        }
    }
}
