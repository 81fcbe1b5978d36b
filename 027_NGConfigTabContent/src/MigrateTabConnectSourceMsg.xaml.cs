/*
 * Message content for the migration tab's connect-source step. Its only behaviour is the refresh
 * menu item, which raises the application's NG action routed event carrying RefreshScanner so
 * other elements can refresh the scanner list.
 */
namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateTabConnectSourceMsg.xaml
    /// </summary>
    public partial class MigrateTabConnectSourceMsg : System.Windows.Controls.UserControl
    {
        public MigrateTabConnectSourceMsg()
        {
            this.InitializeComponent();
        }

        private void mniRefreshScannerList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.RefreshScanner);
        }

        /// <summary>
        /// RoutedEvent must be set on the arguments before RaiseEvent is called.
        /// </summary>
        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions globalAction)
        {
            MeltaLor.NGGlobalActionsRoutedEventArgs rEvt = new MeltaLor.NGGlobalActionsRoutedEventArgs();
            rEvt.ConfigMenuAction = globalAction;

            rEvt.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(rEvt);
        }
    }
}
