/*
 * Hosts the imaging-parameter editor for a selected scanner, captures test images with the current
 * settings, and lets the user compare, save and push those settings. SetScannerDOM builds the
 * editor from the scanner model's imaging category, and each edit raised by the editor is written
 * back into the working model held in scannerDOM. Testing or saving to the scanner writes a
 * temporary configuration, starts an asynchronous configure run tagged with a fresh user-state
 * token, and follows its progress through UpdateStatus on the dispatcher thread. When a test run
 * finishes, a capture is triggered. Each image added through InsetNewImage is stored with a clone
 * of the model that produced it, so moving between images restores the matching parameters. The
 * isEdited, isTesting and isScannerOnline flags are shared by these paths and decide which buttons
 * are enabled and which host events are raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using ZalvoFen;
using MeltaLor;
using NGScannerCommunication;
using NGVendor;
using DorriLia;
using NGCompositeControls;
using PrireNex.Properties;

namespace PrireNex
{
    public partial class DataViewImageSettings : UserControl
    {
        #region enumerator

        /// <summary>
        /// Signature used to marshal progress values from the configure-run callbacks onto the
        /// dispatcher thread for UpdateStatus.
        /// </summary>
        private delegate void OnUpdateProgressDelegate(int progress);

        #endregion enumerator

        #region fields

        /// <summary>
        /// Set only by UpdateScannerConnectionState; EnablePreviewButtons and
        /// SetImageActionButtonState read it to keep capture and "use this configuration" off while
        /// the scanner is offline.
        /// </summary>
        private bool isScannerOnline = false;
        /// <summary>
        /// Set by any editor change and cleared by RefreshView or ResetModificationsFlag; while
        /// set, LoadConfiguration and the failure path of UpdateStatus raise ApplySettings.
        /// </summary>
        private bool isEdited = false;
        /// <summary>
        /// True while a configure run is a test, either from the test menu or "use this
        /// configuration"; on success UpdateStatus captures a new image instead of raising
        /// ImageSettingsSaved.
        /// </summary>
        private bool isTesting = false;

        /// <summary>
        /// Position of the shown entry in imageSettings, or -1 when the list is empty; every
        /// indexed access below relies on it being in range whenever the list has items.
        /// </summary>
        private int imageSettingsIndex = -1;
        /// <summary>
        /// Natural size of the zoomed bitmap, kept so the Actual button can return to it after
        /// zooming.
        /// </summary>
        private int iActualHeight;
        private int iActualWidth;

        /// <summary>
        /// Base name offered in the save dialog, derived in SaveConfiguration from the model's file
        /// name or configuration name.
        /// </summary>
        private string configurationFileName = string.Empty;

        /// <summary>
        /// Working scanner model: editor changes write into its raw parameters, and save, test and
        /// print all act on it. Selecting a stored image replaces it with a clone of that image's
        /// configuration.
        /// </summary>
        private Scanner scannerDOM;
        /// <summary>
        /// Clone taken in SetScannerDOM before any edit, so it holds the model as it was first
        /// handed to this view.
        /// </summary>
        private Scanner scannerDOMAtStartUp;
        /// <summary>
        /// Scanner being configured; its UserState token is replaced on each LoadConfiguration so
        /// progress events can be matched to the run that raised them.
        /// </summary>
        private ScannerEx scannerSelected;
        private ObservableCollection<ScannerEx> scannerList = new ObservableCollection<ScannerEx>();
        /// <summary>
        /// One entry per captured image, pairing the bitmap and raw data with a clone of the
        /// configuration in effect when it was added.
        /// </summary>
        private List<ImageSettings> imageSettings = new List<ImageSettings>();

        /// <summary>
        /// Keeps the first event args seen for each parameter id; later changes to the same id do
        /// not replace the stored entry.
        /// </summary>
        private Dictionary<string, NGDynamicRoutedEventArgs> parameterCategroyBackup = new Dictionary<string, NGDynamicRoutedEventArgs>();

        /// <summary>
        /// Builds the imaging editor from the model's parameter group and later pushes stored
        /// parameter values back into that editor.
        /// </summary>
        private NGDOMParser imageConfigurationParser = new NGDOMParser();

        #endregion fields

        #region constructors

        public DataViewImageSettings()
        {
            // InitializeComponent must run first because the handler setup below subscribes to
            // events on named child controls.
            InitializeComponent();

            GenerateEventHandlers();
            // Subscribes to the shared configure-run events; the handlers ignore runs whose user
            // state does not match scannerSelected.
            StartListeners();
        }

        #endregion constructors

        #region delegates

        /// <summary>
        /// Host callback that receives a captured image when the user adds it to the log.
        /// </summary>
        public delegate void AddImageToLogDelegate(DateTime scannedAt, System.Windows.Media.Imaging.BitmapSource scannedImage, string type, object rawImage, GlobalEnumerations.ImageTypes rawImageType);

        public delegate void ApplySettingsDelegate();

        public delegate void ExitSettingsDelegate();

        public delegate void ImageSettingsSavedDelegate();

        public delegate void PrintSettingsDelegate(Scanner dom);

        #endregion delegates

        #region events

        /// <summary>
        /// Raised from the Back menu item.
        /// </summary>
        public event ExitSettingsDelegate ExitSettings;

        /// <summary>
        /// Asks the host to apply outstanding edits; raised before a configure run when isEdited is
        /// set, and again on a failed run that was not a test.
        /// </summary>
        public event ApplySettingsDelegate ApplySettings;

        /// <summary>
        /// Raised after a successful save to file or after a non-test configure run completes.
        /// </summary>
        public event ImageSettingsSavedDelegate ImageSettingsSaved;

        /// <summary>
        /// Raised with the working model when the print menu item is used.
        /// </summary>
        public event PrintSettingsDelegate PrintSettings;

        /// <summary>
        /// Raised by btnAddToCollection_Click only when a handler is attached, passing the current
        /// entry's timestamp, bitmap and raw data with an empty type string.
        /// </summary>
        public event AddImageToLogDelegate AddImageToLog;

        #endregion events

        #region methods

        /// <summary>
        /// Wires editor change notifications and the image item's capture, error and save
        /// callbacks.
        /// </summary>
        private void GenerateEventHandlers()
        {
            StartDataChangeEventHandler();

            ucDataViewImageItem.CaptureNewImage += new DataViewImageItem.CaptureNewImageDelegate(ucDataViewImageItem_CaptureNewImage);
            ucDataViewImageItem.CaptureError += new DataViewImageItem.CaptureErrorDelegate(ucDataViewImageItem_CaptureError);
            ucDataViewImageItem.SaveImage += new DataViewImageItem.SaveImageDelegate(ucDataViewImageItem_SaveImage);
        }

        /// <summary>
        /// Listens for the editor's routed change event at this control, so any change inside the
        /// master-detail view reaches MasterDynamicEventsPrimaryRoutedEvent.
        /// </summary>
        private void StartDataChangeEventHandler()
        {
            this.AddHandler(MasterDynamicEvents.PrimaryRoutedEvent, new RoutedEventHandler(MasterDynamicEventsPrimaryRoutedEvent));
        }

        /// <summary>
        /// Detached around programmatic editor refreshes so that loading stored values does not
        /// mark the view as edited or write into scannerDOM.
        /// </summary>
        private void StopDataChangeEventHandler()
        {
            this.RemoveHandler(MasterDynamicEvents.PrimaryRoutedEvent, new RoutedEventHandler(MasterDynamicEventsPrimaryRoutedEvent));
        }

        /// <summary>
        /// The modified banner is only switched to Visible from Collapsed; the checks in
        /// IsScrollable and btnCaptureNow_Click treat any state other than Collapsed as showing.
        /// </summary>
        private void ShowModifiedMessage()
        {
            if (ucModifiedMessage.Visibility == Visibility.Collapsed)
            {
                ucModifiedMessage.Visibility = Visibility.Visible;
            }
        }

        private void HideModifiedMessage()
        {
            ucModifiedMessage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Chooses the default extension and filter entry from the image type, then saves the raw
        /// source through the application manager. Filter entries count from 1: bmp 1, gif 2, jpg
        /// 3, png 4, and tif 5, which is appended only for TIFF sources. A JPEG source therefore
        /// preselects entry 3 with extension "jpg", and any other type falls back to bmp and entry
        /// 1.
        /// </summary>
        private void ucDataViewImageItem_SaveImage(string fileName, object source, Guid itemGuid, GlobalEnumerations.ImageTypes imageType)
        {
            GlobalEnumerations.IOReturnCodes ioCode = GlobalEnumerations.IOReturnCodes.NoError;

            string extension = "bmp";
            int filterIndex = 1;

            switch (imageType)
            {
                case GlobalEnumerations.ImageTypes.Jpg:
                {
                    extension = "jpg";
                    filterIndex = 3;
                    break;
                }
                
                case GlobalEnumerations.ImageTypes.Tiff:
                {
                    extension = "tif";
                    filterIndex = 5;
                    break;
                }
            }

            string saveFileName =
                NGCommonDialogs.SaveImage(NGVendor.Paths.DataViewImagePath, fileName, extension, 
                "24-bit Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png" + (imageType == GlobalEnumerations.ImageTypes.Tiff ? "|TIFF (*.tif)|*.tif" : ""), filterIndex
                );

            // A null name from the dialog, or a null source, skips the save and shows no error.
            if (saveFileName != null && source != null)
            {
                ioCode = ApplicationManager.GetManager().SaveImageToPC(saveFileName, source, true, imageType);

                if (ioCode != GlobalEnumerations.IOReturnCodes.NoError)
                {
                    ShowFileIOError(ioCode, GlobalEnumerations.IOCategory.Image);
                }
            }
        }

        /// <summary>
        /// Maps an I/O return code to a message dialog type and shows it modally over the main
        /// window. NoError and any code not listed return without showing anything.
        /// </summary>
        private void ShowFileIOError(GlobalEnumerations.IOReturnCodes errorCode, GlobalEnumerations.IOCategory category)
        {
            MessageDialog msgDialog = new MessageDialog();

            switch (errorCode)
            {
                case GlobalEnumerations.IOReturnCodes.AccessError:
                {
                    msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileIOError, category);
                    break;
                }
                case GlobalEnumerations.IOReturnCodes.FileNotFound:
                {
                    msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileNotFoundError, category);
                    break;
                }
                case GlobalEnumerations.IOReturnCodes.FormatError:
                {
                    msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileFormatError, category);
                    break;
                }
                case GlobalEnumerations.IOReturnCodes.IOError:
                {
                    msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileGeneralError, category);
                    break;
                }
                case GlobalEnumerations.IOReturnCodes.InvalidFile:
                {
                    msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileInvalidFileError, category);
                    break;
                }
                default:
                {
                    msgDialog = null;
                    return;
                }
            }

            msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgDialog.ShowDialog();

            msgDialog = null;
        }

        /// <summary>
        /// After a failed capture, delete and save are disabled. Back is re-enabled when exactly
        /// one entry exists, since CaptureNewImage may have enabled it.
        /// </summary>
        private void ucDataViewImageItem_CaptureError()
        {
            if (imageSettings.Count == 1)
            {
                btnMoveBack.IsEnabled = true;
            }

            DisableTopButtons();
        }

        private void ucDataViewImageItem_CaptureNewImage()
        {
            CaptureNewImage();
        }

        /// <summary>
        /// Starts a capture with the scanner's current settings by sending a soft trigger. It does
        /// not add anything to imageSettings; the list grows only through InsetNewImage. Back stays
        /// enabled while waiting if any entry exists, and "use this configuration" and "add to
        /// collection" are disabled until an image arrives.
        /// </summary>
        private void CaptureNewImage()
        {
            if (imageSettings.Count >= 1)
            {
                btnMoveBack.IsEnabled = true;
            }

            btnUseThisConfiguration.IsEnabled = false;
            btnAddToCollection.IsEnabled = false;

            ucDataViewImageItem.HidePreviewText();
            ucDataViewImageItem.HideErrorMessage();
            ucDataViewImageItem.StartBusyIndicator();

            ApplicationManager.GetManager().RSMControl.SoftTrigger(scannerSelected.Scanner);
        }

        /// <summary>
        /// Sets navigation buttons from the list size and position. With 0 entries everything is
        /// off, and with 1 entry both arrows are off. With 4 entries, index 0 enables only forward,
        /// index 3 only back, and index 1 or 2 both; the action buttons are then set by
        /// SetImageActionButtonState.
        /// </summary>
        private void UpdatePreviewPaneButtonState()
        {
            if (imageSettings.Count == 0)
            {
                btnMoveBack.IsEnabled = false;
                btnMoveForward.IsEnabled = false;
                btnUseThisConfiguration.IsEnabled = false;
                btnAddToCollection.IsEnabled = false;
            }
            else if (imageSettings.Count == 1)
            {
                btnMoveBack.IsEnabled = false;
                btnMoveForward.IsEnabled = false;

                SetImageActionButtonState();
            }
            else
            {
                if (imageSettingsIndex == 0)
                {
                    btnMoveBack.IsEnabled = false;
                    btnMoveForward.IsEnabled = true;
                }
                else if (imageSettingsIndex == imageSettings.Count - 1)
                {
                    btnMoveBack.IsEnabled = true;
                    btnMoveForward.IsEnabled = false;
                }
                else
                {
                    btnMoveBack.IsEnabled = true;
                    btnMoveForward.IsEnabled = true;
                }

                SetImageActionButtonState();
            }
        }

        /// <summary>
        /// Shows a one-based position, e.g. index 2 of 5 entries gives "3/5", and an empty list
        /// with index -1 gives "0/0". Delete and save are enabled once an entry is selected but are
        /// not disabled here.
        /// </summary>
        private void UpdateImageCounter()
        {
            tbkImageIndex.Text = (imageSettingsIndex + 1).ToString() + "/" + imageSettings.Count.ToString();

            if (imageSettingsIndex >= 0)
            {
                EnableTopButtons();
            }
        }

        /// <summary>
        /// Restores the editor to the parameters stored with the current entry. scannerDOM then
        /// becomes a clone of that configuration, so further edits do not change the stored
        /// snapshot; if cloning fails, scannerDOM is left as it was. An open zoom pane is refreshed
        /// to the entry's image.
        /// </summary>
        private void UpdateUIElements()
        {
            if (imageSettingsIndex >= 0 && imageSettingsIndex < imageSettings.Count)
            {
                Scanner clonedScanner = null;

                imageConfigurationParser.UpdateUIElements(imageSettings[imageSettingsIndex].Configuration.RawParameterDictionary);

                if (ApplicationManager.GetManager().CloneScanner(imageSettings[imageSettingsIndex].Configuration, out clonedScanner))
                {
                    scannerDOM = clonedScanner;
                }

                if (bdBorderZoom.Visibility == Visibility.Visible)
                {
                    ZoomImage(imageSettings[imageSettingsIndex].Image);
                }
            }
        }

        /// <summary>
        /// Shows the progress panel and bar and hides any earlier load error before a configure
        /// run.
        /// </summary>
        private void SwitchToLoadMode()
        {
            spProgressInformation.Visibility = Visibility.Visible;
            pbLoadImageSettings.Visibility = Visibility.Visible;
            tbkLoadErrorMessage.Visibility = Visibility.Collapsed;
        }

        private void DisablePreviewButtons()
        {
            btnUseThisConfiguration.IsEnabled = false;
            btnMoveBack.IsEnabled = false;
            btnMoveForward.IsEnabled = false;
            btnAddToCollection.IsEnabled = false;

            mniTestSettings.IsEnabled = false;
            mniSaveSettings.IsEnabled = false;

            btnCaptureNow.IsEnabled = false;
        }

        /// <summary>
        /// Does nothing while offline, so the preview buttons stay as DisablePreviewButtons left
        /// them.
        /// </summary>
        private void EnablePreviewButtons()
        {
            if (isScannerOnline)
            {
                UpdatePreviewPaneButtonState();
                btnCaptureNow.IsEnabled = true;
            }
        }

        private void StartListeners()
        {
            ApplicationManager.GetManager().RSMControl.ConfigureScannersProgressChanged += rsmCtrl_ConfigureScannersProgressChanged;
            ApplicationManager.GetManager().RSMControl.ConfigureScannersCompleted += rsmCtrl_ConfigureScannersCompleted;
        }

        /// <summary>
        /// Begins a configure run from a configuration file. Buttons are disabled first and
        /// re-enabled only by UpdateStatus. A null or incompatible configuration marks the scanner
        /// with a fatal-error state and goes straight to the failure path of UpdateStatus.
        /// </summary>
        private void LoadConfiguration(string fileName, Scanner configuration, bool isPersist)
        {
            SwitchToLoadMode();
            DisablePreviewButtons();

            if (isEdited)
            {
                ApplySettings();
            }

            if (configuration == null || ApplicationManager.GetManager().RSMScannerCompatibility(scannerSelected.Scanner, configuration) == GlobalEnumerations.ConfigurationCompatibilities.NotCompatible)
            {
                ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.FatalError, 500);
                UpdateStatus(-1);

                return;
            }

            tbkApplySettings.Visibility = Visibility.Visible;
            tbkConfigured.Visibility = Visibility.Collapsed;
            pbLoadImageSettings.Value = 0;

            // A new token per run lets the progress and completion handlers drop events from
            // earlier or unrelated runs.
            scannerSelected.UserState = Guid.NewGuid();

            RSMScanner selectedScanner = ApplicationManager.GetManager().SelectImagingScanner(scannerSelected.Scanner, scannerList);

            ApplicationManager.GetManager().RSMControl.ConfigureScannersAsync(scannerSelected.UserState, selectedScanner, fileName, isPersist);
        }

        /// <summary>
        /// Runs on the dispatcher thread. A value of -1 or lower reports failure, 0 to 99 moves the
        /// bar, and 100 or more finishes the run.
        /// </summary>
        private void UpdateStatus(int progress)
        {
            if (progress > -1)
            {
                pbLoadImageSettings.Value = progress;

                if (progress >= 100)
                {
                    tbkApplySettings.Visibility = Visibility.Collapsed;
                    tbkConfigured.Visibility = Visibility.Visible;

                    mniTestSettings.IsEnabled = true;
                    mniSaveSettings.IsEnabled = true;

                    EnablePreviewButtons();

                    // A finished test run clears isTesting and immediately captures a new image
                    // with the settings just applied; other runs report that the settings were
                    // saved.
                    if (!isTesting)
                    {
                        ImageSettingsSaved();
                    }
                    else
                    {
                        isTesting = false;

                        CaptureNewImage();
                    }

                    HideModifiedMessage();
                }
            }
            else
            {
                // On failure, isTesting is cleared so the next run is judged on its own. Any edits
                // still outstanding from a persist run are reported to the host.
                if (!isTesting)
                {
                    isTesting = true;

                    if (isEdited)
                    {
                        ApplySettings();
                    }
                }

                isTesting = false;

                pbLoadImageSettings.Visibility = Visibility.Collapsed;
                tbkLoadErrorMessage.Visibility = Visibility.Visible;

                mniTestSettings.IsEnabled = true;
                mniSaveSettings.IsEnabled = true;

                EnablePreviewButtons();
            }
        }

        /// <summary>
        /// Guards navigation while the modified banner is showing. It asks the user, and only the
        /// continue choice hides the banner and allows the move; any other choice blocks it.
        /// </summary>
        private bool IsScrollable()
        {
            if (ucModifiedMessage.Visibility != Visibility.Collapsed)
            {
                MessageDialog msgDialog = new MessageDialog();

                msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProductSettingsNotSaved, null);
                msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                msgDialog.ShowDialog();

                if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.eContinue)
                {
                    HideModifiedMessage();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Shows the bitmap at its natural size in device-independent units and records that size
        /// for the Actual button.
        /// </summary>
        private void ZoomImage(BitmapSource bitmap)
        {
            imgZoomed.Source = bitmap;

            iActualHeight = (int)bitmap.Height;
            iActualWidth = (int)bitmap.Width;

            bdBorderZoom.Visibility = Visibility.Visible;

            imgZoomed.Width = iActualWidth;
            imgZoomed.Height = iActualHeight;
        }

        /// <summary>
        /// Toggles capture, test and the two save-to-scanner menu items together; saving to file is
        /// not affected. The flag is stored before SetImageActionButtonState so that "use this
        /// configuration" follows the new state.
        /// </summary>
        public void UpdateScannerConnectionState(bool isConnected)
        {
            if (isConnected == true)
            {
                btnCaptureNow.IsEnabled = true;
                mniTestSettings.IsEnabled = true;
                mnSaveToScanner.IsEnabled = true;
                mnSaveToBoth.IsEnabled = true;
            }
            else
            {
                btnCaptureNow.IsEnabled = false;
                mniTestSettings.IsEnabled = false;
                mnSaveToScanner.IsEnabled = false;
                mnSaveToBoth.IsEnabled = false;
            }

            isScannerOnline = isConnected;

            SetImageActionButtonState();
        }

        /// <summary>
        /// Empties the stored images and resets the view, so the counter reads "0/0" and delete and
        /// save are off.
        /// </summary>
        public void RefreshView()
        {
            isEdited = false;

            imageSettings.Clear();
            imageSettingsIndex = -1;

            ucDataViewImageItem.UpdateImage(null, null, GlobalEnumerations.ImageTypes.None);
            ucDataViewImageItem.ToolTip = null;

            btnMoveBack.IsEnabled = false;
            btnMoveForward.IsEnabled = false;
            btnUseThisConfiguration.IsEnabled = false;
            btnAddToCollection.IsEnabled = false;

            UpdateImageCounter();
            HideModifiedMessage();
            DisableTopButtons();
        }

        public void ResetModificationsFlag()
        {
            isEdited = false;
        }

        /// <summary>
        /// Adds a captured image as the newest entry and selects it. The configuration stored with
        /// it is a clone of the current scannerDOM, so later edits do not change it. The editor is
        /// refreshed from that clone with change handling detached, so the refresh does not mark
        /// the view edited.
        /// </summary>
        public void InsetNewImage(DateTime scannedAt, BitmapSource scannedImage, string type, object rawImage, GlobalEnumerations.ImageTypes rawImageType)
        {
            ucDataViewImageItem.HidePreviewText();
            ucDataViewImageItem.ShowData(scannedAt, scannedImage, type, rawImage, rawImageType);
            ucDataViewImageItem.ToolTip = PrireNexRes.DoubleClickToZoom;

            Scanner clonedScanner = null;
            ApplicationManager.GetManager().CloneScanner(scannerDOM, out clonedScanner);

            HideModifiedMessage();

            imageSettings.Add(new ImageSettings(scannedImage, clonedScanner, rawImage, rawImageType));
            imageSettingsIndex = imageSettings.Count - 1;

            UpdatePreviewPaneButtonState();
            UpdateImageCounter();

            StopDataChangeEventHandler();
            imageConfigurationParser.UpdateUIElements(clonedScanner.RawParameterDictionary);
            StartDataChangeEventHandler();
        }

        /// <summary>
        /// Installs a new working model and rebuilds the editor. Only parameter groups whose name
        /// is IMAGING and whose UI type is CATEGORY, compared case-insensitively, are parsed; each
        /// matching group is added to the same master-detail control.
        /// </summary>
        public void SetScannerDOM(Scanner dom)
        {
            scannerDOM = dom;
            ApplicationManager.GetManager().CloneScanner(scannerDOM, out scannerDOMAtStartUp);

            ucNGMasterDetail.Clear();

            for (int i = 0; i < scannerDOM.ScannerParameters.Count; i++)
            {
                ParameterGroup paramGrpup = scannerDOM.ScannerParameters[i].Item as ParameterGroup;

                if (paramGrpup != null &&
                    paramGrpup.Name.ToUpper() == "IMAGING" &&
                    paramGrpup.UIType.ToUpper() == "CATEGORY")
                {
                    imageConfigurationParser.DOMParser(paramGrpup.Items, ref ucNGMasterDetail);
                }
            }

            ucNGMasterDetail.SetTopLeftMargin(10, 10);

            ucDataViewImageItem.ShowHideHeaderAndFooter(false);
            ucDataViewImageItem.ShowPreviewText();
            ucDataViewImageItem.ToolTip = null;
            ucDataViewImageItem.ShowRetryButton();
        }

        public void SetScanner(ScannerEx scannerObject)
        {
            scannerSelected = scannerObject;
        }

        public void SetScannerList(ObservableCollection<ScannerEx> scannerList)
        {
            this.scannerList = scannerList;
        }

        /// <summary>
        /// Runs for every editor change. It marks the view edited, shows the banner, and copies the
        /// new value into the matching raw parameter of scannerDOM. Ids not found in the raw
        /// dictionary change only the flags.
        /// </summary>
        private void MasterDynamicEventsPrimaryRoutedEvent(object sender, RoutedEventArgs args)
        {
            isEdited = true;
            ShowModifiedMessage();

            NGDynamicRoutedEventArgs routedEvent = args as NGDynamicRoutedEventArgs;
            
            if (routedEvent != null)
            {
                // Write back to RAWParameter
                if (!parameterCategroyBackup.ContainsKey(routedEvent.ParamID))
                {
                    parameterCategroyBackup.Add(routedEvent.ParamID, args as NGDynamicRoutedEventArgs);
                }

                if (scannerDOM.RawParameterDictionary.ContainsKey(routedEvent.ParamID))
                {
                    scannerDOM.RawParameterDictionary[routedEvent.ParamID].SetCurrentValue(routedEvent.NewValue);
                }
            }
        }

        /// <summary>
        /// Matches the completion to the current run by user state, sets the scanner state, and
        /// synchronously passes -1 on error or 100 on success to UpdateStatus on the dispatcher
        /// thread.
        /// </summary>
        private void rsmCtrl_ConfigureScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            if (scannerSelected != null && scannerSelected.UserState == e.UserState)
            {
                if (e.Error != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.ConfigError);

                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), -1);
                }
                else
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.Ready);

                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), 100);
                }
            }    
        }

        /// <summary>
        /// Any status other than Ready is treated as a failure. Progress of 100 or more is capped
        /// at 99 so that only the completion event triggers the finishing steps in UpdateStatus.
        /// </summary>
        private void rsmCtrl_ConfigureScannersProgressChanged(object sender, ConfigureScannersProgressChangedEventArgs e)
        {
            if (scannerSelected != null && scannerSelected.UserState == e.UserState)
            {
                if (e.Status != RSMStatus.Ready)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.ConfigError, 500);

                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), -1);
                }
                else
                {
                    if (e.ProgressPercentage >= 100)
                    {
                        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), 99);
                    }
                    else
                    {
                        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), e.ProgressPercentage);
                    }
                }
            }
        }

        #region button events

        /// <summary>
        /// Closes the zoom pane for callers outside this control.
        /// </summary>
        public void ResetZoomImage()
        {
            btnCloseZoomPane_Click(null, null);
        }

        private void btnCloseZoomPane_Click(object sender, RoutedEventArgs e)
        {
            CloseZoomPane();
        }

        /// <summary>
        /// Shrinks by a quarter of the rendered width while the rendered width is over 100, e.g.
        /// 400 becomes 300; height shrinks by a quarter of its set value.
        /// </summary>
        private void btnZoomOut_Click(object sender, RoutedEventArgs e)
        {
            if (imgZoomed.ActualWidth > 100)
            {
                imgZoomed.Width = imgZoomed.Width - (imgZoomed.ActualWidth * 0.25);
                imgZoomed.Height = imgZoomed.Height - (imgZoomed.Height * 0.25);
            }
        }

        /// <summary>
        /// Grows by a quarter of the rendered width while that width is under 1600, e.g. 800
        /// becomes 1000.
        /// </summary>
        private void btnZoomIn_Click(object sender, RoutedEventArgs e)
        {
            if (imgZoomed.ActualWidth < 1600)
            {
                imgZoomed.Width = imgZoomed.Width + (imgZoomed.ActualWidth * 0.25);
                imgZoomed.Height = imgZoomed.Height + (imgZoomed.Height * 0.25);
            }
        }

        /// <summary>
        /// Fits the image to the pane less a margin, e.g. a 900-unit-wide pane gives 900 - 200 =
        /// 700.
        /// </summary>
        private void btnFitInView_Click(object sender, RoutedEventArgs e)
        {
            imgZoomed.Width = bdBorderZoom.ActualWidth - (bdBorderZoom.ActualWidth / 4.5);
            imgZoomed.Height = bdBorderZoom.ActualHeight - (bdBorderZoom.ActualHeight / 4.5);
        }

        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the same 320 by 240 size that CloseZoomPane sets.
            imgZoomed.Width = 320;
            imgZoomed.Height = 240;
        }

        private void btnActual_Click(object sender, RoutedEventArgs e)
        {
            imgZoomed.Width = iActualWidth;
            imgZoomed.Height = iActualHeight;
        }

        /// <summary>
        /// Double-clicking the preview opens the zoom pane only when an entry is selected.
        /// </summary>
        private void ucDataViewImageItem_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (imageSettingsIndex >= 0)
            {
                ZoomImage(imageSettings[imageSettingsIndex].Image);
            }
        }

        /// <summary>
        /// Saves the working model to a file chosen by the user and reports success. An imported
        /// ".scncfg" name is reduced to its bare name by dropping its seven-character extension,
        /// e.g. "Scan01.scncfg" becomes "Scan01". Otherwise the extension is appended to the
        /// configuration name on the model. The resource-based replacement gives the suggested name
        /// its image-settings form.
        /// </summary>
        private bool SaveConfiguration()
        {
            string configurationPath = string.Empty;
            bool isImportedFile = false;
            GlobalEnumerations.IOReturnCodes ioCode = GlobalEnumerations.IOReturnCodes.NoError;

            if (scannerDOM.ConfigFileName.Length > 0 && scannerDOM.ConfigFileName.EndsWith(".scncfg"))
            {
                isImportedFile = true;
                configurationFileName = Path.GetFileName(scannerDOM.ConfigFileName).Substring(0, Path.GetFileName(scannerDOM.ConfigFileName).Length - 7);
            }
            else
            {
                scannerDOM.ConfigFileName = scannerDOM.ConfigName.Clone() + ".scncfg";
                configurationFileName = scannerDOM.ConfigName;
            }
                        
            if (configurationFileName.Contains(PrireNexRes.ConfigFile) && !configurationFileName.Contains(PrireNexRes.ConfigFileImageOpti_Message))
            {
                configurationFileName = configurationFileName.Replace(PrireNexRes.ConfigFile, PrireNexRes.ConfigFileImageOpti_Message);
            }

            configurationPath = NGCommonDialogs.SaveConfigurationAs(
                    ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"),
                    configurationFileName + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"),
                    ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"),
                    ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter")
                );

            if (configurationPath != null)
            {
                ioCode = ApplicationManager.GetManager().SaveScannerConfiguration(scannerDOM, configurationPath);

                if (ioCode == GlobalEnumerations.IOReturnCodes.NoError)
                {
                    ImageSettingsSaved();

                    return true;
                }
                else
                {
                    ShowFileIOError(ioCode, GlobalEnumerations.IOCategory.ScanConfig);

                    return false;
                }
            }
            else
            {
                // On cancel, the extension appended above is removed again so the model's file
                // name is left as it was before.
                if (!isImportedFile)
                {
                    scannerDOM.ConfigFileName = scannerDOM.ConfigFileName.Substring(0, scannerDOM.ConfigFileName.Length - 7);
                }

                return false;
            }
        }

        /// <summary>
        /// A non-persist run is a test, flagged through isTesting so that UpdateStatus captures an
        /// image afterwards. A temporary file written from scannerDOM is then loaded; a null or
        /// blank path starts no run.
        /// </summary>
        private void SaveToScanner(bool isPersist)
        {
            if (!isPersist)
            {
                isTesting = true;
            }

            string temporaryConfigurationPath = ApplicationManager.GetManager().SaveScannerConfigurationImageSettings(scannerDOM);
            
            if (temporaryConfigurationPath != null && temporaryConfigurationPath.Trim() != string.Empty)
            {
                LoadConfiguration(temporaryConfigurationPath, scannerDOM, isPersist);
            }
        }

        private void mniBack_Click(object sender, RoutedEventArgs e)
        {
            spProgressInformation.Visibility = Visibility.Collapsed;

            ExitSettings();
        }

        private void mniTestSettings_Click(object sender, RoutedEventArgs e)
        {
            SaveToScanner(false);
        }

        private void mnSaveToPC_Click(object sender, RoutedEventArgs e)
        {
            // A successful file save clears isTesting, so a later completion is reported as a
            // save.
            if (SaveConfiguration())
            {
                isTesting = false;
            }
        }

        private void mnSaveToScanner_Click(object sender, RoutedEventArgs e)
        {
            SaveToScanner(true);
        }

        private void mnSaveToBoth_Click(object sender, RoutedEventArgs e)
        {
            // The scanner is configured only after the file save succeeded.
            if (SaveConfiguration())
            {
                SaveToScanner(true);
            }
        }

        private void mniPrintSettings_Click(object sender, RoutedEventArgs e)
        {
            PrintSettings(scannerDOM);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            ucDataViewImageItem.SaveImageAs();
        }

        /// <summary>
        /// Deletes the current entry after the user confirms with Yes; nothing happens if the list
        /// is empty.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog msgDialog = new MessageDialog();

            msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataViewDeleteImage, null);
            msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgDialog.ShowDialog();

            if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.Yes && imageSettings.Count > 0)
            {
                RemoveCurrentItem();
            }
        }

        /// <summary>
        /// Removes the current entry and selects its neighbour. With 3 entries and index 2, the
        /// index moves to 1; removing index 0 keeps index 0, which now shows the former second
        /// entry. Emptying the list resets the index to -1, so the UpdateUIElements call at the end
        /// finds no entry and leaves the editor alone.
        /// </summary>
        private void RemoveCurrentItem()
        {
            imageSettings.RemoveAt(imageSettingsIndex);

            if (imageSettings.Count == 0)
            {
                imageSettingsIndex = -1;

                ucDataViewImageItem.ShowPreviewText();
                DisableTopButtons();
                CloseZoomPane();

                ucDataViewImageItem.ToolTip = null;
            }
            else
            {
                if (imageSettingsIndex > 0)
                {
                    imageSettingsIndex--;

                    ucDataViewImageItem.UpdateImage(imageSettings[imageSettingsIndex].Image, imageSettings[imageSettingsIndex].RawImage, imageSettings[imageSettingsIndex].ImageType);
                }
                else
                {
                    imageSettingsIndex = 0;

                    ucDataViewImageItem.UpdateImage(imageSettings[imageSettingsIndex].Image, imageSettings[imageSettingsIndex].RawImage, imageSettings[imageSettingsIndex].ImageType);
                }

                ucDataViewImageItem.ToolTip = PrireNexRes.DoubleClickToZoom;
            }

            UpdatePreviewPaneButtonState();
            UpdateImageCounter();
            UpdateUIElements();
        }

        private void EnableTopButtons()
        {
            btnDelete.IsEnabled = true;
            btnSave.IsEnabled = true;
        }

        private void DisableTopButtons()
        {
            btnDelete.IsEnabled = false;
            btnSave.IsEnabled = false;
        }

        /// <summary>
        /// If the modified banner is showing, the user must choose to continue before a capture
        /// starts; otherwise the zoom pane is closed and a capture starts immediately.
        /// </summary>
        private void btnCaptureNow_Click(object sender, RoutedEventArgs e)
        {
            if (ucModifiedMessage.Visibility != Visibility.Collapsed)
            {
                MessageDialog msgDialog = new MessageDialog();

                msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NewCaptureNotSaved, null);
                msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                msgDialog.ShowDialog();

                if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.eContinue)
                {
                    CloseZoomPane();
                    
                    ucModifiedMessage.Visibility = Visibility.Hidden;
                    
                    CaptureNewImage();
                }
            }
            else
            {
                CloseZoomPane();
                
                CaptureNewImage();
            }
        }

        /// <summary>
        /// Clears the zoom image and resets it to 320 by 240 before hiding the pane.
        /// </summary>
        private void CloseZoomPane()
        {
            imgZoomed.Source = null;
            imgZoomed.Width = 320;
            imgZoomed.Height = 240;

            bdBorderZoom.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Loads the configuration stored with the current entry onto the scanner as a test run.
        /// The editor and scannerDOM are switched to that entry's parameters first, and a new image
        /// is captured once the run finishes.
        /// </summary>
        private void btnUseThisConfiguration_Click(object sender, RoutedEventArgs e)
        {
            isTesting = true;

            string settingsFile = ApplicationManager.GetManager().SaveScannerConfigurationImageSettings(imageSettings[imageSettingsIndex].Configuration);

            UpdateUIElements();

            if (settingsFile != null && settingsFile.Trim() != string.Empty)
            {
                LoadConfiguration(settingsFile, imageSettings[imageSettingsIndex].Configuration, false);
            }
        }

        private void btnAddToCollection_Click(object sender, RoutedEventArgs e)
        {
            if (AddImageToLog != null)
            {
                AddImageToLog(imageSettings[imageSettingsIndex].TimeStamp, imageSettings[imageSettingsIndex].Image, "", imageSettings[imageSettingsIndex].RawImage, imageSettings[imageSettingsIndex].ImageType);
            }
        }

        /// <summary>
        /// "Add to collection" depends only on the entry having a bitmap, while "use this
        /// configuration" also needs the scanner online. Out-of-range indexes leave both buttons
        /// unchanged.
        /// </summary>
        private void SetImageActionButtonState()
        {
            if (imageSettings.Count > 0 && imageSettingsIndex >= 0 && imageSettingsIndex < imageSettings.Count)
            {
                if (imageSettings[imageSettingsIndex].Image != null)
                {
                    btnUseThisConfiguration.IsEnabled = true;
                    btnUseThisConfiguration.IsEnabled = isScannerOnline;
                    btnAddToCollection.IsEnabled = true;
                }
                else
                {
                    btnAddToCollection.IsEnabled = false;
                    btnUseThisConfiguration.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Steps to the next entry once IsScrollable allows it. Change handling is detached while
        /// the image, counter and editor are updated so the restored values are not treated as user
        /// edits. At the last entry, nothing changes.
        /// </summary>
        private void btnMoveForward_Click(object sender, RoutedEventArgs e)
        {
            if (IsScrollable())
            {
                StopDataChangeEventHandler();

                if (imageSettings.Count > 1 && imageSettingsIndex < imageSettings.Count - 1)
                {
                    ucDataViewImageItem.UpdateImage(imageSettings[imageSettingsIndex + 1].Image, 
                        imageSettings[imageSettingsIndex + 1].RawImage, 
                        imageSettings[imageSettingsIndex + 1].ImageType);
                    ucDataViewImageItem.ToolTip = PrireNexRes.DoubleClickToZoom;

                    imageSettingsIndex++;
                    
                    UpdateImageCounter();
                    UpdateUIElements();
                    UpdatePreviewPaneButtonState();
                }

                StartDataChangeEventHandler();
            }
        }

        /// <summary>
        /// Steps to the previous entry with the same guard and detached change handling; at index
        /// 0, nothing changes.
        /// </summary>
        private void btnMoveBack_Click(object sender, RoutedEventArgs e)
        {
            if (IsScrollable())
            {
                StopDataChangeEventHandler();

                if (imageSettings.Count > 1 && imageSettingsIndex > 0)
                {
                    ucDataViewImageItem.UpdateImage(imageSettings[imageSettingsIndex - 1].Image, 
                        imageSettings[imageSettingsIndex - 1].RawImage, 
                        imageSettings[imageSettingsIndex - 1].ImageType);
                    ucDataViewImageItem.ToolTip = PrireNexRes.DoubleClickToZoom;

                    imageSettingsIndex--;

                    UpdateImageCounter();
                    UpdateUIElements();
                    UpdatePreviewPaneButtonState();
                }

                StartDataChangeEventHandler();
            }
        }

        #endregion button events

        #endregion methods
    }
}
