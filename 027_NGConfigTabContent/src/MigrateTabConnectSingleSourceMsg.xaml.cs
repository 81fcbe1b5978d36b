/*
 * Message content for the migration tab's single-source connect step, with two buttons. The
 * refresh menu item raises the application's NG action routed event carrying RefreshScanner, so
 * other elements can react. The "what is this" button opens a modal help dialog owned by the main
 * window.
 */
namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateTabConnectSingleSourceMsg.xaml
    /// </summary>
    public partial class MigrateTabConnectSingleSourceMsg : System.Windows.Controls.UserControl
    {
        public MigrateTabConnectSingleSourceMsg()
        {
            this.InitializeComponent();
        }

        private void mniRefreshScannerList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.RefreshScanner);
        }

        /// <summary>
        /// Builds the event arguments with the requested action and the shared NG routed event.
        /// RoutedEvent must be set before RaiseEvent is called.
        /// </summary>
        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions globalAction)
        {
            MeltaLor.NGGlobalActionsRoutedEventArgs rEvt = new MeltaLor.NGGlobalActionsRoutedEventArgs();
            rEvt.ConfigMenuAction = globalAction;

            rEvt.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(rEvt);
        }

        private void btnWhatIsThis_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The title comes first and the content second, in a two-element array passed to the
            // dialog.
            string[] strTitleContent = { Properties.NGConfigTabContentRes.Migrate_WhatIsThis_Title1, Properties.NGConfigTabContentRes.Migrate_WhatIsThis_Content1 };
            ZalvoFen.MessageDialog msgDiaglog = new ZalvoFen.MessageDialog();
            msgDiaglog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.WhatIsThis, strTitleContent);
            // The as cast gives null if the main window object is not a Window, which leaves the
            // dialog without an owner.
            msgDiaglog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
            // ShowDialog blocks until the user closes the dialog.
            msgDiaglog.ShowDialog();
        }
    }
}
