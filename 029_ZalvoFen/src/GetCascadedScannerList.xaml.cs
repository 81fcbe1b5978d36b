using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// XAML Control that supports the display of the Cascaded Scanner(s)
    /// or shows the list of the Scanner(s) not paired with Handheld.
    /// </summary>
    public partial class GetCascadedScannerList : UserControl
    {
        #region Data Members
        /// <summary>
        /// Selected Scanner from the List
        /// </summary>
        private RSMScanner SelectedScanner = new RSMScanner("", "", IPAddress.None);
        /// <summary>
        /// The Dialog Title
        /// </summary>
        private string DialogTitle = Properties.ZalvoFenRes.DeviceSelection299;
        #endregion
        #region Delegates
        /// <summary>
        /// Invoke a method of the main window to close and dispose the
        /// dialog to continue.
        /// </summary>
        public delegate void CloseDialogDelegate();
        /// <summary>
        /// Invoked a method of the main window to update the Firmware for the
        /// Scanner selected from the List.
        /// </summary>
        /// <param name="Scanner">The Scanner to be updated.</param>
        public delegate void UpdateFirmwareforSelectedScannerDelegate(RSMScanner Scanner);
        /// <summary>
        /// Invoked a method of the main window to open the configuration Dialog
        /// for the scanner selected from the List.
        /// </summary>
        /// <param name="Scanner">The Scanner to be configured.</param>
        public delegate void OpenConfigforSelectedScannerDelegate(RSMScanner Scanner);
        /// <summary>
        /// Invokes an Event to Specify the Dialog Title
        /// </summary>
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        #endregion
        #region Events
        /// <summary>
        /// Invoke a method of the main window to update the Firmware for the
        /// Scanner selected from the List.
        /// </summary>
        public event UpdateFirmwareforSelectedScannerDelegate UpdateFWforSelectedScanner;
        /// <summary>
        /// Invoke a method of the main window to open the configuration dialog
        /// for the Scanner selected from the list.
        /// </summary>
        public event OpenConfigforSelectedScannerDelegate OpenConfigforSelectedScanner;
        /// <summary>
        /// Invoke a method of the main window to close and dispose the dialog
        /// to continue. 
        /// </summary>
        public event CloseDialogDelegate CloseDialog;
        /// <summary>
        /// Invokes an Event to Specify the Dialog Title
        /// </summary>
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the dialog.
        /// </summary>
        /// <param name="Data">A list of the Scanners of Cascaded mode or
        /// a list of the scanners that not paired with Handheld.</param>
        /// <param name="IsFWupdagrade">FW Update or Open Config is used</param>
        public GetCascadedScannerList(List<RSMScanner> Data, bool IsFWupdagrade)
        {
            // InitializeComponent must run before InitList, because InitList adds items to
            // spCascadedList, which exists only after the XAML is loaded.
            InitializeComponent();
            
            /// Populate the list with the scanners according to the dialog mode
            /// Cascaded list or disconnected list.
            InitList(Data, IsFWupdagrade);
        }

        /// <summary>
        /// Specify the Dialog Text according to the caller (Cascaded or PairedScanners)
        /// </summary>
        /// <param name="message">The  Dialog Text to be set</param>
        /// <param name="btnCaption">The button Caption according to the caller</param>
        public void SetDialogMessage(string message, string btnCaption)
        {
            // The button caption also selects the action: the click and double-click handlers
            // compare it with UpdateFirmware258, so any other caption opens configuration instead.
            tblDialogMessage.Text = message;
            btnUpdateFW.Content = btnCaption;
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// is called when the user clicks on the button "Update Firmware"
        /// or "Open Config".
        /// </summary>
        private void btnUpdateFW_Click(object sender, RoutedEventArgs e)
        {
            // Check which caller to act accordingly (open FW dialog or open Config.
            // for the selected Scanner
            if (btnUpdateFW.Content.ToString() == Properties.ZalvoFenRes.UpdateFirmware258)
            {
               // SelectedScanner starts as a placeholder scanner with empty strings and
               // IPAddress.None, not null, so this check passes even when nothing was picked; the
               // button is disabled until a selection is made.
               if (SelectedScanner != null)
                {
                    // The host is expected to subscribe to UpdateFWforSelectedScanner and
                    // CloseDialog; with no subscriber, invoking the event throws
                    // NullReferenceException.
                    UpdateFWforSelectedScanner(SelectedScanner);
                    CloseDialog();
                }
            }
            else
            {
                // SelectedScanner becomes null if the selected item's DataContext is not an
                // RSMScanner, and then the click does nothing.
                if (SelectedScanner != null)
                {
                    // OpenConfigforSelectedScanner must have a subscriber, or this call throws
                    // before CloseDialog runs.
                    OpenConfigforSelectedScanner(SelectedScanner);
                    CloseDialog();
                }
            }
        }
        /// <summary>
        /// Is called when user clicks on the button "Cancel".
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel invokes only CloseDialog and raises no routed event, unlike the message
            // dialogs, so the host has to subscribe to CloseDialog.
            CloseDialog();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// This method switches through the list given and populates the list according
        /// to the caller (Scanners mode: Cascaded or Scanners not paired with Handheld).
        /// </summary>
        /// <param name="Data">The Scanner list</param>
        private void InitList(List<RSMScanner> Data, bool isFWUpdgrade)
        {
            // Make sure the list is populated
            if (Data != null && Data.Count > 0)
            {
                // Fill List
                foreach (RSMScanner item in Data)
                {
                    // Check for the PlugIn object in PairedScanners otherwise
                    // use the LatestPlugIn object (Cascaded List)
                     if (item.PlugIn != null && item.PlugIn.IsAvailable)
                    {
                        // PlugIn takes precedence over LatestPlugIn; LatestPlugIn is checked only
                        // when PlugIn is null or unavailable.
                        if (isFWUpdgrade)
                        {
                            // For a firmware update, only scanners whose capability is
                            // CorporateDownload or StandAlone are listed; all other scanners are
                            // skipped.
                            if (item.PlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.CorporateDownload
                               || item.PlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.StandAlone)
                            {
                                CascadedScannerItem newScanner = new CascadedScannerItem();
                                newScanner.Margin = new Thickness(2, 2, 6, 2);                                        
                                newScanner.DataContext = item;
                                spCascadedList.Items.Add(newScanner);
                            }
                        }
                        else
                        {
                            // For configuration, scanners are also listed when their capability is
                            // NotSupported, so scanners that cannot take firmware can still be
                            // configured.
                            if ((item.PlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.CorporateDownload
                               || item.PlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.StandAlone) ||
                               (item.PlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.NotSupported) )
                            {
                                CascadedScannerItem newScanner = new CascadedScannerItem();
                                newScanner.Margin = new Thickness(2, 2, 6, 2);
                                newScanner.DataContext = item;
                                spCascadedList.Items.Add(newScanner);
                            }
                        }                        
                    }
                    else if (item.LatestPlugIn != null && item.LatestPlugIn.IsAvailable)
                    {
                        // The same capability filter is applied to LatestPlugIn as to PlugIn
                        // above.
                        if (isFWUpdgrade)
                        {                            
                           if (item.LatestPlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.CorporateDownload
                                || item.LatestPlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.StandAlone)
                            {
                                CascadedScannerItem newScanner = new CascadedScannerItem();
                                newScanner.Margin = new Thickness(2, 2, 6, 2);
                                newScanner.DataContext = item;
                                spCascadedList.Items.Add(newScanner);
                            }
                        }
                        else
                        {
                           if ((item.LatestPlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.CorporateDownload
                                || item.LatestPlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.StandAlone) ||
                               (item.LatestPlugIn.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.NotSupported) )
                           {
                               CascadedScannerItem newScanner = new CascadedScannerItem();
                               newScanner.Margin = new Thickness(2, 2, 6, 2);
                               newScanner.DataContext = item;
                               spCascadedList.Items.Add(newScanner);
                           }
                        }                        
                    }
                    else
                    {
                        // A scanner with neither plug-in available is listed in both modes with no
                        // capability check.
                        CascadedScannerItem newScanner = new CascadedScannerItem();
                        newScanner.Margin = new Thickness(2, 2, 6, 2);
                        newScanner.DataContext = item;
                        spCascadedList.Items.Add(newScanner);
                    }
                }
            }
        }
        #endregion   
        /// <summary>
        /// Is called when the selected scanner has changed
        /// </summary>
        private void spCascadedList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Check if an item is selected
            if (spCascadedList.SelectedItem != null)
            {
                // Enable Buttons
                btnUpdateFW.IsEnabled = true;

                // Get the selected Item
                CascadedScannerItem SelItem = (CascadedScannerItem)spCascadedList.SelectedItem;
                // The item's DataContext is the RSMScanner that InitList attached, and the action
                // buttons pass that object to the host.
                SelectedScanner = SelItem.DataContext as RSMScanner;
                SelItem = null;
            }
            else //nothing is selected
            {
                // Disable Buttons
                btnUpdateFW.IsEnabled = false;
            }
        }
        /// <summary>
        /// Handle Double Click on list element, open either the fw dialog
        /// or the config dialog accordingly
        /// </summary>
        private void spCascadedList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Check wich caller to act accordingly
            if (btnUpdateFW.Content.ToString() == Properties.ZalvoFenRes.UpdateFirmware258)
            {
                // Check if an item is selected
                if (spCascadedList.SelectedItem != null)
                {
                    // Get the selected Item
                     CascadedScannerItem SelItem = (CascadedScannerItem)spCascadedList.SelectedItem;
                     // The double-click reads the selection again instead of relying on
                     // SelectionChanged, so it acts on whatever item is selected when the click
                     // arrives.
                     SelectedScanner = SelItem.DataContext as RSMScanner;
                     SelItem = null;

                     // A double-click while nothing is selected is ignored, because the enclosing
                     // check requires a selected item.
                     UpdateFWforSelectedScanner(SelectedScanner);
                     CloseDialog();
                }
            }
            else
            {
                // Check if an item is selected
                 if (spCascadedList.SelectedItem != null)
                 {
                     // Get the selected Item
                     CascadedScannerItem SelItem = (CascadedScannerItem)spCascadedList.SelectedItem;
                     SelectedScanner = SelItem.DataContext as RSMScanner;
                     SelItem = null;

                     OpenConfigforSelectedScanner(SelectedScanner);
                     CloseDialog();
                 }
            }
        }

        /// <summary>
        /// Reports the dialog title to the host once the control is loaded; LoadDialogTitleValue
        /// must have a subscriber by then, or this throws.
        /// </summary>
        private void ucGetCascadedScannerList_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitle);
        }
    }
}
