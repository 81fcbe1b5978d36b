using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// MigrateConnectDestinationScanner class for connecting the destination scanner 
    /// </summary>
    public partial class MigrateConnectDestinationScanner : UserControl
    {
        #region Ctor
        /// <summary> 
        /// MigrateConnectDestinationScanner constructor
        /// </summary>
        public MigrateConnectDestinationScanner()
        {
            InitializeComponent();
        }
        #endregion
        
        #region Events
        /// <summary>
        /// Raise an event to refesh scanner list
        /// </summary>
        /// <param name="sender"> a menu item</param>
        /// <param name="e"> routed event args</param>
        private void mniRefreshScannerList_Click(object sender, RoutedEventArgs e)
        {
            // The refresh is not handled here; it bubbles up as a routed event so an ancestor in
            // the visual tree performs the scanner list refresh.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.MigrateConnectDestinationScanner);
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// Excute all global action.
        /// </summary>
        /// <param name="globalAction">a GlobalActions object</param>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions globalAction)
        {
            // The args carry both the action and the routed event id; RaiseEvent needs RoutedEvent
            // set or it throws.
            NGGlobalActionsRoutedEventArgs newRoutedEventArgs = new NGGlobalActionsRoutedEventArgs();
            newRoutedEventArgs.ConfigMenuAction = globalAction;
            newRoutedEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(newRoutedEventArgs);
        }
        #endregion
    }
}
