/*
 * Drives the RS232 scanner setup view: it lists COM ports, shows a barcode image, starts a scanner
 * configuration, and reflects its progress and result in the footer. It also keeps per-session
 * counts for an activity report. Init fills the port list and calls InitSession, which creates the
 * ReportConfigData that LoadConfiguration, the completion handler, RecordActivity and
 * ShowActivityReport all update. StartListner must be called before a load for the progress and
 * completion handlers to see it, and StopListners detaches them again. The handlers reach the
 * controls through Dispatcher.Invoke and report the outcome through ActionCompleted.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using DorriLia;
using MeltaLor;
using System.Threading;
using System.Text.RegularExpressions;

namespace ZalvoFen
{
    public partial class FindScannerFlowRS232 : UserControl
    {
        /// <summary>
        /// Created by InitSession; holds the session counters and the list of recorded scanner
        /// activities that the report dialog shows.
        /// </summary>
        private ReportConfigData ActivityData;

        /// <summary>
        /// Stays -1 until a port is selected. The setter only stores the value and does not change
        /// the combo box selection.
        /// </summary>
        private int _COMPort = -1;
        public int COMPort
        {
            get { return _COMPort; }
            set
            {
                _COMPort = value;
            }
        }

        public delegate void ActionStartedDelegte();
        public delegate void ActionCompletedDelegte(bool Status);
        public event ActionStartedDelegte ActionStarted;
        public event ActionCompletedDelegte ActionCompleted;

        public FindScannerFlowRS232()
        {
            // Required to initialize variables
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            List<string> COMPortList = new List<string>();
            // A null or empty list leaves the combo box empty and _COMPort at -1.
            COMPortList = ApplicationManager.GetManager().GetCOMPortList();
            if (COMPortList != null && COMPortList.Count > 0)
            {
                foreach (string port in COMPortList)
                {
                    cmbCOMPorts.Items.Add(port);
                }
                // Selecting index 0 raises SelectionChanged, which derives _COMPort from the first
                // port's name.
                cmbCOMPorts.SelectedIndex = 0;
            }

            BitmapImage bImg = new BitmapImage();
            bImg.BeginInit();
            // With UriKind.Absolute, the path from GetSPCIBarcode must be an absolute URI or path;
            // a relative one makes the Uri constructor throw UriFormatException.
            bImg.UriSource = new Uri(ApplicationManager.GetManager().GetSPCIBarcode(), UriKind.Absolute);
            bImg.EndInit();
            imgRS232Barcode.Source = bImg;

            InitSession();
        }

        private void InitSession()
        {
            ActivityData = new ReportConfigData();
            ActivityData.ScannerTotal = 0;
            ActivityData.UpdateFailTotal = 0;
            ActivityData.UpdateSuccessTotal = 0;
            ActivityData.SessionStartDate = DateTime.Now;
            ActivityData.SessionEndDate = DateTime.Now;
        }

        /// <summary>
        /// Returns the first number found in the text, e.g. "COM3" matches "3" and gives 3, and
        /// "COM12" gives 12. The pattern also accepts a decimal such as "1.5", which
        /// Convert.ToInt32 throws FormatException on, and text with no digits also fails the
        /// conversion.
        /// </summary>
        public static int GetNumberFromStr(string str)
        {
            str = str.Trim();
            string patternOne = @"(\d+\.?\d*|\.\d+)";
            return Convert.ToInt32(Regex.Match(str, patternOne).Value);
        }

        private void cmbCOMPorts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This local hides the field of the same name; it is the control that raised the
            // event.
            var cmbCOMPorts = sender as ComboBox;
            if (cmbCOMPorts != null)
            {
                _COMPort = GetNumberFromStr(cmbCOMPorts.SelectedItem.ToString());
            }
        }

        private void tbkPrintRS232Barcode_Click(object sender, MouseButtonEventArgs e)
        {
            ConfigPopupDialog PopupReport = new ConfigPopupDialog();
            PopupReport.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            PopupReport.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.RS232ConfigBarcode, "");
            PopupReport.ShowDialog();
        }

        public void ShowScannerNotFoundError()
        {
            ClearFooter();
            gdNoScannerErrorMessage.Visibility = Visibility.Visible;
        }

        public void ShowScannerNotAvaialbleError()
        {
            ClearFooter();
            gdScannerNotAvailableErrorMessage.Visibility = Visibility.Visible;
        }

        public void ShowConnectionError()
        {
            ClearFooter();
            gdConnectionLostErrorMessage.Visibility = Visibility.Visible;
        }

        public void ShowCompatibilityErrorMessage()
        {
            ClearFooter();
            gdIncompatibleScannerErrorMessage.Visibility = Visibility.Visible;
        }

        public void UpdateProgress(int value)
        {
            if (spProgress.Visibility == Visibility.Collapsed)
            {
                // On the first call, while the progress panel is still hidden, every other footer
                // message is hidden; later calls only move the bar.
                ClearFooter();
                spProgress.Visibility = Visibility.Visible;
            }

            pbProgress.Value = value;
            // Only 0 and values of 100 or more switch the caption. Values in between keep
            // whichever caption is already showing.
            if (value == 0)
            {
                tbkLaodingComplete.Visibility = Visibility.Collapsed;
            tbkLoading.Visibility = Visibility.Visible;
            }
            if (value >= 100)
            {
            tbkLaodingComplete.Visibility = Visibility.Visible;
            tbkLoading.Visibility = Visibility.Collapsed;
            }
        }

        private void ClearFooter()
        {
            // Starts at 1, so the first footer child stays visible, and every later child,
            // including the progress panel, is hidden.
            for (int i = 1; i < spFooter.Children.Count; i++)
            {
                spFooter.Children[i].Visibility = Visibility.Collapsed;
            }
        }

        public void ShowActivityReport()
        {
            ConfigPopupDialog PopupReport = new ConfigPopupDialog();
            // The session end is stamped here, so the report covers the session up to the moment
            // it is opened.
            ActivityData.SessionEndDate = DateTime.Now;
            PopupReport.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            PopupReport.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.RS232ActivityReport, ActivityData);
            PopupReport.ShowDialog();
        }

        /// <summary>
        /// Static, so one event is shared by every instance. It starts signaled, and each method
        /// that touches it resets it on entry and sets it again on exit.
        /// </summary>
        static AutoResetEvent autoEvent = new AutoResetEvent(true);

        public void LoadConfiguration(SPCIScanner scanner, string configPath)
        {
            if (ActionStarted != null)
                ActionStarted();

            autoEvent.Reset();
            // The same Guid is stored on the scanner and passed as the call's user state.
            object userState = Guid.NewGuid();
            scanner.UserState = userState;
            ApplicationManager.GetManager().SPCIControl.ConfigureScannerAsync(userState, scanner,
                                                                           null,
                                                                           configPath, 
                                                                           true, 
                                                                           100);
            // The activity entry and ScannerTotal are updated right after the call is issued.
            // UpdateFailTotal and UpdateSuccessTotal change only in the completion handler, so
            // ScannerTotal counts attempts, not finished loads.
            RecordActivity(ZalvoFen.Properties.ZalvoFenRes.LoadingConfiguration416, scanner.Clone());
            ActivityData.ScannerTotal += 1;
            autoEvent.Set();
        }

        public void StartListner()
        {
            ApplicationManager.GetManager().SPCIControl.ConfigureScannerProgressChanged += new NGScannerCommunication.ConfigureSPCIScannerProgressChangedEventHandler(SPCIControl_ConfigureScannerProgressChanged);
            ApplicationManager.GetManager().SPCIControl.ConfigureScannerCompleted += new NGScannerCommunication.SPCIAsyncCompletedEventHandler(SPCIControl_ConfigureScannerCompleted);
        }

        public void StopListners()
        {
            // Removing with a new delegate still works, because delegates compare equal by target
            // and method. This detaches exactly the handlers that StartListner added.
            ApplicationManager.GetManager().SPCIControl.ConfigureScannerProgressChanged -= new NGScannerCommunication.ConfigureSPCIScannerProgressChangedEventHandler(SPCIControl_ConfigureScannerProgressChanged);
            ApplicationManager.GetManager().SPCIControl.ConfigureScannerCompleted -= new NGScannerCommunication.SPCIAsyncCompletedEventHandler(SPCIControl_ConfigureScannerCompleted);
        }

        private delegate void OnProgressChangedDelegate(int arg);
        private void SPCIControl_ConfigureScannerProgressChanged(object sender, NGScannerCommunication.ConfigureSPCIScannerProgressChangedEventArgs e)
        {
            autoEvent.Reset();
            // Invoke blocks the calling thread until UpdateProgress has run on the UI thread,
            // queued at the low SystemIdle priority.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
    new OnProgressChangedDelegate(UpdateProgress), e.ProgressPercentage);
            autoEvent.Set();
          
        }
        private delegate void OnConnectionErrorDelegate();
        private void SPCIControl_ConfigureScannerCompleted(object sender, NGScannerCommunication.SPCIAsyncCompletedEventArgs e)
        {
            autoEvent.Reset();
            // Any status other than SUCCESS is shown as a lost connection, counted as a failure,
            // and reported as ActionCompleted(false).
            if (e.Status != NGScannerCommunication.SPCIStatus.SUCCESS)
            {
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
                       new OnConnectionErrorDelegate(ShowConnectionError));
                // The counters are updated on the thread that raised the event, after the UI call
                // has finished.
                ActivityData.UpdateFailTotal += 1;
                if (ActionCompleted != null)
                    ActionCompleted(false);
            }
            else
            {
                // On success the bar is forced to 100, which switches the caption to the completed
                // text even if the last progress report was lower.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
                      new OnProgressChangedDelegate(UpdateProgress), 100);                
                ActivityData.UpdateSuccessTotal += 1;
                if (ActionCompleted != null)
                    ActionCompleted(true);
            }
            autoEvent.Set();
        }

        #region Activity Report

        public void RecordActivity(string activity, SPCIScanner scanner)
        {
            // Stores a display string with day, abbreviated month, year and 24-hour time,
            // alongside the raw DateTime. The scanner is then appended to the report list.
            scanner.TimeStamp = DateTime.Now.ToString("dd/MMM/yyyy HH:mm");
            scanner.DateTimeStamp = DateTime.Now;
            scanner.Activity = activity;

            ActivityData.ReportScanItem.Add(scanner);
        }
        #endregion
    }
}
