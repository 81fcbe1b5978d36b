/*
 * Lets the user choose a COM port, look for an SPCI scanner on it without freezing the UI, and
 * then pass the scanner and its plug-in list to whoever listens on ShowSPCIPlugIns. A click on Get
 * Parameters shows the busy indicator and wait cursor, starts a BackgroundWorker, and blocks in a
 * modal wait dialog. The worker only starts a separate thread, and that thread runs
 * FindRS232Scanners. That method queries the ApplicationManager, then marshals back to the UI
 * thread to close the wait dialog and show either the plug-in list or one of three messages.
 * Cancel and Check for Updates open other dialogs or raise a routed event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using MeltaLor;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
using DorriLia;
using NGScannerCommunication;

namespace ZalvoFen
{
    public partial class GetParametersSPCI : UserControl
    {
        #region Definitions
        /// <summary>
        /// Port number taken from the selected combo item; FindRS232Scanners reads it off the UI
        /// thread.
        /// </summary>
        private int _COMPort;
        /// <summary>
        /// Filled through the out parameter of GetScanner; handed to ShowSPCIPlugIns listeners and
        /// read again by CheckForUpdates.
        /// </summary>
        private SPCIScanner _Scanner;
        public List<ScannerPlugIn> ScannerPlugInList;
        private WaitAnimationDialog waitDialog;
        /// <summary>
        /// Set just before the wait dialog opens and cleared by whichever result branch closes it,
        /// so the dialog is closed only once.
        /// </summary>
        private bool IsWaitDialogActive;
        #endregion

        #region Definitions

        public delegate void ShowSPCIPlugInsDelegate(List<ScannerPlugIn> ScannerPlugInList,SPCIScanner scanner);
        /// <summary>
        /// Raised on the UI thread, and only when a scanner was found and its plug-in list has at
        /// least one entry.
        /// </summary>
        public event ShowSPCIPlugInsDelegate ShowSPCIPlugIns;

        #endregion

        #region Constructor
        public GetParametersSPCI()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills cmbCOMPorts and imgRS232Barcode,
            // which that call creates.
            Init();
        }
        #endregion

        #region Public Methods

        #endregion 

        #region Private Method
        /// <summary>
        /// Triggers when the Cancel Button is Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel carries no payload; a hosting element that handles ZalvoFenRoutedEvent
            // decides what closing means.
            this.RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.GetParametersSPCI, GlobalEnumerations.ConfigDialogAction.Cancel, null));
        }

        /// <summary>
        /// Triggers when the Get Parameters Button is Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetParameters_Click(object sender, RoutedEventArgs e)
        {
            // Hides the messages from an earlier attempt so that only this attempt's outcome
            // becomes visible.
            gdNoScannerWarningMessage.Visibility = Visibility.Collapsed;
            gdNoPluginWarningMessage.Visibility = Visibility.Collapsed;
            gdScannerNotAvailableErrorMessage.Visibility = Visibility.Collapsed;
          
            Mouse.OverrideCursor = Cursors.Wait;
            ucBusyIndicator.StartAnimation();

            // Handlers are attached on each click and detached in
            // WaitDialogWorker_RunWorkerCompleted, so repeated clicks do not stack duplicate
            // handlers.
            this.WaitDialogWorker.DoWork += new DoWorkEventHandler(WaitDialogWorker_DoWork);
            this.WaitDialogWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WaitDialogWorker_RunWorkerCompleted);

            //create wait dialog
            this.IsWaitDialogActive = true;
            this.waitDialog = new WaitAnimationDialog();
            // Owning the main window keeps the modal wait dialog in front of it; ShowDialog below
            // blocks this handler until the scan thread closes the dialog.
            this.waitDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;

            //do work
            this.WaitDialogWorker.RunWorkerAsync();
            
            //Show wait dialog - this would be modal
            this.waitDialog.ShowDialog();
        }
        BackgroundWorker WaitDialogWorker = new BackgroundWorker();
        private void WaitDialogWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            // The new thread copies the UI thread's culture so resource text and formatting stay
            // the same. DoWork returns right after Start, so RunWorkerCompleted fires before the
            // scan ends, and the scan thread closes the wait dialog itself.
            Thread thread = new Thread(() => FindRS232Scanners())
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };

            thread.Start();
            
        }

        private void WaitDialogWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Removes the handlers added in btnGetParameters_Click so the next click can add them
            // again exactly once.
            WaitDialogWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(WaitDialogWorker_RunWorkerCompleted);
            WaitDialogWorker.DoWork -= new DoWorkEventHandler(WaitDialogWorker_DoWork);
        }

        /// <summary>
        /// Wraps the source in ZalvoFenRoutedEventArgs and raises it from this control so that it
        /// travels up to a hosting element.
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs newEventArgs = new ZalvoFenRoutedEventArgs();
            newEventArgs.NGDialogReturnObject = EventSource;
            newEventArgs.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Change the Com Port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCOMPorts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox s = sender as ComboBox;
            // Stores the number pulled from the selected item's text, which is what GetScanner is
            // later called with.
            if (s != null)
                _COMPort = FindScannerFlowRS232.GetNumberFromStr(s.SelectedItem.ToString());
        }

        /// <summary>
        /// Display the RS232 Barcode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbkPrintRS232Barcode_Click(object sender, MouseButtonEventArgs e)
        {
            ConfigPopupDialog newWin = new ConfigPopupDialog();
            newWin.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            // Opens the popup in its SPCI manual-instruction mode; the empty string is that mode's
            // payload.
            newWin.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.SPCIManualInstruction, string.Empty);
            newWin.ShowDialog();
        }
        /// <summary>
        /// Get Number From string by format
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetNumberFromStr(string str)
        {
            str = str.Trim();
            // Takes the first number found in the trimmed text, for example "COM3" gives "3",
            // which is then converted to 3.
            return Convert.ToInt32(Regex.Match(str, @"(\d+\.?\d*|\.\d+)").Value);
        }
        /// <summary>
        /// Initialize
        /// </summary>
        private void Init()
        {
            //
            // Initialize COM Ports
            //
            List<string> ports = null;
            // If the list is null or empty, the combo stays empty and nothing is selected.
            ports = DorriLia.ApplicationManager.GetManager().GetCOMPortList();
            if (ports != null && ports.Count > 0)
            {
                foreach (string item in ports)
                {
                    cmbCOMPorts.Items.Add(item);
                }
                // Selecting the first port gives a default choice without user action.
                cmbCOMPorts.SelectedIndex = 0;
            }
            //
            //  Intialize RS232 Barcode
            //
            BitmapImage imageSource = new BitmapImage();
            // A BitmapImage only accepts UriSource between BeginInit and EndInit; the image loads
            // from the path the manager returns.
            imageSource.BeginInit();
            imageSource.UriSource = new Uri(DorriLia.ApplicationManager.GetManager().GetSPCIBarcode());
            imageSource.EndInit();

            this.imgRS232Barcode.Source = imageSource;
        }
        private void FindRS232Scanners()
        {
            ApplicationManager am = DorriLia.ApplicationManager.GetManager();
            // One call both reports the status and fills _Scanner; the branches below test both.
            SPCIStatus status = am.SPCIControl.GetScanner(this._COMPort, out _Scanner);

            if (status == SPCIStatus.Success && _Scanner != null)
            {
                this.ScannerPlugInList = am.GetSPCIPluginList(_Scanner);
                // A null or empty plug-in list falls to the no-plug-in warning instead of raising
                // ShowSPCIPlugIns.
                if (ScannerPlugInList != null && ScannerPlugInList.Count > 0)
                {
                    Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                    // Controls and the wait dialog belong to the UI thread, so all updates are
                    // marshaled there; Invoke makes the scan thread wait until they finish.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => 
                    {
                        ucBusyIndicator.StopAnimation();
                        // Every branch stops the busy indicator, closes the wait dialog through
                        // this guard and restores the arrow cursor.
                        if (this.IsWaitDialogActive)
                        {
                            waitDialog.Close();
                            this.IsWaitDialogActive = false;
                        }

                        Mouse.OverrideCursor = Cursors.Arrow;
                        //
                        //Pop the -plugin window -> pass -Scanner and schanner plugins
                        //
                        ShowSPCIPlugIns(ScannerPlugInList, _Scanner);   // trigger the listener with paramaters that we have found. 
                    }));
                }
                else
                {
                    Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => 
                    {
                        // The scanner answered but no plug-in matched it.
                        gdNoPluginWarningMessage.Visibility = Visibility.Visible;
                        ucBusyIndicator.StopAnimation();
                        if (this.IsWaitDialogActive)
                        {
                            waitDialog.Close();
                            this.IsWaitDialogActive = false;
                        }

                        Mouse.OverrideCursor = Cursors.Arrow;
                    }));
                }
            }
            else if (status == SPCIStatus.ScannerNotFound)
            {
                Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    // GetScanner reported ScannerNotFound for the chosen port.
                    gdNoScannerWarningMessage.Visibility = Visibility.Visible;
                    ucBusyIndicator.StopAnimation();
                    if (this.IsWaitDialogActive)
                    {
                        waitDialog.Close();
                        this.IsWaitDialogActive = false;
                    }

                    Mouse.OverrideCursor = Cursors.Arrow;
                }));
            }
            else
            {
                Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    // Any status other than Success or ScannerNotFound, or Success with a null
                    // scanner, ends here.
                    gdScannerNotAvailableErrorMessage.Visibility = Visibility.Visible;
                    ucBusyIndicator.StopAnimation();
                    if (this.IsWaitDialogActive)
                    {
                        waitDialog.Close();
                        this.IsWaitDialogActive = false;
                    }

                    Mouse.OverrideCursor = Cursors.Arrow;
                }));
            }
        }
        #endregion

        /// <summary>
        /// Mouse handler that only forwards to the overload without parameters.
        /// </summary>
        private void CheckForUpdates(object sender, MouseButtonEventArgs e)
        {
            this.CheckForUpdates();
        }

        private void CheckForUpdates()
        {
            ZalvoFen.ConfigPopupDialog newWin = new ConfigPopupDialog();
            CheckForUpdatesInfo info = new CheckForUpdatesInfo();
            ApplicationManager am = DorriLia.ApplicationManager.GetManager();

            info.UpdateType = GlobalEnumerations.CheckForUpdatesType.DiagnosticTools;
            // Reads _Scanner.Firmware, so a scanner must already have been filled in by
            // FindRS232Scanners.
            info.Firmware = this._Scanner.Firmware;

            // While IsC4URunning is true, a message is shown in place of the updates dialog.
            if (am.IsC4URunning)
            {
                MessageDialog messageWin = new MessageDialog();
                messageWin.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CloseApplicationsToAccessHelpMessage, null);
                messageWin.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                messageWin.ShowDialog();
            }
            else
            {
                // The info object tells the popup to check diagnostic-tool updates for this
                // firmware.
                newWin.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdates, info);
                newWin.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                newWin.ShowDialog();
            }

            newWin = null;
        }
    }


}
