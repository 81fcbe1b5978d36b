using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;
using ZalvoFen;

namespace DorleRia
{
    public partial class SFDSelectFamily : UserControl
    {
        #region Private Variables
        SFDSelectFamilyContent stagFlashDrSelectFamilyContent = null;
        #endregion

        /// <summary>
        /// Contructor of SFDSelectFamily class
        /// </summary>
        public SFDSelectFamily()
        {
            InitializeComponent();
            // The middle tab's content is built in code rather than used as declared; it must
            // exist before GenerateEventHandlers runs, which subscribes to it.
            stagFlashDrSelectFamilyContent = new SFDSelectFamilyContent();
            GenerateEventHandlers();

            // Subscribing an empty handler keeps ScannerFamilySelected non-null, so the forwarding
            // handlers can raise it without a null check even when no parent has subscribed.
            ScannerFamilySelected += delegate(ScannerFamily SelectedItem) { };

            /// Setting Select and Configure content to SelectedFamily tab item as of now
            ucSelectedFamilyContent.Content = stagFlashDrSelectFamilyContent;
        }

        #region Public Delegates
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);

        #endregion

        /// <summary>
        /// Overloaded Constructor of SFDSelectFamily class
        /// </summary>
        public SFDSelectFamily(int DeviceCount)
        {
            InitializeComponent();
            // Only the middle tab's content receives DeviceCount; the recent and legacy tabs keep
            // their declared defaults.
            stagFlashDrSelectFamilyContent = new SFDSelectFamilyContent(DeviceCount);
            GenerateEventHandlers();

            ScannerFamilySelected += delegate(ScannerFamily SelectedItem) { };

            /// Setting Select and Configure content to SelectedFamily tab item as of now
            ucSelectedFamilyContent.Content = stagFlashDrSelectFamilyContent;
        }

        #region Public Events

        /// <summary>
        /// Raised for a pick from any of the three tabs, so a subscriber cannot tell which list the
        /// family came from.
        /// </summary>
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;

        #endregion

        #region Private Methods
        /// <summary>
        /// This method is used to wire the event handler for the events raised by the SFDSelectFamilyContent control
        /// </summary>
        private void GenerateEventHandlers()
        {
            // The code-built instance is wired here, not the declared ucSelectedFamilyContent,
            // because that instance is what the tab displays once its Content is replaced.
            stagFlashDrSelectFamilyContent.ScannerFamilySelected += new SFDSelectFamilyContent.ScannerFamilySelectedDelegate(ucSelectedFamilyContent_ScannerFamilySelected);
            ucRecentFamilyContent.ScannerFamilySelected += new SFDSelectFamilyContent.ScannerFamilySelectedDelegate(ucRecentFamilyContent_ScannerFamilySelected);
            ucLegacyFamilyContent.ScannerFamilySelected += new SFDSelectFamilyContent.ScannerFamilySelectedDelegate(UcLegacyFamilyContent_ScannerFamilySelected);
        }

        /// <summary>
        /// This method is invoked when the SFDSelectFamilyContent raises the ScannerFamilySelect event for the SelectedFamily Inner Tab
        /// This in turn raises the ScannerFamilySelected event in this class so that the parent NGSelectFamily raises a respective event to the base Layout
        /// </summary>
        /// <param name="SelectedItem">The ScannerFamily that is selected</param>
        private void ucSelectedFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }

        /// <summary>
        /// This method is invoked when the SFDSelectFamilyContent raises the ScannerFamilySelect event for the RecentFamily Inner Tab
        /// This in turn raises the ScannerFamilySelected event in this class so that the parent NGSelectFamily raises a respective event to the base Layout
        /// </summary>
        /// <param name="SelectedItem">The ScannerFamily that is selected</param>
        private void ucRecentFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }

        /// <summary>
        /// This method is invoked when the SFDSelectFamilyContent raises the ScannerFamilySelect event for the LegacyFamily Inner Tab
        /// This in turn raises the ScannerFamilySelected event in this class so that the parent NGSelectFamily raises a respective event to the base Layout
        /// </summary>
        /// <param name="SelectedItem">The ScannerFamily that is selected</param>
        private void UcLegacyFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }

        private void btnClickForMoreInfo_Click(object sender, RoutedEventArgs e)
        {
            // Opens the support article through the shell, so the user's default browser handles
            // it.
            System.Diagnostics.Process.Start("https://support.example/s/article/000029974");
        }

        private void btnC4U_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();
            CheckForUpdatesInfo checkForUpdatesInfo = new CheckForUpdatesInfo();
            var ApplicationManager = DorriLia.ApplicationManager.GetManager();
            checkForUpdatesInfo.UpdateType = GlobalEnumerations.CheckForUpdatesType.FullCheck;

            // Only one update check may run at a time; a second request only shows a notice and
            // never opens the check dialog.
            if (ApplicationManager.IsC4URunning)
            {
                MessageDialog MD = new MessageDialog();
                MD.SetMessageDialogType(GlobalEnumerations.MessageDialogType.C4UAlreadyRunning, null);
                // Owning the dialog by the main window keeps it modal over the whole application;
                // if the stored object is not a Window, the owner stays null.
                MD.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                MD.ShowDialog();
            }
            else
            {
                configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdates, checkForUpdatesInfo);
                configPopupDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                configPopupDialog.ShowDialog();
            }
            configPopupDialog = null;
        }


        #endregion
    }
}
