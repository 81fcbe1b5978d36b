/*
 * Shows a scanner's statistics in a tab and lets the user browse, reset, refresh, save, export,
 * email and print them. The statistics come either live from a connected scanner or from a saved
 * statistics file. Either LoadDOM overload fetches a StatScanner into StatSC, parses the section
 * layout from STATLayoutDef.xaml into grdToLoad, looks up the named controls in it, sets up the
 * header and subscribes to scanner discovery; that order matters because every later step searches
 * grdToLoad. StatSC is the shared state: it is the data context of the layout and header, and it
 * raises StatHGCommandsClickedEvent for slowest-image actions. Reset and refresh calls may replace
 * StatSC, after which it is rebound, and header and notes edits reach it only through
 * UpdateStatScannerObject, which save, email and print call first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

using DorriLia;
using ZalvoFen;
using NGScannerCommunication;
using MeltaLor;
using System.Windows.Threading;
using NGVendor;
using MessageDialogType = MeltaLor.GlobalEnumerations.MessageDialogType;

namespace NGStatisticsView
{
    public partial class StatisticsMasterView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Generic key/value pair marked Serializable; both members are plain auto-properties, so a
        /// default instance holds default(K) and default(V).
        /// </summary>
        [Serializable]
        public struct KeyaluePair<K, V>
        {
            public K Key { get; set; }
            public V Value { get; set; }
        }
        #region Delegate
        /// <summary>
        /// Raised after a successful save of connected-scanner statistics with the saved file name
        /// without extension, or an empty string when StatSC has no file name, so the host can
        /// retitle the scanner tab.
        /// </summary>
        public delegate void UpdateStatTabNameDelegate(string name);
        public event UpdateStatTabNameDelegate StatTabNameUpdated;
        /// <summary>
        /// Raised after a successful save of statistics that were opened from a file, carrying the
        /// new file name without extension.
        /// </summary>
        public delegate void UpdateStatFileTabNameDelegate(string name);
        public event UpdateStatFileTabNameDelegate StatFileTabNameUpdated;
        /// <summary>
        /// Identifier the host assigns to the tab showing this view; kept in tabGUID, which starts
        /// as Guid.Empty.
        /// </summary>
        public Guid TabGUID
        {
            get { return tabGUID; }
            set { tabGUID = value; }
        }
        /// <summary>
        /// Raised after each successful save so the host can reload its recent-files list; SavetoPC
        /// invokes it and the two tab-name events without a null check, so a handler must be
        /// attached to each before a save succeeds.
        /// </summary>
        public delegate void RefreshRecentFileDelegate();
        public event RefreshRecentFileDelegate RefreshRecentFiles;
        /// <summary>
        /// Delegate types used to marshal discovery callbacks onto the UI thread through
        /// Dispatcher.Invoke; each receives the array of scanners reported by the discovery event.
        /// </summary>
        private delegate void OnStatisticsUpdates_ScannerFound(RSMScanner[] Scanners);
        private delegate void OnStatisticsUpdates_ScannerLost(RSMScanner[] Scanners);
        #endregion

        #region PROPERTY_CHANGED
        /// <summary>
        /// Called when a property is change.  We are using INotifyPropertyChanged
        /// in order to communication what fields in AppTemplate have changed. 
        /// </summary>
        /// <param name="propertyName"></param>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name when at least one handler is
        /// attached; with no subscriber the call does nothing.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        TextBlock sample = new TextBlock();
        /// <summary>
        /// Text of the current timestamp: LoadDOM writes it with the invariant culture,
        /// UpdateStatScannerObject copies it from the header before parsing, and a refresh writes
        /// short date and short time strings.
        /// </summary>
        private string Date ="";
        /// <summary>
        /// Set only after a LoadDOM overload loads statistics successfully; MainGrid_Loaded checks
        /// it before hooking the inner scroll viewers, because grdToLoad holds no loaded layout
        /// before that.
        /// </summary>
        private bool IsMasterViewLoaded =false;
        /// <summary>
        /// Result of the last save; ShowErrorMessage turns a failing code into a dialog.
        /// </summary>
        private GlobalEnumerations.IOReturnCodes ReturnCode = GlobalEnumerations.IOReturnCodes.Success;
        /// <summary>
        /// Result of the last load, refresh or reset; any value other than Success is passed to
        /// ShowErrorStateMessage.
        /// </summary>
        private GlobalEnumerations.ScannerObjectStates ReturnState = GlobalEnumerations.ScannerObjectStates.Success;
        /// <summary>
        /// Root of the statistics layout. LoadXAMLFileforStatistics replaces it with the grid
        /// parsed from STATLayoutDef.xaml, and every named-control lookup, visual search and print
        /// snapshot in this class starts from it.
        /// </summary>
        public Grid grdToLoad = new Grid();
        private Guid tabGUID = Guid.Empty;

        #region Expander Declarations
        /// <summary>
        /// Section expanders; LoadControlInstances reassigns each one to the expander with the
        /// matching name in the loaded layout, so code that styles, opens or scrolls to them acts
        /// on the visible layout only after that call.
        /// </summary>
        public Expander ExpFrequentlyUsed = new Expander();
        public Expander ExpNotes = new Expander();
        public Expander ExpTimeandUsage = new Expander();
        public Expander ExpBarcodeDecodeCounters = new Expander();
        public Expander ExpBatteryDiagnostics = new Expander();
        public Expander ExpPowerDiagnostics = new Expander();
        public Expander ExpLastScannedBarcode = new Expander();
        public Expander ExpCommFailure = new Expander();
        public Expander ExpIllumFailure = new Expander();
        public Expander ExpSensorCamInfo = new Expander();
        public Expander ExpScaleProblems = new Expander();
        public Expander ExpSensormatic = new Expander();
        public Expander ExpObjDet = new Expander();
        public Expander ExpScaleInfo = new Expander();
        public Expander ExpOtherStats = new Expander();
        public Expander ExpUninstrumentedStatistics = new Expander();
        public Expander ExpFutureUse = new Expander();
        /// <summary>
        /// Category expanders, meaning every section except frequently used and notes, that Expand
        /// all and the full print report open together; LoadControlInstances appends 15 entries to
        /// it on each call.
        /// </summary>
        public List<Expander> ExpList = new List<Expander>();
        #endregion

        #region Left Menu Items declarations
        /// <summary>
        /// Left-pane menu entries whose font weight Item_Expanded and Item_Collapsed set, by
        /// checking whether an entry's text contains the header of the expander that changed.
        /// </summary>
        public List<TextBlock> LeftMenuItems = new List<TextBlock>();
        #endregion

        #region Button Decalartions
        /// <summary>
        /// Statistics being shown and the data context of both the layout and the header.
        /// GetScannerStatistics, RefreshScannerStatistics and the reset calls take it by out or
        /// ref, so afterwards it may be a new object that must be rebound, re-subscribed and
        /// re-enabled.
        /// </summary>
        public StatScanner StatSC = new StatScanner();
        /// <summary>
        /// Link that opens or closes every section; its text, compared with the ExpandAll and
        /// CollapseAll resources, is the only record of which action the next click performs.
        /// </summary>
        public TextBlock ExpandAll = new TextBlock();
        public TextBlock Refresh = new TextBlock();
        /// <summary>
        /// Per-category reset links; each click handler passes that category's group key to
        /// ShowResetCategoryDialog, and the discovery handlers enable or disable several of them
        /// with the connection.
        /// </summary>
        public TextBlock ResetTimeandUsage = new TextBlock();
        public TextBlock ResetBarcodeDecodeCounter = new TextBlock();
        public TextBlock ResetLastScannedBarcode = new TextBlock();
        public TextBlock ResetBattDiagnostics = new TextBlock();
        public TextBlock ResetPowerDiagnostics = new TextBlock();
        public TextBlock ResetCommFailure = new TextBlock();
        public TextBlock ResetIllumFailure = new TextBlock();
        public TextBlock ResetSensorCamInfo = new TextBlock();
        public TextBlock ResetScaleInfo = new TextBlock();
        public TextBlock ResetScaleProblems = new TextBlock();
        public TextBlock ResetSensormaticInfo = new TextBlock();
        public TextBlock ResetObjectDetection = new TextBlock();
        public TextBlock ResetOtherStats = new TextBlock();
        public TextBlock ResetFutureUse = new TextBlock();
        /// <summary>
        /// Definition links; the Tag of each one names the category whose definitions
        /// Definition_ShowDialog shows, with the AllDefinitions link tagged for every category.
        /// </summary>
        public TextBlock BattStatDefinition = new TextBlock();
        public TextBlock AllDefinitions = new TextBlock();
        public TextBlock TimeUsageDefinition = new TextBlock();
        public TextBlock LastScannedDefinition = new TextBlock();
        public TextBlock BarcodeCounterDefinition = new TextBlock();
        public TextBlock PowerDefinition = new TextBlock();
        public TextBlock CommFailureDefinition = new TextBlock();
        public TextBlock IllumFailureDefinition = new TextBlock();
        public TextBlock SensorCamDefinition = new TextBlock();
        public TextBlock ScaleInfoDefinition = new TextBlock();
        public TextBlock ScaleProbDefinition = new TextBlock();
        public TextBlock SensormaticDefinition = new TextBlock();
        public TextBlock ObjectDetDefinition = new TextBlock();
        public TextBlock OtherDefinition = new TextBlock();
        public TextBlock FutureDefinition = new TextBlock();
        /// <summary>
        /// Notes editor. When StatSC has no note it shows the TypeHere resource in light gray, and
        /// that exact text is treated everywhere as an empty note rather than as user input.
        /// </summary>
        public TextBox NotesBox = new TextBox();
        /// <summary>
        /// Panel holding the Reset all action; ShowResetAll toggles its visibility, and
        /// ShowResetAllDialog hides it again after any confirmed reset.
        /// </summary>
        public Border ResetAllBorder = new Border();
        public TextBlock ShowResetAll = new TextBlock();
        /// <summary>
        /// Left-pane menu entries; clicking one scrolls ExpScrollViewer to the matching expander
        /// and opens it.
        /// </summary>
        public TextBlock tblFreqUsed = new TextBlock();
        public TextBlock tblNotes = new TextBlock();
        public TextBlock tblTimeAndUsage = new TextBlock();
        public TextBlock tblBarcodeDecodeCounters = new TextBlock();
        public TextBlock tblBatteryDiags = new TextBlock();
        public TextBlock tblPowerDiags = new TextBlock();
        public TextBlock tblLastScannedBarcode = new TextBlock();
        public TextBlock tblCommFailure = new TextBlock();
        public TextBlock tblIllumFailure = new TextBlock();
        public TextBlock tblSenCamInfo = new TextBlock();
        public TextBlock tblScaleInfo = new TextBlock();
        public TextBlock tblScaleProblems = new TextBlock();
        public TextBlock tblSensormaticInfo = new TextBlock();
        public TextBlock tblObjDetection = new TextBlock();
        public TextBlock tblOtherStats = new TextBlock();
        public TextBlock tblUninstrumentedStatistics = new TextBlock();
        public TextBlock tblFutureUse = new TextBlock();
        /// <summary>
        /// Outer scroll viewer of the layout; menu entries and Show reset all scroll it, while
        /// wheel turns over tagged inner scroll viewers are re-raised on their parents instead of
        /// being used by the inner viewer.
        /// </summary>
        public ScrollViewer ExpScrollViewer = new ScrollViewer();
        public Grid UninstrumentedGrid = new Grid();
        /// <summary>
        /// Two stacked columns for statistics with no fixed place in the layout: lst1 receives the
        /// IDs and lst2 the values, one TextBlock per item in each, added in the same order so rows
        /// pair up by position.
        /// </summary>
        public StackPanel lst1 = new StackPanel();
        public StackPanel lst2 = new StackPanel();
        #endregion

        /// <summary>
        /// Scanner object returned by ApplicationManager for the live device; assigned only by the
        /// RSMScanner overload of LoadDOM.
        /// </summary>
        public Scanner DOMScannerObj;
        public ApplicationManager DOMConfig;
        /// <summary>
        /// Live device this view reads from; reset and reset-all re-read statistics from it, and
        /// only the RSMScanner overload of LoadDOM assigns it.
        /// </summary>
        public RSMScanner StatScannerObj;
 
        public TextBlock tbPrUPC = new TextBlock();
        public TextBlock tbSvUPC = new TextBlock();
        public TextBlock tbPrEAN = new TextBlock();
        public TextBlock tbSvEAN = new TextBlock();
        /// <summary>
        /// File name shown in the header for file-based statistics and passed to the parse error
        /// dialogs; set from the second entry of the list given to LoadDOM.
        /// </summary>
        public String SelectedFileNameWithoutExtension = "";
        /// <summary>
        /// Timestamp of the last successful save. SavetoPC offers the existing file again for a
        /// connected scanner only while StatSC.TimeStamp still equals it; starting one day past
        /// DateTime.MinValue keeps it from matching the MinValue that a failed timestamp parse
        /// leaves in StatSC.TimeStamp.
        /// </summary>
        private DateTime lastSavedTimeStamp = DateTime.MinValue.AddDays(1);

        /// <summary>
        /// Builds the XAML part, then links header timestamp edits to UpdateStatScannerObject so
        /// that a changed timestamp is parsed into StatSC right away.
        /// </summary>
        public StatisticsMasterView()
        {
            InitializeComponent();
            ucStatisticsHeader.TimeStampChanged += ucStatisticsHeader_TimeStampChanged;
        }

        /// <summary>
        /// Input is Scanner to show statistics for
        /// </summary>
        /// <param name="Scanner"></param>
        public void LoadDOM(RSMScanner scanner)
        {
            // The device is kept in StatScannerObj because reset and reset-all read the statistics
            // from it again later.
            StatScannerObj = scanner;
            DOMConfig = ApplicationManager.GetManager();

            DOMScannerObj = DOMConfig.GetScanner(scanner);

            // GetScannerStatistics hands back a new StatScanner through out, replacing the field's
            // initial instance, and its returned state decides which branch runs below.
            ReturnState = DOMConfig.GetScannerStatistics(StatScannerObj, out StatSC);

            if (ReturnState == GlobalEnumerations.ScannerObjectStates.Success)
            {
                // On success the order is fixed. The layout must be parsed into grdToLoad before
                // LoadControlInstances searches it, and SetHeader has to follow because it changes
                // the Refresh and ShowResetAll elements found there. Discovery is subscribed last,
                // so its handlers only ever see loaded controls.
                ucStatisticsHeader.Visibility = Visibility.Visible;
                ucStatistics.Visibility = Visibility.Visible;
                ucStatisticsHeader.DataContext = StatSC;
                LoadXAMLFileforStatistics();
                LoadControlInstances();
                SetHeader();
                StartListner();
                try
                {
                    // Date keeps the invariant-culture text, while the header shows the same
                    // pattern in the current culture, whose separators and AM/PM designators
                    // UpdateStatScannerObject expects when it parses the header back. hh is the
                    // 12-hour clock, so 14:05 is shown as 02:05 and tt supplies PM.
                    Date = StatSC.TimeStamp.ToString("MM/dd/yyyy, hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    ucStatisticsHeader.tblTimeStamp.Text = StatSC.TimeStamp.ToString("MM/dd/yyyy, hh:mm tt", CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    // If formatting throws, the header shows the K_010100010000Am resource text
                    // instead and Date keeps whatever it held before.
                    ucStatisticsHeader.tblTimeStamp.Text = Properties.NGStatisticsViewRes.K_010100010000Am;
                }
                IsMasterViewLoaded = true;
            }

            else
            {
                // On failure the cursor returns to the arrow, both user controls are hidden and
                // the state is reported; no layout is loaded and IsMasterViewLoaded stays false,
                // so MainGrid_Loaded does nothing later.
                Mouse.OverrideCursor = Cursors.Arrow;
                ucStatistics.Visibility = Visibility.Hidden;
                ucStatisticsHeader.Visibility = Visibility.Hidden;
                ShowErrorStateMessage(ReturnState);
            }
        }

        /// <summary>
        /// Handler for the header's TimeStampChanged event; it copies the current notes and
        /// timestamp into StatSC immediately.
        /// </summary>
        private void ucStatisticsHeader_TimeStampChanged()
        {
            UpdateStatScannerObject();
        }
        //Listner for Scanner Lost and Scanner Found Event Handlers
        public void ScannerFound(object sender, RSMScannerDiscoveryArgs e)
        {
            // Dispatcher.Invoke is synchronous: the discovery caller waits until the handler has
            // run on the UI thread, where it is queued at SystemIdle, the lowest priority that
            // still runs.
            Dispatcher.Invoke(DispatcherPriority.SystemIdle,
             new OnStatisticsUpdates_ScannerFound(StatisticsUpdates_ScannerFound), e.Scanners);
        }

        public void ScannerLost(object sender, RSMScannerDiscoveryArgs e)
        {
            // Same synchronous marshaling as ScannerFound, for the lost-scanner callback.
            Dispatcher.Invoke(DispatcherPriority.SystemIdle,
             new OnStatisticsUpdates_ScannerLost(StatisticsUpdates_ScannerLost), e.Scanners);
        }

        /// <summary>
        /// Subscribes to the application-wide discovery events; StopListner must be called when the
        /// view is discarded, otherwise the manager's RSMControl keeps calling into this view and
        /// keeps it reachable.
        /// </summary>
        public void StartListner()
        {
            ApplicationManager.GetManager().RSMControl.ScannersFound += new RSMScannerDiscoveryEventHandler(ScannerFound);
            ApplicationManager.GetManager().RSMControl.ScannersLost += new RSMScannerDiscoveryEventHandler(ScannerLost);
        }

        public void StopListner()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method, so these lines detach the handlers that StartListner added.
            ApplicationManager.GetManager().RSMControl.ScannersFound -= new RSMScannerDiscoveryEventHandler(ScannerFound);
            ApplicationManager.GetManager().RSMControl.ScannersLost -= new RSMScannerDiscoveryEventHandler(ScannerLost);
            // Teardown also removes the wheel forwarding from inner scroll viewers and asks the
            // manager to clear its temporary images.
            RegisterForSubScrollerEvents(false);
            ApplicationManager.GetManager().CleanTempImages();
        }

        /// <summary>
        /// Delegate Function called out of dispatcher to provide connected scanner functionality
        /// </summary>
        /// <param name="Scanners"></param>
        private void StatisticsUpdates_ScannerFound(RSMScanner[] rsmScnrs)
        {
            // Only views of a connected scanner react; for statistics opened from a file,
            // discovery events are ignored.
            if (StatSC.IsConnectedScanner)
            {
                foreach (RSMScanner rsmScnr in rsmScnrs)
                {
                    // A scanner is matched on model and serial number together; the first match
                    // hides the disconnected badge and re-enables refresh and the listed reset
                    // controls, then the loop stops.
                    if ((rsmScnr.Model == StatSC.Scanner.Model) && (rsmScnr.SerialNumber == StatSC.Scanner.SerialNumber))
                    {
                        ucStatisticsHeader.bdDisconnected.Visibility = Visibility.Hidden;
                        ucStatistics.mniRefresh.IsEnabled = true;
                        Refresh.IsEnabled = true;
                        ResetTimeandUsage.IsEnabled = true;
                        ResetBarcodeDecodeCounter.IsEnabled = true;
                        ResetLastScannedBarcode.IsEnabled = true;
                        ResetCommFailure.IsEnabled = true;
                        ResetIllumFailure.IsEnabled = true;
                        ResetSensorCamInfo.IsEnabled = true;
                        ResetScaleInfo.IsEnabled = true;
                        ResetScaleProblems.IsEnabled = true;
                        ResetSensormaticInfo.IsEnabled = true;
                        ResetObjectDetection.IsEnabled = true;
                        ResetOtherStats.IsEnabled = true;
                        ResetAllBorder.IsEnabled = true;
                        ShowResetAll.IsEnabled = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Delegate Function called out of dispatcher to provide connected scanner functionality
        /// </summary>
        /// <param name="Scanners"></param>
        private void StatisticsUpdates_ScannerLost(RSMScanner[] rsmScnrs)
        {
            // Mirror of the found handler: when the same model and serial number disappear, the
            // disconnected badge is shown and refresh and the listed reset controls are disabled
            // until the scanner is found again.
            if (StatSC.IsConnectedScanner)
            {
                foreach (RSMScanner rsmScnr in rsmScnrs)
                {
                    if ((rsmScnr.Model == StatSC.Scanner.Model) && (rsmScnr.SerialNumber == StatSC.Scanner.SerialNumber))
                    {
                        ucStatisticsHeader.bdDisconnected.Visibility = Visibility.Visible;
                        ucStatistics.mniRefresh.IsEnabled = false;
                        Refresh.IsEnabled = false;
                        ResetTimeandUsage.IsEnabled = false;
                        ResetBarcodeDecodeCounter.IsEnabled = false;
                        ResetLastScannedBarcode.IsEnabled = false;
                        ResetCommFailure.IsEnabled = false;
                        ResetIllumFailure.IsEnabled = false;
                        ResetSensorCamInfo.IsEnabled = false;
                        ResetScaleInfo.IsEnabled = false;
                        ResetScaleProblems.IsEnabled = false;
                        ResetSensormaticInfo.IsEnabled = false;
                        ResetObjectDetection.IsEnabled = false;
                        ResetOtherStats.IsEnabled = false;
                        ResetAllBorder.IsEnabled = false;
                        ShowResetAll.IsEnabled = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handle slow decode image tasks in statistics view
        /// Valid only for scaner statistics not for saved files
        /// </summary>
        /// <param name="commandType">Action to be Performed on Image</param>
        /// <param name="paramValue1">Element name to be printed</param>
        /// <param name="paramValue2">Element Name to be printed </param>
        /// <param name="paramValue3">To identify the Statistic type if it is case the slow decode image to be worked upon</param>
        void StatSC_StatHGCommandsClickedEvent(GlobalEnumerations.StatHGActions commandType, string paramValue1, string paramValue2, string paramValue3)
        {
            // Kept so the slowest-image width can be restored after the print snapshot, and in the
            // catch block if anything throws.
            double originalImageWidth = StatSC.SlowestImageWidth;
            string savedDisplayValue = "";
            string slowestDecData = "";
            #region Print Button Clicked
            // paramValue3 names the statistic behind the clicked chart, and its trimmed text is
            // the dictionary key. The trimmed decode data is kept for the print report and the
            // untrimmed text is kept to write back later, then the displayed value is emptied
            // before any action runs.
            if (!string.IsNullOrEmpty(paramValue3))
            {
                if (StatSC.Statistics.ContainsKey(paramValue3.Trim()))
                {
                    slowestDecData = StatSC.Statistics[paramValue3.Trim()].SlowestDecodeData;
                    savedDisplayValue = StatSC.Statistics[paramValue3.Trim()].SlowestDecodeDataUnTrimmed;
                    StatSC.Statistics[paramValue3.Trim()].SlowestDecodeData = "";
                }
            }
            // One dialog instance serves the message-only branches of the switch; it is dropped
            // after being shown.
            MessageDialog dlgComplete = new MessageDialog();
            try
            {
                switch (commandType)
                {
                    case GlobalEnumerations.StatHGActions.PrintStat:
                        // PrintStat clones the two Borders named by paramValue1 and paramValue2.
                        // The slowest-image width is set to 250 before cloning and set back right
                        // after, so the copies carry the 250 width while the screen keeps the
                        // original.
                        StatSC.SlowestImageWidth = 250;
                        Border expand = LogicalTreeHelper.FindLogicalNode(grdToLoad, paramValue1) as Border;
                        Border slowImageMargin = LogicalTreeHelper.FindLogicalNode(grdToLoad, paramValue2) as Border;
                        WrapPanel slowImageWithMargin = new WrapPanel();
                        if ((expand != null) && (slowImageMargin != null))
                        {
                            // XamlWriter.Save followed by XamlReader.Parse produces detached deep
                            // copies; the copies hold the current property values instead of live
                            // bindings, so later changes to StatSC do not affect them.
                            Border expBordCopy = XamlReader.Parse(XamlWriter.Save(expand)) as Border;
                            Border slowImgMarBordCopy = XamlReader.Parse(XamlWriter.Save(slowImageMargin)) as Border;

                            StatSC.SlowestImageWidth = originalImageWidth;
                            if (expBordCopy == null || slowImgMarBordCopy == null)
                            {
                                return;
                            }
                            // Only visible copies go into the wrap panel, the slow-image border
                            // first and then the chart border, indented 20 units on the left.
                            if (slowImgMarBordCopy.Visibility == Visibility.Visible)
                            {
                                slowImageWithMargin.Children.Add(slowImgMarBordCopy);
                            }
                            expBordCopy.Margin = new Thickness(20, 0, 0, 0);
                            if (expBordCopy.Visibility == Visibility.Visible)
                            {
                                slowImageWithMargin.Children.Add(expBordCopy);
                            }

                            // Hides the first Slider found in the copied slow-image border so the
                            // range control does not appear in the printout; FindChild returns
                            // null when there is none, and then nothing changes.
                            Slider hgMinMaxSlider = FindChild<Slider>(slowImgMarBordCopy);
                            if (hgMinMaxSlider != null)
                            {
                                hgMinMaxSlider.Visibility = Visibility.Hidden;
                            }

                            // Single-section report: PrintFullReport is false, the wrap panel is
                            // the content, its height is the sum of both original borders' actual
                            // heights, and saving as CSV is hidden in the dialog.
                            StatisticsReportData statReportData = new StatisticsReportData();
                            statReportData.PrintFullReport = false;
                            statReportData.StatData = slowImageWithMargin;
                            statReportData.SlowestDecDataforPrint = slowestDecData;
                            statReportData.SinglePrintActualHeight = expand.ActualHeight + slowImageMargin.ActualHeight;
                            statReportData.StatScanner = StatSC;
                            statReportData.TimeStamp = ucStatisticsHeader.tblTimeStamp.Text;
                            statReportData.HideCSVSave = true;
                            //Update Statistics object for Notes and Timestamp bfore printing.
                            UpdateStatScannerObject();
                            // Writes the saved untrimmed decode text back into the statistic now
                            // that the copies exist, so the on-screen section shows its data
                            // again.
                            if (!string.IsNullOrEmpty(paramValue3))
                            {
                                if (StatSC.Statistics.ContainsKey(paramValue3.Trim()))
                                {
                                    StatSC.Statistics[paramValue3].SlowestDecodeData = savedDisplayValue;
                                }
                            }
                            // The report dialog is modal and owned by the main window, so this
                            // handler only returns after the user closes it.
                            ConfigPopupDialog popup = new ConfigPopupDialog();
                            popup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            popup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.STATISTICS_REPORT, statReportData);
                            popup.ShowDialog();
                        }
                        break;
                    //Save Slowest Decode Image 
                    case GlobalEnumerations.StatHGActions.SaveImage:
                        // SaveImage writes the Image named by paramValue1 as a JPEG; its Tag, when
                        // set, becomes part of the suggested file name.
                        Image imageToSave = LogicalTreeHelper.FindLogicalNode(grdToLoad, paramValue1) as Image;
                        if (imageToSave != null)
                        {
                            string titleHGValue = "";
                            if (imageToSave.Tag != null)
                            {
                                titleHGValue = imageToSave.Tag.ToString();
                            }
                            Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog();
                            saveFileDlg.InitialDirectory = NGVendor.Paths.StatisticsPath;
                            saveFileDlg.DefaultExt = "*.jpg";
                            saveFileDlg.Filter = "Image Files|*.jpg";
                            DateTime dt = DateTime.Now;
                            // Suggested name: the SlowestImage resource with colons turned into
                            // underscores, because Windows file names cannot contain ':', then the
                            // tag, model, serial number, date as yyyy.MM.dd and time as hh-mm-ss
                            // on the 12-hour clock.
                            saveFileDlg.FileName = Properties.NGStatisticsViewRes.SlowestImage.Replace(':', '_') + titleHGValue + "_" + StatSC.Model + "_" + StatSC.SerialNumber + "_" + dt.ToString("yyyy.MM.dd") + "_" + dt.ToString("hh-mm-ss");
                            // ShowDialog returns a nullable bool; only an explicit true, meaning
                            // the user confirmed a name, writes the file.
                            Nullable<bool> result = saveFileDlg.ShowDialog();
                            if (result == true)
                            {
                                // The image source becomes a single JPEG frame. If the source is
                                // not a BitmapSource the cast yields null, the create call throws,
                                // and the catch below absorbs it.
                                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                                encoder.Frames.Add(BitmapFrame.Create(imageToSave.Source as BitmapSource));


                                // FileMode.Create overwrites an existing file with the same name,
                                // and the using block closes the stream once the encoder has
                                // written to it.
                                using (var filestream = new FileStream(saveFileDlg.FileName, FileMode.Create))
                                    encoder.Save(filestream);
                            }
                        }
                        break;
                    case GlobalEnumerations.StatHGActions.GetSlowestImage:
                        // GetSlowestImage: paramValue1 is the statistic key. A trimmed display
                        // value of exactly "0" shows the no-image message and stops. Otherwise
                        // only a connected scanner is asked for the image, with a wait cursor
                        // during the call and StatSC passed by ref.
                        if (StatSC.Statistics.ContainsKey(paramValue1))
                        {
                            if (string.Equals(StatSC.Statistics[paramValue1].DisplayValue.Trim(), "0"))
                            {
                                dlgComplete.SetMessageDialogType(MessageDialogType.NO_SLOWEST_IMAGE, null);
                                dlgComplete.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                dlgComplete.ShowDialog();
                                dlgComplete = null;
                                return;
                            }
                            if (StatSC.IsConnectedScanner)
                            {
                                Mouse.OverrideCursor = Cursors.Wait;
                                ApplicationManager.GetManager().GetSlowestDecodeImage(ref StatSC, paramValue1);
                                Mouse.OverrideCursor = Cursors.Arrow;
                            }
                        }
                        break;
                    // The info action only shows the explanatory dialog, owned by the main window.
                    case GlobalEnumerations.StatHGActions.SlowestImageInfo:
                        dlgComplete.SetMessageDialogType(MessageDialogType.SLOWTEST_IMAGE_INFO, null);
                        dlgComplete.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlgComplete.ShowDialog();
                        dlgComplete = null;
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception in the switch is swallowed after restoring the original image
                // width and putting the saved decode text back into the statistic named by
                // paramValue3.
                StatSC.SlowestImageWidth = originalImageWidth;
                if (!string.IsNullOrEmpty(paramValue3) && StatSC.Statistics.ContainsKey(paramValue3.Trim()))
                {
                    StatSC.Statistics[paramValue3.Trim()].SlowestDecodeData = savedDisplayValue;
                }
            }
            #endregion
        }

        /// <summary>
        /// Enumerates the logical children of the given type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="depObj"></param>
        /// <returns></returns>
        public static IEnumerable<T> FindLogicalChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // Depth-first, pre-order walk of the logical tree: each match is yielded before its
            // descendants, children that are not DependencyObjects, such as plain strings, are
            // skipped, and a null root yields nothing. Items are produced lazily as the caller
            // enumerates.
            if (depObj != null)
            {
                foreach (object rawChild in LogicalTreeHelper.GetChildren(depObj))
                {
                    if (rawChild is DependencyObject)
                    {
                        DependencyObject child = (DependencyObject)rawChild;
                        if (child is T)
                        {
                            yield return (T)child;
                        }

                        // The recursion descends into every DependencyObject child, whether it
                        // matched or not, so matches nested inside other matches are returned too.
                        foreach (T childOfChild in FindLogicalChildren<T>(child))
                        {
                            yield return childOfChild;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// File overload. The list needs at least three entries: [0] the statistics file path, [1]
        /// the name to display and [2] an optional timestamp text. An empty or null path makes the
        /// call do nothing apart from storing the display name.
        /// </summary>
        public void LoadDOM(List<string>FileName)
        {
            DOMConfig = ApplicationManager.GetManager();

            // The display name is stored before the path is checked, so the parse error dialogs
            // below can name the file.
            if (FileName[1] != null && FileName[1] != "")
            {
                SelectedFileNameWithoutExtension = FileName[1];
            }

            if (FileName[0] != null && FileName[0] != "")
            {
                // Reads the file into StatSC by ref; the returned state selects the success or
                // error handling, as in the scanner overload.
                ReturnState = DOMConfig.GetScannerStatistics(FileName[0], ref StatSC);

                if (ReturnState == GlobalEnumerations.ScannerObjectStates.Success)
                {
                    ucStatisticsHeader.Visibility = Visibility.Visible;
                    ucStatistics.Visibility = Visibility.Visible;
                    ucStatisticsHeader.DataContext = StatSC;
                    LoadXAMLFileforStatistics();
                    LoadControlInstances();
                    SetHeader();
                    // A supplied timestamp text wins over the one stored in the file: it goes into
                    // the header and is parsed into StatSC.TimeStamp at once through
                    // UpdateStatScannerObject.
                    if (FileName[2] != null && FileName[2] != "")
                    {
                        Date = FileName[2];
                        ucStatisticsHeader.tblTimeStamp.Text = FileName[2];
                        UpdateStatScannerObject();
                    }
                    else
                    {
                        try
                        {
                            Date = StatSC.TimeStamp.ToString("MM/dd/yyyy, hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                            ucStatisticsHeader.tblTimeStamp.Text = StatSC.TimeStamp.ToString("MM/dd/yyyy, hh:mm tt", CultureInfo.CurrentCulture);
                        }
                        catch (Exception)
                        {
                            ucStatisticsHeader.tblTimeStamp.Text = Properties.NGStatisticsViewRes.K_010100010000Am;
                        }
                    }
                    // Discovery is subscribed here as well, but the found and lost handlers only
                    // act when StatSC is a connected scanner.
                    StartListner();
                    IsMasterViewLoaded = true;
                }

                else
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    ucStatistics.Visibility = Visibility.Hidden;
                    ucStatisticsHeader.Visibility = Visibility.Hidden;
                    ShowErrorStateMessage(ReturnState);
                }
            }
        }

        /// <summary>
        /// Method returning the type DependencyObject
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // Returns the first descendant of type T in a depth-first search of the visual tree,
            // never parent itself; the result is null when parent is null or nothing matches.
            if (parent == null)
            {
                return null;
            }

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                // A non-matching child is searched to the bottom before its next sibling is
                // checked, so a deep match inside an earlier child wins over a direct child
                // further along.
                T childType = child as T;
                if (childType == null)
                {
                    foundChild = FindChild<T>(child);
                    if (foundChild != null)
                    {
                        break;
                    }
                }
                else
                {
                    foundChild = (T)child;
                    break;
                }
            }

            return foundChild;
        }

        private void SetHeader()
        {
            // Connected scanners get the connected heading, refresh and Show reset all, and no
            // file name. Statistics opened from a file show the file name and the edit control and
            // hide refresh and Show reset all.
            if (StatSC.IsConnectedScanner)
            {
                ucStatisticsHeader.tblHeading.Text = Properties.NGStatisticsViewRes.ConnectedScannerCont_Message;
                ucStatisticsHeader.tblFileName.Visibility = Visibility.Hidden;
                ucStatisticsHeader.tblEdit.Visibility = Visibility.Hidden;
                Refresh.Visibility = Visibility.Visible;
                ShowResetAll.Visibility = Visibility.Visible;
                ucStatistics.mniRefresh.Visibility = Visibility.Visible;
            }
            else
            {
                ucStatisticsHeader.tblHeading.Text = Properties.NGStatisticsViewRes.Filename;
                ucStatisticsHeader.tblFileName.Visibility = Visibility.Visible;
                ucStatisticsHeader.tblFileName.Text = SelectedFileNameWithoutExtension;
                ucStatisticsHeader.tblFileName.ToolTip = null;
                ucStatisticsHeader.tblEdit.Visibility = Visibility.Visible;
                ucStatisticsHeader.DataContext = StatSC;
                Refresh.Visibility = Visibility.Hidden;
                ShowResetAll.Visibility = Visibility.Hidden;
                ucStatistics.mniRefresh.Visibility = Visibility.Hidden;
            }
        }

        public void LoadXAMLFileforStatistics()
        {
            try
            {
                // The layout comes from STAT\STATLayoutDef.xaml under the resource path; only
                // FileNotFoundException is caught here, so any other failure leaves the method and
                // reaches the caller.
                FileStream fs = new FileStream(NGVendor.Paths.ResourceFilePath + "\\STAT\\STATLayoutDef.xaml", FileMode.Open, FileAccess.Read);
                grdToLoad.Height = Double.NaN;
                grdToLoad.Width = Double.NaN;
                // The parsed grid becomes grdToLoad and is bound to StatSC before being added to
                // StatisticsMainGrid; StatSC's slowest-image command event is hooked to this view
                // at the same time.
                grdToLoad = XamlReader.Load(fs) as Grid;
                grdToLoad.DataContext = StatSC;
                StatSC.EnableMetrics();
                StatSC.StatHGCommandsClickedEvent += StatSC_StatHGCommandsClickedEvent;
                StatisticsMainGrid.Children.Add(grdToLoad);
                fs.Close();
            }
            catch (FileNotFoundException FileNot)
            {
                Console.WriteLine(FileNot.ToString());
            }
        }

        /// <summary>
        /// Adds or removes the wheel-forwarding handler on one inner scroll viewer;
        /// RegisterForSubScrollerEvents calls it with the same flag for each tagged viewer.
        /// </summary>
        void SetTrigger(ScrollViewer Viewer, bool isRegister)
        {
            if (isRegister)
                Viewer.PreviewMouseWheel += Viewer_PreviewMouseWheel;
            else
                Viewer.PreviewMouseWheel -= Viewer_PreviewMouseWheel;
        }

        void Viewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // An inner scroll viewer would otherwise take the wheel turn. Marking the preview
            // event handled stops that, and a new MouseWheel event with the same device, timestamp
            // and delta is raised on the viewer's logical parent so an outer scroller can react.
            // Events already handled are left alone.
            if (!e.Handled)
            {
                e.Handled = true;
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                // Parent is the logical parent; when it is not a UIElement nothing is raised and
                // that wheel turn is lost.
                var parent = (sender as Control).Parent as UIElement;
                if (parent != null)
                    parent.RaiseEvent(eventArg);
            }
        }

        //Enumerates the visual children of the given type
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // Depth-first, pre-order walk of the visual tree, yielding each match before its
            // descendants; it only sees visual children that already exist, so it depends on the
            // elements having been built.
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    // The recursion descends into every child, matching or not, so nested scroll
                    // viewers inside other scroll viewers are found as well.
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        private void LoadControlInstances()
        {
           
            // FindLogicalNode finds an element by its Name anywhere under grdToLoad. A missing
            // name or a different element type gives null through the as-cast, and code that later
            // uses that field would throw, so the layout must define every name looked up here.
            ExpFrequentlyUsed = LogicalTreeHelper.FindLogicalNode(grdToLoad, "FrequentlyUsedExpander") as Expander;
            ExpNotes = LogicalTreeHelper.FindLogicalNode(grdToLoad, "NotesExpander") as Expander;
            ExpTimeandUsage = LogicalTreeHelper.FindLogicalNode(grdToLoad, "TimeAndUsageExpander") as Expander;
            ExpBarcodeDecodeCounters = LogicalTreeHelper.FindLogicalNode(grdToLoad, "BarcodeDecodeCounterExpander") as Expander;
            ExpBatteryDiagnostics = LogicalTreeHelper.FindLogicalNode(grdToLoad, "BattDiagExpander") as Expander;
            ExpPowerDiagnostics = LogicalTreeHelper.FindLogicalNode(grdToLoad, "PowerDiagExpander") as Expander;
            ExpLastScannedBarcode = LogicalTreeHelper.FindLogicalNode(grdToLoad, "LastScannedBarcodeExpander") as Expander;
            ExpCommFailure = LogicalTreeHelper.FindLogicalNode(grdToLoad,"CommFailureExpander") as Expander;
            ExpIllumFailure = LogicalTreeHelper.FindLogicalNode(grdToLoad, "IllumFailureExpander") as Expander;
            ExpSensorCamInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "SensorCamInfoExpander") as Expander;
            ExpScaleInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "ScaleInfoExpander") as Expander;
            ExpScaleProblems = LogicalTreeHelper.FindLogicalNode(grdToLoad, "ScaleProblemsExpander") as Expander;
            ExpSensormatic = LogicalTreeHelper.FindLogicalNode(grdToLoad, "SensormaticExpander") as Expander;
            ExpObjDet = LogicalTreeHelper.FindLogicalNode(grdToLoad, "ObjectDetExpander") as Expander;
            ExpOtherStats = LogicalTreeHelper.FindLogicalNode(grdToLoad, "OtherDiagExpander") as Expander;
            ExpUninstrumentedStatistics = LogicalTreeHelper.FindLogicalNode(grdToLoad, "UninstrumentedStatisticsExpander") as Expander;
            ExpFutureUse = LogicalTreeHelper.FindLogicalNode(grdToLoad, "FutureUseExpander") as Expander;

            // ExpList order is the order in which Expand all and the full print report go through
            // the sections.
            ExpList.Add(ExpTimeandUsage);
            ExpList.Add(ExpBarcodeDecodeCounters);
            ExpList.Add(ExpLastScannedBarcode);
            ExpList.Add(ExpBatteryDiagnostics);
            ExpList.Add(ExpPowerDiagnostics);
            ExpList.Add(ExpCommFailure);
            ExpList.Add(ExpIllumFailure);
            ExpList.Add(ExpSensorCamInfo);
            ExpList.Add(ExpScaleInfo);
            ExpList.Add(ExpScaleProblems);
            ExpList.Add(ExpSensormatic);
            ExpList.Add(ExpObjDet);
            ExpList.Add(ExpOtherStats);
            ExpList.Add(ExpUninstrumentedStatistics);
            ExpList.Add(ExpFutureUse);

            // tblExpandAll is read right after the lookup, so the layout must contain it as a
            // TextBlock; the tooltip is set here only when the link starts in the expand state.
            ExpandAll = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblExpandAll") as TextBlock;
            if (ExpandAll.Text == Properties.NGStatisticsViewRes.ExpandAll)
            {
                ExpandAll.ToolTip = Properties.NGStatisticsViewRes.ClickOnExpandToOpenA_Message;
            }
            // Reset, definition and menu elements are looked up by name the same way; later
            // styling and handler wiring use each of these fields without a null check.
            Refresh = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblRefresh") as TextBlock;
            ResetTimeandUsage = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetTimeAndUsage") as TextBlock;
            ResetBarcodeDecodeCounter = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetBarcodeDecodeCounter") as TextBlock;
            ResetBattDiagnostics = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetBatteryStats") as TextBlock;
            ResetPowerDiagnostics = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetPowerDiags") as TextBlock;
            ResetLastScannedBarcode = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetLastScannedBarcode") as TextBlock;
            ResetCommFailure = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetCommFailure") as TextBlock;
            ResetIllumFailure = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetIllumFailure") as TextBlock;
            ResetSensorCamInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetSensorCamInfo") as TextBlock;
            ResetScaleInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetScaleInfo") as TextBlock;
            ResetScaleProblems = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetScaleProblems") as TextBlock;
            ResetSensormaticInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetSensormatic") as TextBlock;
            ResetObjectDetection = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetObjectDet") as TextBlock;
            ResetOtherStats = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetOtherStats") as TextBlock;
            ResetFutureUse = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkResetFutureUse") as TextBlock;
            BattStatDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkBattDefinition") as TextBlock;
            AllDefinitions = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkAllDefinitions") as TextBlock;
            TimeUsageDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkTimeUsageDefinition") as TextBlock;
            LastScannedDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkLastScannedDefinition") as TextBlock;
            BarcodeCounterDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkBarcodeCounterDefinition") as TextBlock;
            PowerDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkPowerDefinition") as TextBlock;
            CommFailureDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkCommFailureDefinition") as TextBlock;
            IllumFailureDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkIllumDefinition") as TextBlock;
            SensorCamDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkSensorCamDefinition") as TextBlock;
            ScaleInfoDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkScaleInfoDefinition") as TextBlock;
            ScaleProbDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkScaleProbDefinition") as TextBlock;
            SensormaticDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkSensormaticDefinition") as TextBlock;
            ObjectDetDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkObjDetDefinition") as TextBlock;
            OtherDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkOtherDefinition") as TextBlock;
            FutureDefinition = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tbkFutureDefinition") as TextBlock;
            NotesBox = LogicalTreeHelper.FindLogicalNode(grdToLoad, "NotesBox") as TextBox;
            ResetAllBorder = LogicalTreeHelper.FindLogicalNode(grdToLoad, "ResetAllBorder") as Border;
            ShowResetAll = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblResetAll") as TextBlock;
            tblFreqUsed = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblFreqUsed") as TextBlock;
            tblNotes = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblNotes") as TextBlock;
            tblTimeAndUsage = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblTimeAndUsage") as TextBlock;
            tblBarcodeDecodeCounters = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblBarcodeDecodeCounters") as TextBlock;
            tblBatteryDiags = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblBatteryDiagnostics") as TextBlock;
            tblPowerDiags = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblPowerDiagnostics") as TextBlock;
            tblLastScannedBarcode = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblLastScannedBarcode") as TextBlock;
            tblCommFailure = LogicalTreeHelper.FindLogicalNode(grdToLoad,"tblCommFailure") as TextBlock;
            tblIllumFailure = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblIllumFailure") as TextBlock;
            tblSenCamInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblSenCamInfo") as TextBlock;
            tblScaleInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblScaleInfo") as TextBlock;
            tblScaleProblems = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblScaleProblems") as TextBlock;
            tblSensormaticInfo = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblSensormaticInfo") as TextBlock;
            tblObjDetection = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblObjDetection") as TextBlock;
            tblOtherStats = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblOtherStats") as TextBlock;
            tblUninstrumentedStatistics = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblUninstrumentedStatistics") as TextBlock;
            tblFutureUse = LogicalTreeHelper.FindLogicalNode(grdToLoad, "tblFutureUse") as TextBlock;

            // Left-pane entries in menu order; the expand and collapse handlers scan all of them
            // and change every entry whose text contains the trimmed header.
            LeftMenuItems.Add(tblFreqUsed);
            LeftMenuItems.Add(tblNotes);
            LeftMenuItems.Add(tblTimeAndUsage);
            LeftMenuItems.Add(tblTimeAndUsage);
            LeftMenuItems.Add(tblBarcodeDecodeCounters);
            LeftMenuItems.Add(tblLastScannedBarcode);
            LeftMenuItems.Add(tblBatteryDiags);
            LeftMenuItems.Add(tblPowerDiags);
            LeftMenuItems.Add(tblCommFailure);
            LeftMenuItems.Add(tblIllumFailure);
            LeftMenuItems.Add(tblSenCamInfo);
            LeftMenuItems.Add(tblScaleInfo);
            LeftMenuItems.Add(tblScaleProblems);
            LeftMenuItems.Add(tblSensormaticInfo);
            LeftMenuItems.Add(tblObjDetection);
            LeftMenuItems.Add(tblOtherStats);
            LeftMenuItems.Add(tblUninstrumentedStatistics);
            LeftMenuItems.Add(tblFutureUse);

            // Scroll viewer, uninstrumented grid and the two list panels used by navigation and by
            // the uninstrumented section.
            ExpScrollViewer = LogicalTreeHelper.FindLogicalNode(grdToLoad, "scrlvwrStatsLayout") as ScrollViewer;
            UninstrumentedGrid = LogicalTreeHelper.FindLogicalNode(grdToLoad, "UninstrumentedGrid") as Grid;
            lst1 = LogicalTreeHelper.FindLogicalNode(grdToLoad, "OtherList1") as StackPanel;
            lst2 = LogicalTreeHelper.FindLogicalNode(grdToLoad, "OtherList2") as StackPanel;
            #region SetUninstrumentedStatistics();	//Set Uninstrumentes Statistics -	
            // The three setup calls must come after the lookups above, because they fill, style
            // and wire the controls that were just found.
            SetUninstrumentedStatistics();
            #endregion
            #region SetExpanderWarningIcon();
            SetExpanderWarningIcon();
            #endregion
            #region SetButtonStylesAndHandlers();
            SetButtonStylesAndHandlers();
            #endregion
            // Routes the statistics control's export, save, email, print and refresh commands to
            // the handlers in this view.
            ucStatistics.ExportToCSV += ucStatistics_ExportToCSV;
            ucStatistics.SavetoPC += ucStatistics_SavetoPC;
            ucStatistics.SendEmail += ucStatistics_SendEmail;
            ucStatistics.PrintStatReport += ucStatistics_PrintStatReport;
            ucStatistics.Refresh += ucStatistics_Refresh;
        }

        #region SetUninstrumentedStatistics
        private void SetUninstrumentedStatistics()
        {
            try
            {
                // Both panels must have been found; they are emptied first, so rebuilding after a
                // refresh or reset replaces the rows instead of adding to them.
                if ((lst1 != null) && (lst2 != null))
                {
                    if (lst1.Children.Count > 0)
                    {
                        lst1.Children.Clear();
                    }
                    if (lst2.Children.Count > 0)
                    {
                        lst2.Children.Clear();
                    }
                    // One row per entry in StatSC.StatisticsUnknown, in the dictionary's
                    // enumeration order.
                    foreach (StatItem item in StatSC.StatisticsUnknown.Values)
                    {
                        {
                            TextBlock valueTextBlock = new TextBlock();
                            valueTextBlock.TextWrapping = TextWrapping.Wrap;
                            valueTextBlock.Margin = new Thickness(0, 10, 0, 0);
                            valueTextBlock.Text = item.DisplayValue;
                            // When the value is longer than the ID, the ID block gets transparent
                            // characters after the visible ID, so it holds as many characters as
                            // the value block and wraps to a similar height, keeping the two
                            // columns in line.
                            int length = item.DisplayValue.Length;
                            TextBlock idTextBlock = new TextBlock();
                            idTextBlock.TextWrapping = TextWrapping.Wrap;
                            idTextBlock.Margin = new Thickness(0, 10, 0, 0);
                            if (length > item.ID.Length)
                            {
                                try
                                {
                                    string restofitem = item.ID;
                                    // Example: ID "AB" (2 characters) and value "12345" (5) give
                                    // Substring(1, 3) = "234", so the ID block holds "AB" plus
                                    // three invisible characters, five in all. An empty ID makes
                                    // the start index -1, which throws and falls back to the plain
                                    // ID.
                                    string hiddenpart = item.DisplayValue.Substring(item.ID.Length - 1, (item.DisplayValue.Length - item.ID.Length));
                                    idTextBlock.Inlines.Add(new Run(restofitem));
                                    var hiddenRun = new Run(hiddenpart) { Foreground = Brushes.Transparent };
                                    idTextBlock.Inlines.Add(hiddenRun);
                                }
                                catch { idTextBlock.Text = item.ID; }
                            }
                            else
                                idTextBlock.Text = item.ID;

                            // IDs and values are added at the same index in their panels, which is
                            // what pairs them on screen.
                            lst1.Children.Add(idTextBlock);
                            lst2.Children.Add(valueTextBlock);
                        }
                    }
                }
            }
            catch(Exception)
            {}
        }
        #endregion

        #region SetExpanderWarningIcon
        /// <summary>
        /// Frequently used and notes are always styled and wired; every other section is styled,
        /// wired and made visible only when StatSC.StatisticsGroups contains its group key.
        /// </summary>
        private void SetExpanderWarningIcon()
        {
           
            // FindResource throws when a key is missing, so StatsViewExpander and the other style
            // keys used in this class must be reachable from this control.
            ExpFrequentlyUsed.Style = this.FindResource("StatsViewExpander") as Style;
            ExpFrequentlyUsed.Expanded += new RoutedEventHandler(Item_Expanded);
            ExpFrequentlyUsed.Collapsed += new RoutedEventHandler(Item_Collapsed);

            ExpNotes.Style = this.FindResource("StatsViewExpander") as Style;
            ExpNotes.Expanded += new RoutedEventHandler(Item_Expanded);
            ExpNotes.Collapsed += new RoutedEventHandler(Item_Collapsed);

            AllDefinitions.Visibility = Visibility.Visible;
            // The switch knows keys 1, 2, 4 to 11, 13 to 16 and 99; any other key changes nothing.
            // Sections whose key is absent keep the visibility the layout file gave them and get
            // no expand or collapse handlers.
            foreach(KeyValuePair<string,StatGroup> kvp in StatSC.StatisticsGroups)
            {
                switch (kvp.Key)
                {
                    case "1":
                        ExpTimeandUsage.Visibility = Visibility.Visible;
                        tblTimeAndUsage.Visibility = Visibility.Visible;
                        ExpTimeandUsage.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpTimeandUsage.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpTimeandUsage.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        TimeUsageDefinition.Visibility = Visibility.Visible;
                        break;
                    case "2":
                        tblBarcodeDecodeCounters.Visibility = Visibility.Visible;
                        ExpBarcodeDecodeCounters.Visibility = Visibility.Visible;
                        ExpBarcodeDecodeCounters.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpBarcodeDecodeCounters.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpBarcodeDecodeCounters.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        BarcodeCounterDefinition.Visibility = Visibility.Visible;
                        break;
                    case "4":
                        tblLastScannedBarcode.Visibility = Visibility.Visible;
                        ExpLastScannedBarcode.Visibility = Visibility.Visible;
                        ExpLastScannedBarcode.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpLastScannedBarcode.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpLastScannedBarcode.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        LastScannedDefinition.Visibility = Visibility.Visible;
                        break;
                    case "5":
                        tblCommFailure.Visibility = Visibility.Visible;
                        ExpCommFailure.Visibility = Visibility.Visible;
                        ExpCommFailure.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpCommFailure.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpCommFailure.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        CommFailureDefinition.Visibility = Visibility.Visible;
                        break;
                    case "6":
                        tblIllumFailure.Visibility= Visibility.Visible;
                        ExpIllumFailure.Visibility = Visibility.Visible;
                        ExpIllumFailure.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpIllumFailure.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpIllumFailure.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        IllumFailureDefinition.Visibility = Visibility.Visible;
                        break;
                    case "7":
                        tblSenCamInfo.Visibility = Visibility.Visible;
                        ExpSensorCamInfo.Visibility = Visibility.Visible;
                        ExpSensorCamInfo.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpSensorCamInfo.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpSensorCamInfo.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        SensorCamDefinition.Visibility = Visibility.Visible;
                        break;
                    case "8":
                        tblScaleInfo.Visibility = Visibility.Visible;
                        ExpScaleInfo.Visibility = Visibility.Visible;
                        ExpScaleInfo.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpScaleInfo.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpScaleInfo.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        ScaleInfoDefinition.Visibility = Visibility.Visible;
                        break;
                    case "9":
                        tblScaleProblems.Visibility = Visibility.Visible;
                        ExpScaleProblems.Visibility = Visibility.Visible;
                        ExpScaleProblems.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpScaleProblems.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpScaleProblems.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        ScaleProbDefinition.Visibility = Visibility.Visible;
                        break;
                    case "10":
                        tblSensormaticInfo.Visibility = Visibility.Visible;
                        ExpSensormatic.Visibility = Visibility.Visible;
                        ExpSensormatic.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpSensormatic.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpSensormatic.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        SensormaticDefinition.Visibility = Visibility.Visible;
                        break;
                    case "11":
                        tblObjDetection.Visibility = Visibility.Visible;
                        ExpObjDet.Visibility = Visibility.Visible;
                        ExpObjDet.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpObjDet.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpObjDet.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        ObjectDetDefinition.Visibility = Visibility.Visible;
                        break;
                    case "13":
                        tblOtherStats.Visibility = Visibility.Visible;
                        ExpOtherStats.Visibility = Visibility.Visible;
                        ExpOtherStats.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpOtherStats.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpOtherStats.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        OtherDefinition.Visibility = Visibility.Visible;
                        break;
                    case "14":
                        tblBatteryDiags.Visibility = Visibility.Visible;
                        ExpBatteryDiagnostics.Visibility = Visibility.Visible;
                        ExpBatteryDiagnostics.Style = this.FindResource("StatsViewExpander") as Style;
                         ExpBatteryDiagnostics.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpBatteryDiagnostics.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        BattStatDefinition.Visibility = Visibility.Visible;
                        break;
                    case "15":
                        tblPowerDiags.Visibility = Visibility.Visible;
                        ExpPowerDiagnostics.Visibility = Visibility.Visible;
                        ExpPowerDiagnostics.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpPowerDiagnostics.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpPowerDiagnostics.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        PowerDefinition.Visibility = Visibility.Visible;
                        break;
                    case "16":
                        tblFutureUse.Visibility = Visibility.Visible;
                        ExpFutureUse.Visibility = Visibility.Visible;
                        ExpFutureUse.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpFutureUse.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpFutureUse.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        FutureDefinition.Visibility = Visibility.Visible;
                        break;
                    // Key 99 is the uninstrumented section, which has no definition link to show.
                    case "99":
                        tblUninstrumentedStatistics.Visibility = Visibility.Visible;
                        ExpUninstrumentedStatistics.Visibility = Visibility.Visible;
                        ExpUninstrumentedStatistics.Style = this.FindResource("StatsViewExpander") as Style;
                        ExpUninstrumentedStatistics.Expanded += new RoutedEventHandler(Item_Expanded);
                        ExpUninstrumentedStatistics.Collapsed += new RoutedEventHandler(Item_Collapsed);
                        break;
                }

            }
           
        }
        /// <summary>
        /// This function handles the opening of each section in the left pane.
        /// On opening, the corresponding section gets bold.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Expanded(object sender, RoutedEventArgs e)
        {
            #region Item_Expanded
            // Expanded is a routed event, so a nested expander inside a section also reaches this
            // handler: sender is the section the handler is attached to, while OriginalSource is
            // the expander that actually opened.
            Expander oExp = e.OriginalSource as Expander;
            Expander sExp = sender as Expander;
            // Opening any section while the link reads Expand all flips it to Collapse all, so the
            // link then offers to close what is open.
            if (sExp != null && sExp.IsExpanded && ExpandAll.Text == Properties.NGStatisticsViewRes.ExpandAll)
            {
                ExpandAll.Text = Properties.NGStatisticsViewRes.CollapseAll;
                ExpandAll.ToolTip = Properties.NGStatisticsViewRes.ClickOnCollapseToClo_Message;
            }
            if (oExp != null)
            {
                foreach (TextBlock tb in LeftMenuItems)
                {
                    // The header is stripped of '*' at both ends before matching; with a header
                    // "*Notes*", every menu entry whose text contains "Notes" turns bold. Headers
                    // that are not strings give null and are skipped.
                    string header = oExp.Header as string;
                    char[] asterisk = { '*' };
                    if (header != null && tb.Text.Contains(header.Trim(asterisk[0])))
                    {
                        tb.FontWeight = FontWeights.Bold;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// This function handles the collapse of each section in the left pane.
        /// On collapse, the corresponding section gets font-weight as normal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Collapsed(object sender, RoutedEventArgs e)
        {
            #region Item_Collapsed
            Expander oExp = e.OriginalSource as Expander;
            Expander sExp = sender as Expander;
            // Closing a section while the link reads Collapse all flips it back to Expand all,
            // even if other sections remain open.
            if (sExp != null && !sExp.IsExpanded && ExpandAll.Text == Properties.NGStatisticsViewRes.CollapseAll)
            {
                ExpandAll.Text = Properties.NGStatisticsViewRes.ExpandAll;
                ExpandAll.ToolTip = Properties.NGStatisticsViewRes.ClickOnExpandToOpenA_Message;
               
            }
            if (oExp != null)
            {
                foreach (TextBlock tb in LeftMenuItems)
                {
                    string header = oExp.Header as string;
                    char[] asterisk = { '*' };
                    // Same '*'-trimmed header match as in Item_Expanded, here restoring normal
                    // weight.
                    if (header != null && tb.Text.Contains(header.Trim(asterisk[0])))
                    {
                        tb.FontWeight = FontWeights.Normal;
                    }   
                }
            }
            #endregion
        }
        #endregion

        #region SetButtonStylesAndHandlers

        /// <summary>
        /// This function sets the styles and click handlers of the links, menu items and notes box.
        /// </summary>
        private void SetButtonStylesAndHandlers()
        {
            
            // Reset and definition links share the LinkButton style, the Reset all panel uses
            // ResetBorderStyle, and menu entries use LeftMenuItemStyle; a missing key throws from
            // FindResource.
            ExpandAll.Style = this.FindResource("LinkButton") as Style;
            Refresh.Style = this.FindResource("LinkButton") as Style;
            ResetTimeandUsage.Style = this.FindResource("LinkButton") as Style;
            ResetBarcodeDecodeCounter.Style = this.FindResource("LinkButton") as Style;
            ResetLastScannedBarcode.Style = this.FindResource("LinkButton") as Style;
            ResetBattDiagnostics.Style = this.FindResource("LinkButton") as Style;
            ResetPowerDiagnostics.Style = this.FindResource("LinkButton") as Style;
            ResetCommFailure.Style = this.FindResource("LinkButton") as Style;
            ResetIllumFailure.Style = this.FindResource("LinkButton") as Style;
            ResetSensorCamInfo.Style = this.FindResource("LinkButton") as Style;
            ResetScaleInfo.Style = this.FindResource("LinkButton") as Style;
            ResetScaleProblems.Style = this.FindResource("LinkButton") as Style;
            ResetSensormaticInfo.Style = this.FindResource("LinkButton") as Style;
            ResetObjectDetection.Style = this.FindResource("LinkButton") as Style;
            ResetOtherStats.Style = this.FindResource("LinkButton") as Style;
            ResetFutureUse.Style = this.FindResource("LinkButton") as Style;
            ResetAllBorder.Style = this.FindResource("ResetBorderStyle") as Style;
            BattStatDefinition.Style = this.FindResource("LinkButton") as Style;
            TimeUsageDefinition.Style = this.FindResource("LinkButton") as Style;
            AllDefinitions.Style = this.FindResource("LinkButton") as Style;
            LastScannedDefinition.Style = this.FindResource("LinkButton") as Style;
            BarcodeCounterDefinition.Style = this.FindResource("LinkButton") as Style;
            PowerDefinition.Style = this.FindResource("LinkButton") as Style;
            CommFailureDefinition.Style = this.FindResource("LinkButton") as Style;
            IllumFailureDefinition.Style = this.FindResource("LinkButton") as Style;
            SensorCamDefinition.Style = this.FindResource("LinkButton") as Style;
            ScaleInfoDefinition.Style = this.FindResource("LinkButton") as Style;
            ScaleProbDefinition.Style = this.FindResource("LinkButton") as Style;
            SensormaticDefinition.Style = this.FindResource("LinkButton") as Style;
            ObjectDetDefinition.Style = this.FindResource("LinkButton") as Style;
            OtherDefinition.Style = this.FindResource("LinkButton") as Style;
            FutureDefinition.Style = this.FindResource("LinkButton") as Style;
            tblFreqUsed.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblNotes.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblTimeAndUsage.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblBarcodeDecodeCounters.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblLastScannedBarcode.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblBatteryDiags.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblPowerDiags.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblCommFailure.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblIllumFailure.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblSenCamInfo.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblScaleInfo.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblScaleProblems.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblSensormaticInfo.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblObjDetection.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblOtherStats.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblUninstrumentedStatistics.Style = this.FindResource("LeftMenuItemStyle") as Style;
            tblFutureUse.Style = this.FindResource("LeftMenuItemStyle") as Style;

            ShowResetAll.Style = this.FindResource("LeftMenuItemStyle") as Style;
            // A stored note is shown with the normal notes style. A null or empty note shows the
            // TypeHere watermark text in light gray with the watermark style, which
            // NotesBox_GotFocus clears later.
            if (StatSC.Notes != null && StatSC.Notes != "")
            {
                NotesBox.Style = this.FindResource("NotesTextBox") as Style;
                NotesBox.Text = StatSC.Notes;
            }
            else
            {
                NotesBox.Text = Properties.NGStatisticsViewRes.TypeHere;
                NotesBox.Foreground = Brushes.LightGray;
                NotesBox.Style = this.FindResource("NotesTextBoxWaterMark") as Style;
            }
            // Every link reacts to MouseLeftButtonDown, so actions fire on press rather than
            // release; definition links share one handler that reads their Tag.
            ExpandAll.MouseLeftButtonDown += new MouseButtonEventHandler(ExpandAll_MouseLeftButtonDown);
            Refresh.MouseLeftButtonDown += new MouseButtonEventHandler(Refresh_MouseLeftButtonDown);
            ResetTimeandUsage.MouseLeftButtonDown += new MouseButtonEventHandler(ResetTimeandUsage_MouseLeftButtonDown);
            ResetBarcodeDecodeCounter.MouseLeftButtonDown += new MouseButtonEventHandler(ResetBarcodeDecodeCounter_MouseLeftButtonDown);
            ResetLastScannedBarcode.MouseLeftButtonDown += new MouseButtonEventHandler(ResetLastScannedBarcode_MouseLeftButtonDown);
            ResetBattDiagnostics.MouseLeftButtonDown += new MouseButtonEventHandler(ResetBattDiagnostics_MouseLeftButtonDown);
            ResetPowerDiagnostics.MouseLeftButtonDown += new MouseButtonEventHandler(ResetPowerDiagnostics_MouseLeftButtonDown);
            ResetCommFailure.MouseLeftButtonDown += new MouseButtonEventHandler(ResetCommFailure_MouseLeftButtonDown);
            ResetIllumFailure.MouseLeftButtonDown += new MouseButtonEventHandler(ResetIllumFailure_MouseLeftButtonDown);
            ResetSensorCamInfo.MouseLeftButtonDown += new MouseButtonEventHandler(ResetSensorCamInfo_MouseLeftButtonDown);
            ResetScaleInfo.MouseLeftButtonDown += new MouseButtonEventHandler(ResetScaleInfo_MouseLeftButtonDown);
            ResetScaleProblems.MouseLeftButtonDown += new MouseButtonEventHandler(ResetScaleProblems_MouseLeftButtonDown);
            ResetSensormaticInfo.MouseLeftButtonDown += new MouseButtonEventHandler(ResetSensormaticInfo_MouseLeftButtonDown);
            ResetObjectDetection.MouseLeftButtonDown += new MouseButtonEventHandler(ResetObjectDetection_MouseLeftButtonDown);
            ResetOtherStats.MouseLeftButtonDown += new MouseButtonEventHandler(ResetOtherStats_MouseLeftButtonDown);
            ResetFutureUse.MouseLeftButtonDown += new MouseButtonEventHandler(ResetFutureUse_MouseLeftButtonDown);
            ResetAllBorder.MouseLeftButtonDown += new MouseButtonEventHandler(ResetAllBorder_MouseLeftButtonDown);
            ShowResetAll.MouseLeftButtonDown += new MouseButtonEventHandler(ShowResetAll_MouseLeftButtonDown);
            tblFreqUsed.MouseLeftButtonDown += new MouseButtonEventHandler(tblFreqUsed_MouseLeftButtonDown);
            tblNotes.MouseLeftButtonDown += new MouseButtonEventHandler(tblNotes_MouseLeftButtonDown);
            tblTimeAndUsage.MouseLeftButtonDown += new MouseButtonEventHandler(tblTimeAndUsage_MouseLeftButtonDown);
            tblBarcodeDecodeCounters.MouseLeftButtonDown += new MouseButtonEventHandler(tblBarcodeDecodeCounters_MouseLeftButtonDown);
            tblBatteryDiags.MouseLeftButtonDown += new MouseButtonEventHandler(tblBatteryDiags_MouseLeftButtonDown);
            tblPowerDiags.MouseLeftButtonDown += new MouseButtonEventHandler(tblPowerDiags_MouseLeftButtonDown);
            tblLastScannedBarcode.MouseLeftButtonDown += new MouseButtonEventHandler(tblLastScannedBarcode_MouseLeftButtonDown);
            tblCommFailure.MouseLeftButtonDown += new MouseButtonEventHandler(tblCommFailure_MouseLeftButtonDown);
            tblIllumFailure.MouseLeftButtonDown += new MouseButtonEventHandler(tblIllumFailure_MouseLeftButtonDown);
            tblSenCamInfo.MouseLeftButtonDown += new MouseButtonEventHandler(tblSenCamInfo_MouseLeftButtonDown);
            tblScaleInfo.MouseLeftButtonDown += new MouseButtonEventHandler(tblScaleInfo_MouseLeftButtonDown);
            tblScaleProblems.MouseLeftButtonDown += new MouseButtonEventHandler(tblScaleProblems_MouseLeftButtonDown);
            tblSensormaticInfo.MouseLeftButtonDown += new MouseButtonEventHandler(tblSensormaticInfo_MouseLeftButtonDown);
            tblObjDetection.MouseLeftButtonDown += new MouseButtonEventHandler(tblObjDetection_MouseLeftButtonDown);
            tblOtherStats.MouseLeftButtonDown += new MouseButtonEventHandler(tblOtherStats_MouseLeftButtonDown);
            tblUninstrumentedStatistics.MouseLeftButtonDown += new MouseButtonEventHandler(tblUninstrumentedStatistics_MouseLeftButtonDown);
            tblFutureUse.MouseLeftButtonDown += new MouseButtonEventHandler(tblFutureUse_MouseLeftButtonDown);
            BattStatDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            TimeUsageDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            AllDefinitions.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            LastScannedDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            BarcodeCounterDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            PowerDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            CommFailureDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            IllumFailureDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            SensorCamDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            ScaleInfoDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            ScaleProbDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            SensormaticDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            ObjectDetDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            OtherDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);
            FutureDefinition.MouseLeftButtonDown += new MouseButtonEventHandler(Definition_ShowDialog);

            NotesBox.GotFocus += NotesBox_GotFocus;
        }
        #endregion 

        /// <summary>
        /// This function clears the water mark when user clicks on the text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotesBox_GotFocus(object sender, RoutedEventArgs e)
        {
            #region NotesBox_GotFocus
            // The watermark is recognised only by exact text equality; real content is left alone,
            // and the text turns black so typing no longer looks like the placeholder.
            if (NotesBox.Text == Properties.NGStatisticsViewRes.TypeHere)
            {
                NotesBox.Text = "";
                NotesBox.Foreground = Brushes.Black;
            }
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Uninstrumented statistics, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblUninstrumentedStatistics_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblUninstrumentedStatistics_MouseLeftButtonDown
            // TranslatePoint gives the expander's top within its immediate visual parent, and that
            // Y is used directly as the scroll offset; a section starting 480 units down scrolls
            // to 480. The scroll happens before the expander opens, so the position comes from the
            // current layout.
            UIElement parent = VisualTreeHelper.GetParent(ExpUninstrumentedStatistics) as UIElement;
            Point pnt = ExpUninstrumentedStatistics.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpUninstrumentedStatistics.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Other Test Statistics, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblOtherStats_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblOtherStats_MouseLeftButtonDown
            // Same scroll-then-open pattern as the uninstrumented link, applied to the
            // other-statistics section.
            UIElement parent = VisualTreeHelper.GetParent(ExpOtherStats) as UIElement;
            Point pnt = ExpOtherStats.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpOtherStats.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Future Use statistics, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblFutureUse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblFutureUse_MouseLeftButtonDown
            // Scrolls to and opens the future-use section the same way; that section is only
            // visible when group key 16 is present.
            UIElement parent = VisualTreeHelper.GetParent(ExpFutureUse) as UIElement;
            Point pnt = ExpFutureUse.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpFutureUse.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of ObjectDetection statistics, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblObjDetection_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblObjDetection_MouseLeftButtonDownn
            // Scrolls to and opens the object-detection section, shown only for group key 11.
            UIElement parent = VisualTreeHelper.GetParent(ExpObjDet) as UIElement;
            Point pnt = ExpObjDet.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpObjDet.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of SensormaticInfo, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblSensormaticInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblSensormaticInfo_MouseLeftButtonDown
            // Scrolls to and opens the sensormatic section, shown only for group key 10.
            UIElement parent = VisualTreeHelper.GetParent(ExpSensormatic) as UIElement;
            Point pnt = ExpSensormatic.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpSensormatic.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of ScaleProblems, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblScaleProblems_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblScaleProblems_MouseLeftButtonDown
            // Scrolls to and opens the scale-problems section, shown only for group key 9.
            UIElement parent = VisualTreeHelper.GetParent(ExpScaleProblems) as UIElement;
            Point pnt = ExpScaleProblems.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpScaleProblems.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of ScaleInfo, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblScaleInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblScaleInfo_MouseLeftButtonDown
            // Scrolls to and opens the scale-info section, shown only for group key 8.
            UIElement parent = VisualTreeHelper.GetParent(ExpScaleInfo) as UIElement;
            Point pnt = ExpScaleInfo.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpScaleInfo.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of SensorCam info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblSenCamInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblSenCamInfo_MouseLeftButtonDown
            // Scrolls to and opens the sensor-cam section, shown only for group key 7.
            UIElement parent = VisualTreeHelper.GetParent(ExpSensorCamInfo) as UIElement;
            Point pnt = ExpSensorCamInfo.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpSensorCamInfo.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Illumertation Failure, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblIllumFailure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblIllumFailure_MouseLeftButtonDown
            // Scrolls to and opens the illumination-failure section, shown only for group key 6.
            UIElement parent = VisualTreeHelper.GetParent(ExpIllumFailure) as UIElement;
            Point pnt = ExpIllumFailure.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpIllumFailure.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of comm failure info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblCommFailure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblCommFailure_MouseLeftButtonDown
            // Scrolls to and opens the communication-failure section, shown only for group key 5.
            UIElement parent = VisualTreeHelper.GetParent(ExpCommFailure) as UIElement;
            Point pnt = ExpCommFailure.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpCommFailure.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of last scanned barcodes info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblLastScannedBarcode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblLastScannedBarcode_MouseLeftButtonDown
            // Scrolls to and opens the last-scanned-barcode section, shown only for group key 4.
            UIElement parent = VisualTreeHelper.GetParent(ExpLastScannedBarcode) as UIElement;
            Point pnt = ExpLastScannedBarcode.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpLastScannedBarcode.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of barcode decode counters, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblBarcodeDecodeCounters_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblBarcodeDecodeCounters_MouseLeftButtonDown
            // Scrolls to and opens the barcode-decode-counter section, shown only for group key 2.
            UIElement parent = VisualTreeHelper.GetParent(ExpBarcodeDecodeCounters) as UIElement;
            Point pnt = ExpBarcodeDecodeCounters.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpBarcodeDecodeCounters.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of battery diagnostics info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblBatteryDiags_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblBatteryDiags_MouseLeftButtonDown
            // Scrolls to and opens the battery section, shown only for group key 14.
            UIElement parent = VisualTreeHelper.GetParent(ExpBatteryDiagnostics) as UIElement;
            Point pnt = ExpBatteryDiagnostics.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpBatteryDiagnostics.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of power diagnostics info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblPowerDiags_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblPowerDiags_MouseLeftButtonDown
            // Scrolls to and opens the power section, shown only for group key 15.
            UIElement parent = VisualTreeHelper.GetParent(ExpPowerDiagnostics) as UIElement;
            Point pnt = ExpPowerDiagnostics.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpPowerDiagnostics.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Time and usage info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblTimeAndUsage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblTimeAndUsage_MouseLeftButtonDown
            // Scrolls to and opens the time-and-usage section, shown only for group key 1.
            UIElement parent = VisualTreeHelper.GetParent(ExpTimeandUsage) as UIElement;
            Point pnt = ExpTimeandUsage.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpTimeandUsage.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Notes info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblNotes_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblNotes_MouseLeftButtonDown
            // Notes and frequently used are not in ExpList; besides these menu links, only Expand
            // all opens them, and it sets them separately.
            UIElement parent = VisualTreeHelper.GetParent(ExpNotes) as UIElement;
            Point pnt = ExpNotes.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpNotes.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the opening of Frequently used info, when clicked on its heading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblFreqUsed_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region tblFreqUsed_MouseLeftButtonDown
            // The frequently used section is always styled and wired, whatever groups StatSC
            // contains, so this link always has a target.
            UIElement parent = VisualTreeHelper.GetParent(ExpFrequentlyUsed) as UIElement;
            Point pnt = ExpFrequentlyUsed.TranslatePoint(new Point(0, 0), parent);
            ExpScrollViewer.ScrollToVerticalOffset(pnt.Y);
            ExpFrequentlyUsed.IsExpanded = true;
            #endregion
        }
        /// <summary>
        /// This function handles the pop-up dialog with definitions in a well formatted way.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        //Show dialog with definitions in it
        private void Definition_ShowDialog(object sender, MouseButtonEventArgs e)
        {
            #region Definition_ShowDialog
            //The TextBlock's Tag holds the statistics category whose definitions are shown;
            //it is passed as is to ApplicationManager to fetch the definitions.
            try
            {
                MessageDialog dlgDefinition = new MessageDialog();
                // A sender that is not a TextBlock or a null Tag throws here, and the catch below
                // swallows it, so nothing opens.
                string category = (sender as TextBlock).Tag.ToString();
                switch (category)
                {
                    // Keys 1 to 16 except 3 and 12 are the same group keys used for sections and
                    // resets; each one fetches that category's definitions from the manager.
                    case "1":
                    case "2":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "10":
                    case "11":
                    case "13":
                    case "14":
                    case "15":
                    case "16":
                        dlgDefinition.SetMessageDialogType(MessageDialogType.STATISTICS_DEFINITIONS, ApplicationManager.GetManager().GetStatisticsDefinitions(category));
                        dlgDefinition.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlgDefinition.ShowDialog();
                        dlgDefinition = null;
                        break;
                    // The All link shows the definitions for every group present in
                    // StatSC.StatisticsGroups.
                    case "All":
                        dlgDefinition.SetMessageDialogType(MessageDialogType.STATISTICS_ALL_DEFINITIONS, ApplicationManager.GetManager().GetAllDefinitions(StatSC.StatisticsGroups));
                        dlgDefinition.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlgDefinition.ShowDialog();
                        dlgDefinition = null;
                        break;
                    // Tag "0" does nothing, and so does any tag not listed in the switch.
                    case "0":
                        break;
                }
            }
            
            catch (System.Exception)
            {
            }
            #endregion
        }
        /// <summary>
        /// This function scrolls the speicifed div in the right pane, to the bottom of the page.
        /// So that user can find reset all button and for greater accessibility.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowResetAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ShowResetAll_MouseLeftButtonDown
            // The link's text is the toggle state: Show reset all reveals the panel and scrolls to
            // the bottom; any other text hides the panel and restores the Show reset all label.
            if (ShowResetAll.Text == Properties.NGStatisticsViewRes.ShowResetAll)
            {
                ShowResetAll.Text = Properties.NGStatisticsViewRes.HideResetAll;
                ResetAllBorder.Visibility = Visibility.Visible;
                ExpScrollViewer.ScrollToBottom();
            }
            else
            {
                ShowResetAll.Text = Properties.NGStatisticsViewRes.ShowResetAll;
                ResetAllBorder.Visibility = Visibility.Hidden;
            }
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset all" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetAllBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetAllBorder_MouseLeftButtonDown
            // Only opens the confirmation; the reset itself happens in ShowResetAllDialog.
            ShowResetAllDialog();
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset Other Test Stats" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetOtherStats_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetOtherStats_MouseLeftButtonDown
            // Group key 13 is the other-statistics category, the same key that made its section
            // visible.
            ShowResetCategoryDialog("13");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset future use stats" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetFutureUse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetFutureUse_MouseLeftButtonDown
            // Group key 16 resets the future-use category.
            ShowResetCategoryDialog("16");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset ObjectDetection Stats" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetObjectDetection_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetObjectDetection_MouseLeftButtonDown
            // Group key 11 resets the object-detection category.
            ShowResetCategoryDialog("11");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset SensormaticInfo Stats" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSensormaticInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetSensormaticInfo_MouseLeftButtonDown
            // Group key 10 resets the sensormatic category.
            ShowResetCategoryDialog("10");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset Scale Problems Stats" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetScaleProblems_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetScaleProblems_MouseLeftButtonDown
            // Group key 9 resets the scale-problems category.
            ShowResetCategoryDialog("9");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset scale info stats" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetScaleInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetScaleInfo_MouseLeftButtonDown
            // Group key 8 resets the scale-info category.
            ShowResetCategoryDialog("8");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset SensorCamino" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSensorCamInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetSensorCamInfo_MouseLeftButtonDown
            // Group key 7 resets the sensor-cam category.
            ShowResetCategoryDialog("7");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset illuminaion failure" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetIllumFailure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetIllumFailure_MouseLeftButtonDown
            // Group key 6 resets the illumination-failure category.
            ShowResetCategoryDialog("6");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset comm failures" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetCommFailure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetCommFailure_MouseLeftButtonDown
            // Group key 5 resets the communication-failure category.
            ShowResetCategoryDialog("5");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset last scanned barcodes" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetLastScannedBarcode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetLastScannedBarcode_MouseLeftButtonDown
            // Group key 4 resets the last-scanned-barcode category.
            ShowResetCategoryDialog("4");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset battery diagnostics" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetBattDiagnostics_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetBattDiagnostics_MouseLeftButtonDown
            // Battery diagnostics use group key 14 rather than a key next to the barcode groups,
            // matching the case in SetExpanderWarningIcon.
            ShowResetCategoryDialog("14");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset power diagnostics" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetPowerDiagnostics_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetPowerDiagnostics_MouseLeftButtonDown
            // Power diagnostics use group key 15, matching the case in SetExpanderWarningIcon.
            ShowResetCategoryDialog("15");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset barcode decode counters" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetBarcodeDecodeCounter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetBarcodeDecodeCounter_MouseLeftButtonDown
            // Group key 2 resets the barcode-decode counters.
            ShowResetCategoryDialog("2");
            #endregion
        }
        /// <summary>
        /// This function calls the function to show the confirmation dialog box
        /// for "Reset time and Usage" button when clicked on it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetTimeandUsage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ResetTimeandUsage_MouseLeftButtonDown
            // Group key 1 resets the time-and-usage category.
            ShowResetCategoryDialog("1");
            #endregion
        }
        /// <summary>
        /// This function calls refresh of all statistics data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Uses the same refresh path as the statistics control's refresh command.
            ucStatistics_Refresh();
        }
        /// <summary>
        /// This function handles the opening of all the sections in the left pane.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExpandAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region ExpandAll_MouseLeftButtonDown
            // The link text decides the direction. Frequently used and notes are set on their own
            // because they are not in ExpList, and each IsExpanded change fires Item_Expanded or
            // Item_Collapsed, which updates the bold menu entries.
            if (ExpandAll.Text == Properties.NGStatisticsViewRes.ExpandAll)
            {
               ExpandAll.Text = Properties.NGStatisticsViewRes.CollapseAll;
                ExpandAll.ToolTip = Properties.NGStatisticsViewRes.ClickOnCollapseToClo_Message;
                ExpFrequentlyUsed.IsExpanded = true;
                ExpNotes.IsExpanded = true;
                foreach(Expander exp in ExpList)
                {
                    exp.IsExpanded = true;
                }
            }
            else
            {
                ExpandAll.Text = Properties.NGStatisticsViewRes.ExpandAll;
                ExpandAll.ToolTip = Properties.NGStatisticsViewRes.ClickOnExpandToOpenA_Message;
                ExpFrequentlyUsed.IsExpanded = false;
                ExpNotes.IsExpanded = false;
                foreach (Expander exp in ExpList)
                {
                    exp.IsExpanded = false;
                }
            }
            #endregion
        }

        #region Event Handlers to Refresh or Reset the Statistics Data

        /// <summary>
        /// This function shows the confirmation dialog box for user to proceed with "Reset all" operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowResetAllDialog()
        {
            #region ShowResetAllDialog
            // Modal confirmation; only the reset-all action type from the dialog goes on, and any
            // other outcome leaves the statistics and the panel untouched.
            MessageDialog dlg = new MessageDialog();
            dlg.SetMessageDialogType(MessageDialogType.STAT_RESET_ALL, null);
            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlg.ShowDialog();

            if (dlg.ActionType == GlobalEnumerations.MessageActionType.RBHG_STATISTICS_RESET_ALL)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // After a successful device reset, the statistics are read again into a new
                // StatSC. It must be rebound to the layout, re-subscribed for slowest-image
                // commands, re-enabled for metrics and sized, and the uninstrumented columns are
                // rebuilt from its list.
                if (DOMConfig.ResetAllStatistics(ref StatSC))
                {
                    ReturnState = DOMConfig.GetScannerStatistics(StatScannerObj, out StatSC);
                    if (ReturnState.Equals(GlobalEnumerations.ScannerObjectStates.Success))
                    {
                        grdToLoad.DataContext = StatSC;
                        StatSC.StatHGCommandsClickedEvent += StatSC_StatHGCommandsClickedEvent;
                        StatSC.EnableMetrics();
                        var actualWidth = this.StatisticsMainGrid.ActualWidth;
                        // The wide layout is chosen above 1250 units: a 1300-wide grid passes
                        // true, and exactly 1250 passes false.
                        StatSC.UpdateControls((actualWidth > 1250) ? true : false);
                        SetUninstrumentedStatistics();
                    }
                    else
                    {
                        ShowErrorStateMessage(ReturnState);
                    }
                }
                // After a confirmed attempt, whether or not the reset succeeded, the panel is
                // hidden, its link label restored and the cursor released.
                ShowResetAll.Text = Properties.NGStatisticsViewRes.ShowResetAll;
                ResetAllBorder.Visibility = Visibility.Hidden;
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            #endregion
        }
        /// <summary>
        /// This function shows the confirmation dialog box for user to proceed with "Reset described category" operation.
        /// CategoryValue determines what category prefix value to be passed to DL to reset the statistics for the detectde
        /// category.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowResetCategoryDialog(string CategoryValue)
        {
            #region ShowResetCategoryDialog
            // Same confirm, reset, re-read and rebind sequence as reset all, limited to the group
            // key in CategoryValue; the uninstrumented columns are not rebuilt here.
            MessageDialog dlg = new MessageDialog();
            dlg.SetMessageDialogType(MessageDialogType.STAT_RESET_CATEGORY, null);
            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlg.ShowDialog();

            if (dlg.ActionType == GlobalEnumerations.MessageActionType.RBHG_STATISTICS_RESET_CATEGORY)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (DOMConfig.ResetStatistics(ref StatSC, CategoryValue))
                {
                    ReturnState = DOMConfig.GetScannerStatistics(StatScannerObj, out StatSC);
                    if (ReturnState.Equals(GlobalEnumerations.ScannerObjectStates.Success))
                    {
                        grdToLoad.DataContext = StatSC;
                        StatSC.EnableMetrics();
                        StatSC.StatHGCommandsClickedEvent += StatSC_StatHGCommandsClickedEvent;
                        var actualWidth = this.StatisticsMainGrid.ActualWidth;
                        StatSC.UpdateControls((actualWidth > 1250) ? true : false);
                    }
                    else
                    {
                        ShowErrorStateMessage(ReturnState);
                    }
                }
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            #endregion
        }
        private void ExpandMetricsForPrint()
        {
            #region ExpandMetricsForPrint
            // Sets IsMetricsExpanded on every statistic in StatSC.Statistics; nothing happens when
            // StatSC is null.
            if(StatSC != null)
            {
                foreach (StatItem sItem in StatSC.Statistics.Values)
                {
                    sItem.IsMetricsExpanded = true;
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// This function is to update the content in scanner statistics object.
        /// It updates the time stamp and notes in the scannerstatistics object, which
        /// are passed to DL before printing/save to PC/export to CSV or email the statistics.
        /// </summary>
        public void UpdateStatScannerObject()
        {
            #region UpdateStatScannerObject

            // Real note text is compared with the stored note after trimming both, and a
            // difference marks the statistics as not saved. When the box holds the watermark text,
            // an empty note is stored.
            if (NotesBox.Text != Properties.NGStatisticsViewRes.TypeHere)
            {
                if ((StatSC.Notes != null) && 
                    (string.Compare(StatSC.Notes.Trim(), NotesBox.Text.Trim()) != 0))
                {
                    StatSC.IsSavedToPC = false;
                }
                StatSC.Notes = NotesBox.Text;
            }
            else
            {
                StatSC.Notes = ""; // Store blank as note when cleared.
            }
            // The header text is parsed with the same pattern and current culture used to write
            // it, so a round trip returns the same minute; in that pattern '/' and ':' stand for
            // the culture's own separators.
            Date = ucStatisticsHeader.tblTimeStamp.Text;
            try
            {
                //Parse the dateTime string from the Timestamp text block.
                DateTime TimeStamp;
                // TryParseExact does not throw on text that does not match; it returns false and
                // leaves TimeStamp as DateTime.MinValue, which is then compared and stored like
                // any parsed value.
                DateTime.TryParseExact(
                                        Date,
                                        "MM/dd/yyyy, hh:mm tt",
                                        CultureInfo.CurrentCulture,
                                        DateTimeStyles.None,
                                        out TimeStamp);
                // A changed timestamp clears IsSavedToPC just as a changed note does, so the
                // statistics count as unsaved.
                if (DateTime.Compare(StatSC.TimeStamp, TimeStamp) != 0)
                {
                    StatSC.IsSavedToPC = false;
                }
                StatSC.TimeStamp = TimeStamp;
            }
            catch (System.Exception eSetDateFormat)
            {
                Console.WriteLine(eSetDateFormat.ToString());
            }
            #endregion
        }

        /// <summary>
        /// This function is to save the scanner statistics to a file in the PC.
        /// update the notes and time stamp before calling DL to save the statistics.
        /// We send the saved file path to DataLink, based on the response from DataLink
        /// we check whether the file has been saved or not. And then show any specific
        /// error message to user in case of failures.
        /// </summary>
        public void ucStatistics_SavetoPC()
        {
            #region ucStatistics_SavetoPC
            // Notes and timestamp are synced first so the saved file contains what the user sees.
            UpdateStatScannerObject();

            string fileName = string.Empty;
            bool isExistingFileDialogShown = false;

            // The existing file is offered again only when StatSC has a file name that still
            // exists on disk, and either the statistics come from a file or the connected
            // scanner's timestamp equals the one from the last save; otherwise a new name is
            // proposed.
            if (!String.IsNullOrEmpty(StatSC.Filename))
            {
                if ((StatSC.IsConnectedScanner == false) || (lastSavedTimeStamp == StatSC.TimeStamp))
                {
                    if (File.Exists(StatSC.Filename))
                    {
                        fileName = NGCommonDialogs.SaveStatistics(System.IO.Path.GetDirectoryName(StatSC.Filename),
                        System.IO.Path.GetFileName(StatSC.Filename),
                        ApplicationManager.GetManager().Resources.GetSettingNode(
                                               "/appconfig/settings/file/statistics/extension"),
                       ApplicationManager.GetManager().Resources.GetSettingNode(
                                               "/appconfig/settings/file/statistics/filter"));
                        isExistingFileDialogShown = true;
                    }
                }
            }
            if (!isExistingFileDialogShown)
            {
                // New-name case: statistics folder and the StatisticsFile resource followed by
                // model, serial number, date as yyyy.MM.dd and 12-hour time as hh-mm-ss, plus the
                // configured extension, which is also passed as the default extension, with the
                // filter setting last.
                fileName = NGCommonDialogs.SaveStatistics(NGVendor.Paths.StatisticsPath,
                                        Properties.NGStatisticsViewRes.StatisticsFile + StatSC.Model + "_" + StatSC.SerialNumber +"_" + StatSC.TimeStamp.ToString("yyyy.MM.dd") + "_" +StatSC.TimeStamp.ToString("hh-mm-ss") +
                ApplicationManager.GetManager().Resources.GetSettingNode(
                                        "/appconfig/settings/file/statistics/extension"),
                ApplicationManager.GetManager().Resources.GetSettingNode(
                                        "/appconfig/settings/file/statistics/extension"),
                ApplicationManager.GetManager().Resources.GetSettingNode(
                                        "/appconfig/settings/file/statistics/filter"));
            }

            // A null name from the dialog helper skips saving entirely.
            if (fileName != null)
            {
                ReturnCode = ApplicationManager.GetManager().SaveScannerStatistics(StatSC, fileName);

                // On success the timestamp is remembered for the next save, the saved flag is set,
                // recent files are refreshed and the tab is retitled from StatSC.Filename, with
                // file views also updating the header. Failure clears the saved flag and shows the
                // matching message.
                if (ReturnCode == GlobalEnumerations.IOReturnCodes.Success)
                {
                    lastSavedTimeStamp = StatSC.TimeStamp;
                    StatSC.IsSavedToPC = true;
                    RefreshRecentFiles();
                    if (StatSC.Filename != null && StatSC.Filename != "")
                    {
                        if (StatSC.IsConnectedScanner == true)
                        {
                            StatTabNameUpdated(Path.GetFileNameWithoutExtension(StatSC.Filename));
                        }
                        else
                        {
                            StatFileTabNameUpdated(Path.GetFileNameWithoutExtension(StatSC.Filename));
                            ucStatisticsHeader.tblFileName.Text = Path.GetFileNameWithoutExtension(StatSC.Filename);
                        }
                    }
                    else
                    {
                        StatTabNameUpdated("");
                    }
                }
                else
                {
                    StatSC.IsSavedToPC = false;
                    ShowErrorMessage(ReturnCode);
                }
            }
            #endregion
        }
        /// <summary>
        /// This function is to export the scanner statistics to CSV format in the PC.
        /// Once any changes or additions are made the *.CSV file will reflect those changes.
        /// </summary>
        private void ucStatistics_ExportToCSV()
        {
            string fileName = string.Empty;
            GlobalEnumerations.IOReturnCodes retCode = GlobalEnumerations.IOReturnCodes.Success;
            
            // Export always proposes a new CSV name in the statistics folder, built like the new
            // save name from model, serial number, date and 12-hour time, using the statistics-CSV
            // extension and filter settings.
            fileName = NGCommonDialogs.SaveStatisticsCSV(NGVendor.Paths.StatisticsPath,
                                    Properties.NGStatisticsViewRes.StatisticsCsv + StatSC.Model + "_" + StatSC.SerialNumber + "_"
                                    + StatSC.TimeStamp.ToString("yyyy.MM.dd") + "_" + StatSC.TimeStamp.ToString("hh-mm-ss")
                                    + ApplicationManager.GetManager().Resources.GetSettingNode(
                                            "/appconfig/settings/file/statistics-CSV/extension"),
                                    ApplicationManager.GetManager().Resources.GetSettingNode(
                                            "/appconfig/settings/file/statistics-CSV/extension"),
                                    ApplicationManager.GetManager().Resources.GetSettingNode(
                                            "/appconfig/settings/file/statistics-CSV/filter"));
            
            if (fileName != null)
            {
                // The result goes to ShowErrorMessage, which shows nothing for Success or for any
                // code it does not list, so a good export finishes without a message.
                retCode = ApplicationManager.GetManager().ExportStatisticsToCSV(StatSC, fileName);
                ShowErrorMessage(retCode);
            }
        }
        /// <summary>
        /// This function is to email the scanner statistics.
        /// update the notes and time stamp before calling DL to save the statistics.
        /// 
        /// Once the DL sends the path of the file to be sent..creates an email item 
        /// and attach the statistics file to the email item and display the email 
        /// item using the display method
        /// </summary>
        private void ucStatistics_SendEmail()
        {
            // Syncs notes and timestamp, then leaves building and sending the mail to the manager.
            UpdateStatScannerObject();
            ApplicationManager.GetManager().EmailScannerStatistics(StatSC);
        }

        //Print Statistics 
        private void ucStatistics_PrintStatReport(bool hasMetrics)
        {
            #region ucStatistics_PrintStatReport

            // Full report: the whole layout grid, its expander list, the header timestamp text and
            // the caller's hasMetrics flag go to the report dialog.
            StatisticsReportData statReportData = new StatisticsReportData();
            bool notesWatermarkCleared = false;
            bool[] eXpList_IsExpanded_Local = new bool[ExpList.Count];
            int counter = 0;

            // Last chance to update Statistics object for Notes and Timestamp bfore generating PDF Statistics.
            UpdateStatScannerObject();

            //Set StatReport object that will be passed for Print Dialog.
            statReportData.StatData = grdToLoad;
            statReportData.StatScanner = StatSC;
            statReportData.TimeStamp = ucStatisticsHeader.tblTimeStamp.Text;
            statReportData.ExpList = this.ExpList;
            statReportData.PrintFullReport = true;
            statReportData.IsHGDataAvailable = hasMetrics;

            // Every category expander is opened so the report contains all sections;
            // eXpList_IsExpanded_Local records each one's previous state by list position.
            foreach (Expander exp in ExpList)       // Expand all Expanders.
            {
                eXpList_IsExpanded_Local[counter] = exp.IsExpanded;
                exp.IsExpanded = true;
                counter++;
            }

            ExpNotes.IsExpanded = true;
            // The watermark is emptied before the report so TypeHere does not print as a note, and
            // it is put back once the modal dialog has closed.
            if (NotesBox.Text == Properties.NGStatisticsViewRes.TypeHere)
            {
                notesWatermarkCleared = true;
                NotesBox.Text = "";
            }

            ConfigPopupDialog popup = new ConfigPopupDialog();
            popup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            popup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.STATISTICS_REPORT, statReportData);
            popup.ShowDialog();

            counter = 0;

            if (notesWatermarkCleared == true)
            {
                NotesBox.Text = Properties.NGStatisticsViewRes.TypeHere;
            }
            #endregion
        }
        //Refresh Statistics, fetch latest statistics from the scanner.
        private void ucStatistics_Refresh()
        {
            #region ucStatistics_Refresh
            // The wait cursor covers the device round trip and is reset to the arrow on both
            // outcomes.
            Mouse.OverrideCursor = Cursors.Wait;
            // RefreshScannerStatistics may hand back a different object through ref, so on success
            // the layout is rebound and metrics are enabled again.
            ReturnState = DOMConfig.RefreshScannerStatistics(ref StatSC);
            
                if (ReturnState == GlobalEnumerations.ScannerObjectStates.Success)
                {
                    grdToLoad.DataContext = StatSC;
                    StatSC.EnableMetrics();
                    Date = StatSC.TimeStamp.ToShortDateString() + " " + StatSC.TimeStamp.ToShortTimeString();
                    try
                    {
                        // The header gets the same current-culture pattern as at load, so
                        // UpdateStatScannerObject can parse it back later; Date uses the short
                        // date and time formats instead.
                        ucStatisticsHeader.tblTimeStamp.Text = StatSC.TimeStamp.ToString("MM/dd/yyyy, hh:mm tt", CultureInfo.CurrentCulture);
                    }
                    catch (Exception)
                    {
                        ucStatisticsHeader.tblTimeStamp.Text = Properties.NGStatisticsViewRes.K_010100010000Am;
                    }
                    // The uninstrumented columns are rebuilt from the refreshed data.
                    SetUninstrumentedStatistics();
                }
                else
                {
                    // Every other state goes to ShowErrorStateMessage; a Refreshed state there
                    // shows a success dialog rather than an error.
                    ShowErrorStateMessage(ReturnState);
                }
            
            Mouse.OverrideCursor = Cursors.Arrow;
            #endregion
        }

        #region Error message Show methods
        /// <summary>
        /// This function handles all error return codes and show the corresponding error message.
        /// </summary>
        /// <param name="Code"></param>
        private void ShowErrorMessage(GlobalEnumerations.IOReturnCodes Code)
        {
            #region ShowErrorMessage
            MessageDialog dlg = new MessageDialog();
            // Maps each listed IO result to its own dialog owned by the main window; the timeout
            // dialog also receives the statistics category. Success and any unlisted code show
            // nothing.
            switch (Code)
            {
                case GlobalEnumerations.IOReturnCodes.InvalidName:
                    if (true)
                    {
                        dlg.SetMessageDialogType(MessageDialogType.RBSC_INVALID_NAME, null);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    break;

                case GlobalEnumerations.IOReturnCodes.WriteError:
                    if (true)
                    {
                        dlg.SetMessageDialogType(MessageDialogType.RBSC_WRITE_ERROR, null);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    break;

                case GlobalEnumerations.IOReturnCodes.FileNotFound:
                    if (true)
                    {
                        dlg.SetMessageDialogType(MessageDialogType.RBSC_FILENOTFOUND_ERROR, null);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    break;
                case GlobalEnumerations.IOReturnCodes.FileExists:
                    if (true)
                    {
                        dlg.SetMessageDialogType(MessageDialogType.RBSC_FILEEXISTS_ERROR, null);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    break;
                case GlobalEnumerations.IOReturnCodes.Timeout:
                    if (true)
                    {
                        dlg.SetMessageDialogType(MessageDialogType.RBSC_TIMEOUT_ERROR, GlobalEnumerations.IOCategory.SCANNER_STATISTICS);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    break;
                default:
                    dlg = null;
                    break;
            }
            #endregion
        }

        /// <summary>
        /// This function handles all error return codes and show the corresponding error message.
        /// </summary>
        /// <param name="Code"></param>
        private void ShowErrorStateMessage(GlobalEnumerations.ScannerObjectStates State)
        {
            #region ShowErrorStateMessage
            MessageDialog dlg = new MessageDialog();
            // InvalidParameter depends on the source: a connected scanner gets the command error
            // for StatSC.Scanner, and a file view gets the external parse error naming
            // SelectedFileNameWithoutExtension. Incompatible always reports an invalid file; other
            // states show nothing.
            switch (State)
            {
                case GlobalEnumerations.ScannerObjectStates.Refreshed:
                    dlg.SetMessageDialogType(MessageDialogType.REQUEST_SUCCESS, null);
                    dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    dlg.ShowDialog();
                    dlg = null;
                    break;

                case GlobalEnumerations.ScannerObjectStates.InvalidParameter:
                    if (StatSC.IsConnectedScanner)
                    {
                        dlg.SetMessageDialogType(MessageDialogType.RBHG_STATISTICS_COMMAND_ASCII_ERROR, StatSC.Scanner);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    else
                    {
                        dlg.SetMessageDialogType(MessageDialogType.PARSE_FILE_EXTERNALLY_ERROR_INFO, SelectedFileNameWithoutExtension);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dlg.ShowDialog();
                        dlg = null;
                    }
                    break;

                case GlobalEnumerations.ScannerObjectStates.Incompatible:
                    dlg.SetMessageDialogType(MessageDialogType.PARSE_INVALID_FILE_INFO, SelectedFileNameWithoutExtension);
                    dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    dlg.ShowDialog();
                    dlg = null;
                    break;
                default:
                    dlg = null;
                    break;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Trigger Control Loaded event only when the
        /// child control is loaded completely
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Inner scroll viewers can only be found in the visual tree once it has loaded, and
            // only after LoadDOM succeeded, so wheel forwarding is hooked here and the cursor
            // released.
            if (IsMasterViewLoaded)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                RegisterForSubScrollerEvents(true);
            }
        }
        private void RegisterForSubScrollerEvents(bool isRegister)
        {
            #region RegisterForSubScrollerEvents
            try
            {
                // Collects every ScrollViewer under grdToLoad, keeps those whose Tag text contains
                // subScroller, and adds or removes the wheel forwarding on each; any exception is
                // swallowed and the remaining viewers are left as they were.
                List<ScrollViewer> viewerList = FindVisualChildren<ScrollViewer>(grdToLoad).ToList();

                if (viewerList.Count > 0)
                {
                    viewerList = viewerList.Where(s => (s.Tag != null && s.Tag.ToString().Contains("subScroller"))).ToList();
                    foreach (ScrollViewer childViewer in viewerList)
                    {
                        SetTrigger(childViewer, isRegister);
                    }
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }

        /// <summary>
        /// Reset Slowest image control based on page width resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatisticsMainGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Each resize passes whether the grid is wider than 1250 units to
            // StatSC.UpdateControls, so 1280 gives true and 1024 gives false; resets use the same
            // test on StatisticsMainGrid.
            var grid = sender as Grid;
            if (grid != null)
            {
                var width = grid.ActualWidth;
                StatSC.UpdateControls((width > 1250) ? true : false);
            }
        }
    }
}
