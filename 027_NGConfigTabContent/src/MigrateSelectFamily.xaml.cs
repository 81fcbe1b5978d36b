/*
 * Hosts two family lists, current and legacy, and passes a family chosen in either one up through
 * a single ScannerFamilySelected event. Its buttons open the check-for-updates dialog, raise a
 * back event, or open a help page in the browser. Both dialogs are modal and owned by the
 * application's main window.
 */
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using System.Windows.Resources;
using System.Diagnostics;
using NGHelp;
using MeltaLor;
using ZalvoFen;
using System.Timers;


namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateSelectFamily.xaml
    /// </summary>
    public partial class MigrateSelectFamily : UserControl
    {

        #region contructors

        public MigrateSelectFamily()
        {
            this.InitializeComponent();
            // Binds XAML expressions to this control's own members.
            this.DataContext = this;

            //Wire events
            this.GenerateEventHandlers();

            // The empty handler means raising ScannerFamilySelected never finds an empty
            // invocation list, even when no parent has subscribed.
            this.ScannerFamilySelected += new ScannerFamilySelectedDelegate(delegate { });
        }
        #endregion

        #region custom events
        public delegate void BackBtnClicked();
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);

        public event ScannerFamilySelectedDelegate ScannerFamilySelected;
        public event BackBtnClicked BackButtonClickedFamily;

        /// <summary>
        /// Both child lists share the same delegate type, so a selection from either one reaches
        /// the same parent event.
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.ucMigrateSelectedFamilyContent.ScannerFamilySelected += new MigrateSelectFamilyContent.ScannerFamilySelectedDelegate(ucMigrateSelectFamilyContent_ScannerFamilySelected);
            this.ucMigrateLegacyFamilyContent.ScannerFamilySelected += new MigrateSelectFamilyContent.ScannerFamilySelectedDelegate(ucMigrateLegacyFamilyContent_ScannerFamilySelected);
        }
        #endregion

        #region Event marshalling
        private void ucMigrateSelectFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            //Trigger parent delegate
            this.ScannerFamilySelected(SelectedItem);
        }
        private void ucMigrateLegacyFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            //Trigger parent delegate
            this.ScannerFamilySelected(SelectedItem);

        }
        #endregion

        #region event handlers

        /// <summary>
        /// Only one check-for-updates session is allowed. If one is already running, a message
        /// dialog is shown instead of opening a second session.
        /// </summary>
        private void btnC4U_Click(object sender, RoutedEventArgs e)
        {

            ConfigPopupDialog _Dialog = new ConfigPopupDialog();
            ApplicationManager _AppManager = ApplicationManager.GetManager();
            
                CheckForUpdatesInfo _Info = new CheckForUpdatesInfo();
                _Info.UpdateType = GlobalEnumerations.CheckForUpdatesType.SoftwareDownload;

                // The popup dialog object is created before this check, but it is only shown in
                // the else branch.
                if (_AppManager.IsC4URunning)
                {
                    MessageDialog _MessageDialog = new MessageDialog();
                    _MessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.C4UAlreadyRunning);
                    _MessageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    _MessageDialog.ShowDialog();
                }
                else
                {
                    // The info object asks the dialog for the software-download kind of update
                    // check.
                    _Dialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdates, _Info);
                    _Dialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    _Dialog.ShowDialog();

                    
                }

                _Dialog = null;
           
        }

        /// <summary>
        /// Raises the back event so the parent can leave this page.
        /// </summary>
        private void BtnNewConfigBack_Click(object sender, RoutedEventArgs e)
        {
            this.BackButtonClickedFamily();
        }

        /// <summary>
        /// Passes the fixed help link to Process.Start, which opens it in the default browser.
        /// </summary>
        private void btnClickForMoreInfo_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://support.example/s/article/000029974");
        }
        #endregion

    }
}
