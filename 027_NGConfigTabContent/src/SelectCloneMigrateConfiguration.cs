namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for SelectCloneMigrateConfiguration.xaml
    /// </summary>
    public partial class SelectCloneMigrateConfiguration
    {
        #region delegates
        /// <summary>
        /// The argument is false after Clone and true after Migrate. This is how the host learns
        /// which one was chosen.
        /// </summary>
        public delegate void CloneMigrateCloseDelegate(bool value);
        public event CloneMigrateCloseDelegate CloneMigrateClose;
        #endregion

        #region Constructors
        public SelectCloneMigrateConfiguration()
        {
            InitializeComponent();
        }
        #endregion

        #region private_Methods
        // raise the routed event when a button is pressed
        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions GlobalAction, object Data)
        {
            // create an instance of the appropriate RoutedEventArgs class
            MeltaLor.NGGlobalActionsRoutedEventArgs NGGlobalActionsEvents = new MeltaLor.NGGlobalActionsRoutedEventArgs();
            NGGlobalActionsEvents.ConfigMenuAction= GlobalAction;
            // Both buttons pass null, so handlers receive only the action.
            NGGlobalActionsEvents.DataObject = Data;
            // set the routed event associated with the RoutedEventArgs class, which can be handled from this class or a containing class
            NGGlobalActionsEvents.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            // raise the event.  Being routed, it starts with the topmost element that listens for it (which could be this element) and goes up
            //  the tree to the parent until the parent who says he's handled it is found.  If not found, the event goes into UIrootElement
            //  then through the root element to the application code. 
            this.RaiseEvent(NGGlobalActionsEvents);
        }
        #endregion

        /// <summary>
        /// The Clone button is pressed so send the clone message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private  void BtnCloneModifyScanner_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.Clone, null);
            // The routed event is raised first, so the panel is still in the visual tree while the
            // action travels to its parents. Closing first could detach it. The host must
            // subscribe beforehand, because the event is invoked directly.
            CloneMigrateClose(false);
        }

        /// <summary>
        /// The migrate button is pressed so send the migrate message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMigrateSettings_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.Migrate, null);
            CloneMigrateClose(true);
        }
    }


}
