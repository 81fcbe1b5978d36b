/*
 * Hosts a scanner list pane, a mode selection pane and a content pane, with a menu bar and a busy
 * indicator, and moves the user between the panes by toggling their visibility. The flow is: the
 * scanner list raises GoToDataViewContentText to open the mode pane, and the mode pane raises
 * ShowDataViewContentPage to open the content pane. From the mode or content pane, a
 * ShowScannerList or GoToDataViewContentScannerList event returns to the list. Events from the
 * child panes and the menu bar are wired once in the constructor and routed here, either to adjust
 * menu state or to call into another pane. Scan data reported by the content pane builds up in one
 * shared report object, which the validation report reads and which is cleared on return to the
 * scanner list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using PrireNex.Properties;
using System.Collections.ObjectModel;
using NGHelp;

namespace PrireNex
{
    /// <summary>
    /// User control that handles the DataView Tab content
    /// </summary>
    public partial class DataViewMain : UserControl
    {
        /// <summary>
        /// Stays Guid.Empty until set through TabGUID; nothing else in this control reads it.
        /// </summary>
        Guid tabGUID = Guid.Empty;

        /// <summary>
        /// Created once for the life of the control and reused across sessions. Scans are appended
        /// in ucDataViewText_ScanDataUpdated, the scanner is set in ucDataViewMode_LoadContentPage,
        /// it is cleared in ucDataViewContent_GoToDataViewContentScannerList, and it is handed to
        /// the report dialog.
        /// </summary>
        ReportConfigData reportData = new ReportConfigData();

        #region Constructor, Destructor

        public DataViewMain()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the child controls referenced by the
            // subscriptions are created from the XAML there and would still be null before it.
            GenerateEventHandlers();
        }

        #endregion

        #region Extern Methodes

        /// <summary>
        /// Passes the content pane's answer back unchanged, so the caller's decision rests entirely
        /// on DataViewContent.PromptSaveData.
        /// </summary>
        public bool PromptSaveData()
        {
            return ucDataViewContent.PromptSaveData();
        }        

        /// <summary>
        /// The scanner list listener is always stopped, but the content pane's listeners are
        /// stopped only while that pane is shown.
        /// </summary>
        public void TerminateSession()
        {
            ucDataViewScannerList.StopListner();

            if (ucDataViewContent.Visibility == System.Windows.Visibility.Visible)
            {
                ucDataViewContent.StopDataEventListner();
                ucDataViewContent.StopListner();
            }
        }

        /// <summary>
        /// Only the offline case is acted on. A false argument leaves the menu as it is, so this
        /// handler can take the menu offline but never bring it back online.
        /// </summary>
        private void ucDataViewContent_UpdateReturnMenuStatus(bool is_offline)
        {
            if(is_offline)
                ucMenuBar.IsScannerOnline = false;
        }

        #endregion     
      
        #region Internal Methodes

        /// <summary>
        /// Several handlers are shared. ucDataViewScannerList_ToggleMainProgressIndicator serves
        /// five busy-animation events from the scanner list, mode pane, content pane and menu bar.
        /// RemoveScannerItem serves both the mode and content panes. The return-to-list handler
        /// serves both the content pane and the mode pane's ShowScannerList. Subscriptions use +=
        /// and none are removed in this control.
        /// </summary>
        private void GenerateEventHandlers()
        {
            ucDataViewScannerList.ToggleMainProgressIndicator += new DataViewScannerList.ToggleMainProgressIndicatorDelegate(ucDataViewScannerList_ToggleMainProgressIndicator);
            ucDataViewScannerList.GoToDataViewContentText += new DataViewScannerList.GoToDataViewContentTextDelegate(ucDataViewScannerList_GoToDataViewContentText);
            ucDataViewContent.GoToDataViewContentScannerList += new DataViewContent.GoToDataViewContentScannerListDelegate(ucDataViewContent_GoToDataViewContentScannerList);
            ucDataViewMode.ShowScannerList += new DataViewMode.ShowScannerListDelegate(ucDataViewContent_GoToDataViewContentScannerList);
            ucDataViewContent.DataViewCollectionChanged += new DataViewContent.DataViewCollectionChangedDelegate(ucDataViewContent_DataViewCollectionChanged);

            ucDataViewContent.EnableSoftTrigger += new DataViewContent.EnableSoftTriggerDelegate(ucDataViewContent_EnableSoftTrigger);

            ucDataViewContent.UpdateCommunicationMode += new DataViewContent.UpdateCommunicationModeDelegate(ucDataViewContent_UpdateCommunicationMode);
            ucDataViewContent.ToggleDataView += new DataViewContent.ToggleDataViewDelegate(ucDataViewContent_ToggleDataView);
            ucDataViewContent.ToggleWeightButton += new DataViewContent.ToggleWeightButtonDelegate(ucDataViewContent_ToggleWeightButton);
            ucDataViewContent.SetMenuState += new DataViewContent.SetMenuStateDelegate(ucDataViewContent_SetMenuState);
            ucDataViewMode.SetModeMenuState += new DataViewMode.SetModeMenuStateDelegate(ucDataViewMode_SetMenuState);
            ucDataViewMode.ShowDataViewContentPage += new DataViewMode.ShowDataViewContentPageDelegate(ucDataViewMode_LoadContentPage);
            ucDataViewMode.SetWIPAnimation += new DataViewMode.SetContentPageBusyAnimationStateDelegate(ucDataViewScannerList_ToggleMainProgressIndicator);
            ucDataViewContent.SetBusyAnimation += new DataViewContent.SetScanLogPageBusyAnimationStateDelegate(ucDataViewScannerList_ToggleMainProgressIndicator);
            ucDataViewMode.SetBeepButtonState += new DataViewMode.SetBeepButtonStateDelegate(ucDataViewMode_BeepButtonState);
            ucDataViewContent.UpdateReturnMenuStatus += new DataViewContent.UpdateReturnMenuStatusDelegate(ucDataViewContent_UpdateReturnMenuStatus);
            ucDataViewContent.SetDataViewAnimation += new DataViewContent.SetDVBusyAnimationStateDelegate(ucDataViewScannerList_ToggleMainProgressIndicator);
            ucDataViewMode.RemoveSelectedScanner += new DataViewMode.RemoveSelectedScannerDelegate(RemoveScannerItem);
            ucDataViewContent.RemoveSelectedScanner += new DataViewContent.RemoveSelectedScannerDelegate(RemoveScannerItem);
            ucDataViewScannerList.UpdateOnlineScannerList += new DataViewScannerList.UpdateOnlineScannerListDelegate(ucDataViewScannerList_UpdateOnlineScannerList);
            ucDataViewContent.ucDataViewImageLog.DataViewImageRemoveImage += new PrireNex.DataViewImageLog.DataViewImageRemoveImageDelegate(OnRemoveImageItem);

            ucMenuBar.Refresh += new DataViewMenu.RefreshDelegate(ucMenuBar_Refresh);
            ucMenuBar.ClearLog += new DataViewMenu.ClearLogDelegate(ucMenuBar_ClearLog);
            ucMenuBar.PrintValidationReport += new DataViewMenu.PrintValidationReportDelegate(ucMenuBar_PrintValidationReport);
            ucMenuBar.ChangeCommunicationMode += new DataViewMenu.ChangeCommunicationModeDelegate(ucMenuBar_ChangeCommunicationMode);
            ucMenuBar.CaptureImage += new DataViewMenu.CaptureImageDelegate(ucMenuBar_CaptureImage);
            ucMenuBar.CaptureScan += new DataViewMenu.CaptureScanDelegate(ucMenuBar_CaptureScan);
            ucMenuBar.GetWeight += new DataViewMenu.GetWeightDelegate(ucMenuBar_GetWeight);
            ucMenuBar.GoToImageSettings += new DataViewMenu.GoToImageSettingsDelegate(ucMenuBar_GoToImageSettings);
            ucMenuBar.ExitSession += new DataViewMenu.ExitSessionDelegate(ucMenuBar_ExitSession);
            ucMenuBar.FlashBeepScanner += new DataViewMenu.FlashBeepScannerDelegate(ucMenuBar_FlashBeep);
            ucMenuBar.BacktoScannerList += new DataViewMenu.BackToScannerListDelegate(ucMenuBar_Back);
            ucMenuBar.PrintComModeReport += new DataViewMenu.PrintComModeReportDelegate(ucMenuBar_ComModeReport);
            ucMenuBar.SetDataLogAnimation += new DataViewMenu.SetLogBusyAnimationStateDelegate(ucDataViewScannerList_ToggleMainProgressIndicator);
            ucDataViewContent.OnUpdateScanData += new DataViewContent.OnReportScanDataEvent(ucDataViewText_ScanDataUpdated);
        }

        /// <summary>
        /// Hands the scanner list's current online collection to the content pane by reference, so
        /// the content pane sees the same collection object the list raised.
        /// </summary>
        void ucDataViewScannerList_UpdateOnlineScannerList(ObservableCollection<ScannerEx> List)
        {
            this.ucDataViewContent.TempOnlineScannerList = List;
        }

        /// <summary>
        /// Both the mode pane and the content pane route scanner removal here, so removal always
        /// lands in the scanner list pane.
        /// </summary>
        private void RemoveScannerItem(RSMScanner scanner)
        {
            this.ucDataViewScannerList.RemoveScannerItem(scanner);
        }

        /// <summary>
        /// Builds one DataViewInfo per scan the content pane reports and appends it to the report's
        /// DataViewScanItem list. The item is cleared only by ClearAll, ClearScanItems or
        /// ClearImageScanItems.
        /// </summary>
        void ucDataViewText_ScanDataUpdated(ScanData data)
        {
            DataViewInfo item = new DataViewInfo();
            item.ItemTime = data.TimeStamp;
            item.ImageGuid = data.ImageGuid;
            item.ItemTypeDesc = data.BarCodeType;
            // Image items are recognised by comparing the barcode type text to the Image_Single
            // resource string. For example, a scan whose type equals that string gets ItemType 1,
            // while any barcode type name gets 0.
            item.ItemType = data.BarCodeType == PrireNexRes.Image_Single ? 1 : 0;
            item.ItemLength = data.BarCodeLength;
            item.SanDataOutput = data.BarCodeText;
            item.RawData = data.GetRawData();
            item.ImageData = data.ImageStream;
            item.ItemMode = data.BarCodeComMode;
            
            this.reportData.DataViewScanItem.Add(item);
        }

        /// <summary>
        /// The image log raises this with a Guid, which is passed as-is to the report so the
        /// matching image item can be dropped from the report data.
        /// </summary>
        void OnRemoveImageItem(Guid index)
        {
            this.reportData.DeleteImageItem(index);
        }

        private void ucDataViewContent_UpdateCommunicationMode(GlobalEnumerations.ScannerCommunicationMode mode)
        {
            UpdateCommunicationMode(mode);
        }

        private void ucDataViewContent_ToggleDataView(GlobalEnumerations.DataViewState state)
        {
            this.ucMenuBar.State = state;
        }

        /// <summary>
        /// Only reveals the weight menu item when the scanner has a scale; a scanner without one
        /// leaves the item as it was.
        /// </summary>
        private void ucDataViewContent_ToggleWeightButton(RSMScanner scanner)
        {
            if (scanner.Scale != null)
            {
                this.ucMenuBar.SetGetWeightVisbility();
            }
        }

        private void ucDataViewContent_SetMenuState(bool isScannerConnected)
        {
            this.ucMenuBar.IsScannerOnline = isScannerConnected;
        }

        private void ucDataViewMode_SetMenuState(bool isScannerConnected)
        {
            this.ucMenuBar.SetFlashBeepMenuState(isScannerConnected);
        }

        private void ucDataViewContent_EnableSoftTrigger()
        {
            this.ucMenuBar.SetCaptureImageMenuState(true);
        }

        /// <summary>
        /// Shared by every busy-animation event. It sets the menu bar's SwitchingScanMode flag
        /// together with the indicator, so the flag and the animation always start and stop as a
        /// pair.
        /// </summary>
        private void ucDataViewScannerList_ToggleMainProgressIndicator(bool isBusy)
        {
            this.ucMenuBar.SwitchingScanMode = isBusy;

            if (isBusy)
                this.ucBusyIndicator.StartAnimation();
            else
                this.ucBusyIndicator.StopAnimation();
        }

        /// <summary>
        /// Returns to the scanner list from either the content or the mode pane; the data argument
        /// is not used. Clearing the report here means a report printed after choosing another
        /// scanner starts with no items from the earlier session.
        /// </summary>
        private void ucDataViewContent_GoToDataViewContentScannerList(GlobalEnumerations.DataViewState state, object data)
        {
            this.ucMenuBar.State = state;

            this.ucDataViewMode.Visibility = Visibility.Collapsed;
            this.ucDataViewScannerList.Visibility = Visibility.Visible;
            this.ucDataViewContent.Visibility = Visibility.Collapsed;
            // UpdateLayout forces a synchronous measure and arrange pass, so the newly visible
            // list is laid out immediately rather than on the next layout cycle.
            this.UpdateLayout();
            this.ucDataViewScannerList.UpdateLayout();
            this.InvalidateArrange();
            this.reportData.ClearAll();
        }

        /// <summary>
        /// Clear Log is enabled only while the log holds at least one entry. For example, a count
        /// of 0 disables it and a count of 3 enables it.
        /// </summary>
        private void ucDataViewContent_DataViewCollectionChanged(int count)
        {
            if (count < 1)
            {
                this.ucMenuBar.mniClearLog.IsEnabled = false;                
            }
            else
            {
                this.ucMenuBar.mniClearLog.IsEnabled = true;                
            }
        }

        private void ucDataViewMode_BeepButtonState(bool state)
        {
            this.ucMenuBar.mniFlashBeep.Visibility = state ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Entered from the mode pane once a communication mode is chosen. ScannerDOM is
        /// dereferenced for its supported modes without a check, so it must not be null, whereas a
        /// null SelectedScannerEx falls through to the hidden weight item.
        /// </summary>
        private void ucDataViewMode_LoadContentPage(Scanner ScannerDOM,ScannerEx SelectedScannerEx, GlobalEnumerations.ScannerCommunicationMode Mode)
        {
            this.ucDataViewMode.Visibility = Visibility.Collapsed;
            ucMenuBar.IsScannerOnline = true;
            ucDataViewContent.UpdateScannerConnectionState(true, false, true);

            ucBusyIndicator.Visibility = Visibility.Collapsed;
            ucDataViewContent.Visibility = Visibility.Visible;

            this.ucDataViewContent.SetScanner(SelectedScannerEx);
            this.ucDataViewContent.SetScannerDOM(ScannerDOM);
            this.ucDataViewContent.SetCommunicationProtocol(Mode);

            this.ucMenuBar.SetProtocolList(ScannerDOM.SupportedCommunicationModes, Mode);

            // Plugin, keyboard-wedge and RS232 modes open the scan log, while SSI opens the image
            // log and resets both the image log and the settings zoom. Any other mode leaves the
            // content page state unchanged.
            switch (Mode)
            {
                case GlobalEnumerations.ScannerCommunicationMode.USB_Plugin:
                case GlobalEnumerations.ScannerCommunicationMode.USB_KBW:
                case GlobalEnumerations.ScannerCommunicationMode.RS232:                    
                    this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ScanLogPage;
                    break;
                case GlobalEnumerations.ScannerCommunicationMode.SSI:                    
                    this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ImageLogPage;                    
                    this.ucDataViewContent.ucDataViewImageLog.ResetImageLog();
                    this.ucDataViewContent.ucDataViewImageSettings.ResetZoomImage();
                    break;
            }

            // The weight item is enabled and shown only when a scanner with a scale is selected;
            // otherwise it is collapsed but its enabled state is left alone.
            if (SelectedScannerEx != null && SelectedScannerEx.Scanner.Scale != null)
            {
                this.ucMenuBar.mniGetWeight.IsEnabled = true;                
                this.ucMenuBar.mniGetWeight.Visibility = Visibility.Visible;                
            }
            else
            {                
                this.ucMenuBar.mniGetWeight.Visibility = Visibility.Collapsed;
            }
                       
            // Records the selected scanner in the report so the validation report can describe
            // which scanner produced the scans.
            this.reportData.DataViewScannerObj = SelectedScannerEx; 
        }
        
        /// <summary>
        /// The state argument is ignored, and the menu always moves to the mode selection page. The
        /// data object is cast with as, so anything that is not a ScannerEx reaches the mode pane
        /// as null.
        /// </summary>
        private void ucDataViewScannerList_GoToDataViewContentText(GlobalEnumerations.DataViewState state, object data,Scanner dom)
        {
            this.ucMenuBar.State = GlobalEnumerations.DataViewState.ModeSelectionPage;
            this.ucMenuBar.IsScannerOnline = true;

            ucBusyIndicator.Visibility = Visibility.Collapsed;
            ucDataViewScannerList.Visibility = Visibility.Collapsed;
            this.ucDataViewMode.Visibility = Visibility.Visible;

            this.ucDataViewMode.SetScanner(data as ScannerEx);
            this.ucDataViewMode.SetScannerDOM(dom);
        }

        private void ucMenuBar_Refresh()
        {
            this.ucDataViewScannerList.GetLocalScanner_ActivateWaitDialog();
        }

        /// <summary>
        /// Report items are cleared only when the content pane confirms its own log was cleared,
        /// keeping the report in step with what is displayed. On the scan log page the barcode
        /// items are cleared; on any other page the image items are cleared.
        /// </summary>
        private void ucMenuBar_ClearLog()
        {
            if (this.ucDataViewContent != null && this.ucDataViewContent.ClearLog())
            {
                if (this.ucDataViewContent.State == GlobalEnumerations.DataViewState.ScanLogPage)
                {
                    this.reportData.ClearScanItems();
                }
                else
                {
                    this.reportData.ClearImageScanItems();
                }
            }
        }

        /// <summary>
        /// Copies session start, mode, scan count and the special-character option from the content
        /// pane into the shared report object, then opens the report dialog with that same object.
        /// </summary>
        private void ucMenuBar_PrintValidationReport()
        {
            this.reportData.SessionStart = this.ucDataViewContent.SessionStartTime;
            this.reportData.Mode = this.ucDataViewContent.GetMode();
            this.reportData.TotalScans = this.reportData.ReportScanItem.Count;
            

            if(this.ucDataViewContent.chkSpecialCharacters.IsChecked.Value)
                this.reportData.DisplaySpecialChars=true;
            else
                this.reportData.DisplaySpecialChars = false;


            // Only the image log page yields an Image report; every other page, including image
            // settings, yields a Barcode report.
            if (this.ucDataViewContent.State == GlobalEnumerations.DataViewState.ImageLogPage)
            {
                this.reportData.ReportType = GlobalEnumerations.DataViewReportTypes.Image;
            }
            else
            {
                this.reportData.ReportType = GlobalEnumerations.DataViewReportTypes.Barcode;
            }


            ConfigPopupDialog ReportDialog = new ConfigPopupDialog();
            ReportDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ReportDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.DataViewReport, this.reportData);            
            
            // ShowDialog blocks until the user closes the report window, with the main window as
            // owner.
            ReportDialog.ShowDialog();

        }

        /// <summary>
        /// The host-switch flag is set on the content pane before the switch is attempted. On
        /// success, the menu and content protocol are updated and the page matching the new mode is
        /// chosen. On failure, the menu is reset to the content pane's current protocol, so it does
        /// not keep showing the rejected mode.
        /// </summary>
        private void ucMenuBar_ChangeCommunicationMode(GlobalEnumerations.ScannerCommunicationMode mode)
        {
            this.ucDataViewContent.SetIsHostSwitch(true);
            if (this.ucDataViewContent.SwitchHostMode(mode))
            {
                UpdateCommunicationMode(mode);
                switch (mode)
                {                        
                    case GlobalEnumerations.ScannerCommunicationMode.USB_Plugin:
                        this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ScanLogPage;
                        break;
                    case GlobalEnumerations.ScannerCommunicationMode.USB_KBW:
                        this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ScanLogPage;
                        break;
                    case GlobalEnumerations.ScannerCommunicationMode.RS232:
                        this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ScanLogPage;
                        break;
                    case GlobalEnumerations.ScannerCommunicationMode.SSI:
                        this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ImageLogPage;
                        break;
                }
            }
            else
            {
                this.ucMenuBar.SetCommunicationProtocol(this.ucDataViewContent.GetCommunicationProtocol());
            }
        }

        /// <summary>
        /// The current protocol is read before either control is overwritten, because the
        /// comparison needs the old value. The menu goes offline whenever the mode changes, except
        /// for a switch between SSI and USB_KBW in either direction. For example, RS232 to SSI
        /// takes the menu offline, SSI to USB_KBW does not, and choosing the same mode does not.
        /// </summary>
        private void UpdateCommunicationMode(GlobalEnumerations.ScannerCommunicationMode newMode)
        {
            GlobalEnumerations.ScannerCommunicationMode currentCommunicationMode = this.ucDataViewContent.GetCommunicationProtocol();
            if (!(currentCommunicationMode == GlobalEnumerations.ScannerCommunicationMode.SSI && newMode == GlobalEnumerations.ScannerCommunicationMode.USB_KBW) &&
                !(currentCommunicationMode == GlobalEnumerations.ScannerCommunicationMode.USB_KBW && newMode == GlobalEnumerations.ScannerCommunicationMode.SSI))
            {
                if (currentCommunicationMode != newMode)
                {
                    this.ucMenuBar.IsScannerOnline = false;
                }
            }
            // Both the menu and the content pane receive the new protocol whether or not the
            // online state changed.
            this.ucMenuBar.SetCommunicationProtocol(newMode);
            this.ucDataViewContent.SetCommunicationProtocol(newMode);
            
        }

        /// <summary>
        /// Shows a modal information message owned by the main window; no result from the dialog is
        /// used.
        /// </summary>
        private void ShowImageBaseLineMessage()
        {
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataView_BaseLine_Information, null);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }

        /// <summary>
        /// Content and menu are switched to the image settings page before the message is shown, so
        /// the settings page is already in place behind the modal dialog.
        /// </summary>
        private void ucMenuBar_GoToImageSettings()
        {
            this.ucDataViewContent.State = GlobalEnumerations.DataViewState.ImageSettingsPage;
            this.ucMenuBar.State = GlobalEnumerations.DataViewState.ImageSettingsPage;
            ShowImageBaseLineMessage();
        }

        private void ucMenuBar_ExitSession()
        {
            this.ucDataViewContent.ExitSession();
        }

        private void ucMenuBar_CaptureImage()
        {
            this.ucDataViewContent.CaptureNewImage();   
        }

        private void ucMenuBar_CaptureScan()
        {            
           this.ucDataViewContent.CaptureNewScan();
        }

        private void ucMenuBar_GetWeight()
        {
            this.ucDataViewContent.GetWeightReading();
        }

        private void ucMenuBar_FlashBeep()
        {
            this.ucDataViewMode.BeepScanner();
        }
        
        /// <summary>
        /// After asking the mode pane to go back, the busy indicator is stopped explicitly and the
        /// menu's SwitchingScanMode flag is cleared.
        /// </summary>
        private void ucMenuBar_Back()
        {
            this.ucDataViewMode.BackToScannerList();
            this.ucDataViewScannerList_ToggleMainProgressIndicator(false);
        }

        /// <summary>
        /// Passes the menu's flag straight to the content pane, which produces the
        /// communication-mode report.
        /// </summary>
        private void ucMenuBar_ComModeReport(bool issnapi)
        {
            this.ucDataViewContent.PrintComModeReport(issnapi);
        }
        
        #endregion


        /// <summary>
        /// Plain accessor over tabGUID, with no validation on set.
        /// </summary>
        public Guid TabGUID
        {
            get { return tabGUID; }
            set { tabGUID = value; }
        }

    }
}
