/*
 * Hosts three family-list panels (recent, selected and legacy) and re-raises each panel's
 * ScannerFamilySelected through its own event, so a parent subscribes once, whichever list the
 * user clicked. Two buttons sit beside the lists. One hands a help article address to
 * Process.Start. The other opens the check-for-updates dialog for the SMS update type or, if a
 * check is already running, a yes/no message dialog instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using System.Diagnostics;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SMSSelectFamily.xaml
    /// </summary>
    
    public partial class SMSSelectFamily : UserControl
    {
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;

        public SMSSelectFamily()
        {
            InitializeComponent();            
            // Wiring runs after InitializeComponent because the three panel fields are created
            // there and are null before it.
            GenerateEventHandlers();
            // A no-op subscriber keeps the invocation list non-empty, so the forwarders below can
            // raise the event without a null check.
            this.ScannerFamilySelected += delegate(ScannerFamily SelectedItem)
            {
            };

        }

        /// <summary>
        /// Generate handlers for custom event
        /// </summary>
        private void GenerateEventHandlers()
        {
            // All three panels share one delegate type and each gets its own forwarder; the
            // forwarders are identical, so which panel raised the selection is not passed on.
            ucRecentFamilyContent.ScannerFamilySelected += new SMSSelectFamilyContent.ScannerFamilySelectedDelegate(ucRecentFamilyContent_ScannerFamilySelected);
            ucSelectedFamilyContent.ScannerFamilySelected += new SMSSelectFamilyContent.ScannerFamilySelectedDelegate(ucSelectedFamilyContent_ScannerFamilySelected);
            ucLegacyFamilyContent.ScannerFamilySelected += new SMSSelectFamilyContent.ScannerFamilySelectedDelegate(UcLegacyFamilyContent_ScannerFamilySelected);
        }

        private void ucSelectedFamilyContent_ScannerFamilySelected(MeltaLor.ScannerFamily SelectedItem)
        {
            this.ScannerFamilySelected(SelectedItem);
        }

        private void UcLegacyFamilyContent_ScannerFamilySelected(MeltaLor.ScannerFamily SelectedItem)
        {
            this.ScannerFamilySelected(SelectedItem);
        }

        private void ucRecentFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {            
            this.ScannerFamilySelected(SelectedItem);
        }

        private void btnClickForMoreInfo_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://support.example/s/article/000029974");
        }

        private void btnC4U_Click(object sender, RoutedEventArgs e)
        {
            // The config dialog is built up front but shown only in the else branch.
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();

            CheckForUpdatesInfo checkInfo = new CheckForUpdatesInfo();
            ApplicationManager appMgr = ApplicationManager.GetManager();

            // checkInfo reaches a dialog only when no check is running, since only the else branch
            // passes it on.
            checkInfo.UpdateType = GlobalEnumerations.CheckForUpdatesType.Sms;

            // IsC4URunning on the shared ApplicationManager decides which of the two modal dialogs
            // is shown.
            if (appMgr.IsC4URunning == true)
            {
                MessageDialog madlg = new MessageDialog();

                madlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.YES_NO_Dialog, null);
                // Setting Owner keeps the modal dialog tied to the main window; the as cast yields
                // null if MainWindowObject is not a Window.
                madlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                madlg.ShowDialog();
            }
            else
            {
                configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdates, checkInfo);
                configPopupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                configPopupDialog.ShowDialog();
            }

            configPopupDialog = null;
        }
    }
}
