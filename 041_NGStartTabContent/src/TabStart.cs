/*
 * Hosts the start-tab content control and turns clicks on its updater panel's buttons into one
 * routed event that carries a GlobalActions command value. The constructor wires each of the nine
 * buttons to a small handler. Every handler passes its own command to RaiseNGActionRoutedEvent,
 * which raises the event from this control so that elements along its route can act on the
 * command. The two public methods forward to the hosted content: one refreshes its recent files
 * list, and the other sets the updater panel's data context.
 */
using System.Windows;
using System.Windows.Controls;
using NGCheckForUpdates;
using MeltaLor;


namespace NGStartTabContent
{
    public partial class TabStart : UserControl
    {



        /// <constructor>
        /// The constructor is called when a new instance of TabStart class is created.
        /// </constructor>
        public TabStart()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because ucStartContent and its buttons are
            // only created there, and wiring them earlier would hit null references.
            GenerateEventHandlers();

        }

        //Method is to all the click events and center them all in one place
        private void GenerateEventHandlers()
        {
            // Each button maps to exactly one GlobalActions value, so a new button needs both a
            // line here and a handler below, or its clicks raise nothing.
            ucStartContent.UpdaterItem.btnContinue.Click += new RoutedEventHandler(btnContinue_Click);
            ucStartContent.UpdaterItem.btnHistoryReport.Click += new RoutedEventHandler(btnHistoryReport_Click);
            ucStartContent.UpdaterItem.btnNetReq.Click += new RoutedEventHandler(btnNetReq_Click);
            ucStartContent.UpdaterItem.btnRestart.Click += new RoutedEventHandler(btnRestart_Click);
            ucStartContent.UpdaterItem.btnRetry.Click += new RoutedEventHandler(btnRetry_Click);
            ucStartContent.UpdaterItem.btnPreferences.Click += new RoutedEventHandler(btnPreferences_Click);
            ucStartContent.UpdaterItem.btnStartCheck.Click += new RoutedEventHandler(btnStartCheck_Click);
            ucStartContent.UpdaterItem.btnSuppModels.Click += new RoutedEventHandler(btnSuppModels_Click);
            ucStartContent.UpdaterItem.btnRelNotes.Click += new RoutedEventHandler(btnRelNotes_Click);

           
        }

        private void btnRelNotes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdRelNotes);
        }

        private void btnSuppModels_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdSuppModels);
        }

        private void btnHistoryReport_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdHistory);
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdContinue);
        }

        private void btnNetReq_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdNetReq);
        }

        private void btnRestart_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdRestart);
        }

        private void btnRetry_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdRetry);
        }

        private void btnPreferences_Click(object sender, RoutedEventArgs e)
        {
            // The Preferences button sends CmdPrefs, so listeners must match on that value rather
            // than on the button's name.
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdPrefs);
        }

        private void btnStartCheck_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.CmdStartup);
        }

        /// <summary>
        /// Builds the args with the chosen command and the shared NGActionRoutedEvent identifier,
        /// then raises them from this control. RoutedEvent must be set before RaiseEvent, which
        /// rejects args that lack one.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs newEvent = new NGGlobalActionsRoutedEventArgs();

            newEvent.ConfigMenuAction = GlobalAction;
            newEvent.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(newEvent);
        }

        public void RefreshRecentFiles()
        {
            this.ucStartContent.RefreshRecentFiles();
        }

        /// <summary>
        /// Binds the updater panel to the given update-check process, so its buttons and displayed
        /// state follow that object, and passing null clears the binding source.
        /// </summary>
        public void SetCheckForUpdatesBinding(NGCheckForUpdates.CheckForUpdatesBackgroundProcess data)
        {
            this.ucStartContent.UpdaterItem.DataContext = data;
        }

    }
}
