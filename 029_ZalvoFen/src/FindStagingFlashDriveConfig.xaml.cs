/*
 * Lets the user pick a scanner configuration from a staging flash drive path. The constructor asks
 * the shared ApplicationManager for a map from each device to its files, shows one header per
 * device in the list view and fills the tree with the selected device's files. Picking a tree item
 * enables the open button, and opening or double-clicking passes the chosen scanner's Activity
 * value to OpenStagingFlashDrive. Back and Cancel both raise CloseDialog, and Back then raises
 * BackStagingFlashDrive. SetScanner chooses the title, which is raised on Loaded, so SetScanner
 * must run before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DorriLia;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for FindStagingFlashDriveConfig.xaml
    /// </summary>
    public partial class FindStagingFlashDriveConfig : System.Windows.Controls.UserControl
    {
        #region EVENTS

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public event OpenStagingFlashDriveDelegate OpenStagingFlashDrive;
        public event BackStagingFlashDriveDelegate BackStagingFlashDrive;
        public event CloseDialogDelegate CloseDialog;


        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        public delegate void OpenStagingFlashDriveDelegate(string SelectedScannerPath);

        public delegate void BackStagingFlashDriveDelegate();

        public delegate void CloseDialogDelegate();

        #endregion

        #region FIELDS

        private GlobalEnumerations.FindScannerMode _ScannerMode;
        public GlobalEnumerations.FindScannerMode ScannerMode
        {
            get { return _ScannerMode; }
            set { this._ScannerMode = value; }
        }

        private Scanner _ScannerObject;
        public Scanner ScannerObject
        {
            get { return _ScannerObject; }
        }

        private bool _IsLoading = false;
        public bool IsLoading
        {
            get { return _IsLoading; }
        }

        /// <summary>
        /// Keyed by each device's header scanner; the value holds the scanners listed in the tree
        /// when that header is selected. Filled once in the constructor.
        /// </summary>
        Dictionary<RSMScanner, List<RSMScanner>> ListOFBiopticFiles = new Dictionary<RSMScanner, List<RSMScanner>>();

        string SelectedFile = "";

        #endregion

        #region CONSTRUCTOR

        public FindStagingFlashDriveConfig(string filepath)
        {
            InitializeComponent();
            SelectedFile = filepath;
           // The manager builds the map from the given path; a map with no entries leaves the list
           // view empty, the tree unfilled and no header selected.
           ListOFBiopticFiles = ApplicationManager.GetManager().GetSFDScannerTreeFromPath(filepath);
            List<RSMScanner> ListKeys = new List<RSMScanner>();
            foreach (KeyValuePair<RSMScanner, List<RSMScanner>> entry in ListOFBiopticFiles)
            {
                ListKeys.Add(entry.Key);
                // Each header's DataContext is its key scanner, which setlvDevice later matches by
                // model and serial number.
                StagingFlashDriveHeader _StagingFlashDriveHeader = new StagingFlashDriveHeader();
                _StagingFlashDriveHeader.DataContext = entry.Key;
                lvDeviceList.Items.Add(_StagingFlashDriveHeader);
            }

            GenerateEventHandlers();

            // An empty handler is attached so the event always has a subscriber when Loaded raises
            // it without a null check.
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue)
            {
            });

            // The open button's enabled state from the markup decides whether the hint tooltip
            // shows at start.
            togglebtnOpenStagingFileToolTip();
            if (lvDeviceList.Items.Count > 0)
            {
                // The first device is selected and its files loaded into the tree, so the dialog
                // opens with a list ready to pick from.
                lvDeviceList.SelectedItem = lvDeviceList.Items[0];
                StagingFlashDriveHeader item = (StagingFlashDriveHeader)lvDeviceList.Items[0];
                setlvDevice(item);
            }
        }

        #endregion

        #region EVENT_HANDLERS

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(FindScannerSelectConnection_Loaded);
        }

        private void FindScannerSelectConnection_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitle);
        }

        #endregion

        #region PRIVATE_PROPERTIES

        private string DialogTitle = string.Empty;
        private string _FileName = string.Empty;

        /// <summary>
        /// With false, only the import title is set. With true, the configuration area is hidden,
        /// opening is disabled with its hint tooltip, and the no-files message becomes the title.
        /// Either way, the title reaches the host only when Loaded fires.
        /// </summary>
        public void SetScanner(bool ErrorMessage)
        {
            if (!ErrorMessage)
            {
                DialogTitle = ZalvoFen.Properties.ZalvoFenRes.ImportStagingFiles383;
            }
            else
            {
                gdConfigDisplay.Visibility = System.Windows.Visibility.Hidden;
                btnOpenStagingFile.IsEnabled = false;
                togglebtnOpenStagingFileToolTip();
                DialogTitle = ZalvoFen.Properties.ZalvoFenRes.NoStagingFilesInTheF_Message516;
            }
        }

        /// <summary>
        /// The hint tooltip shows only while the open button is disabled, telling the user to pick
        /// a file first.
        /// </summary>
        private void togglebtnOpenStagingFileToolTip()
        {
            if (btnOpenStagingFile.IsEnabled)
                btnOpenStagingFile.ToolTip = null;
            else
                btnOpenStagingFile.ToolTip = ZalvoFen.Properties.ZalvoFenRes.SelectAFileFromAbove_Message771;
        }

        /// <summary>
        /// Wraps the action and scanner list in NGFindScannerRoutedEventArgs and raises the routed
        /// event from this control for an ancestor to handle.
        /// </summary>
        private void RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction ScannerAction, List<RSMScanner> ScannerList)
        {
            NGFindScannerRoutedEventArgs args = new NGFindScannerRoutedEventArgs();
            args.FindScannerAction = ScannerAction;
            args.RoutedEvent = NGFindScannerRoutedEvents.NGFindScannerRoutedEvent;
            args.RSMScanners = ScannerList;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Opens the scanner behind the selected tree item by passing its Activity value to
        /// OpenStagingFlashDrive. Errors, including a null subscriber or a failed cast, reset the
        /// cursor, are written to the console and are shown to the user.
        /// </summary>
        private void btnOpenStagingFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if(tvDeviceList.SelectedItem != null)
                {
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    StagingFlashDriveCascadedModel SFDItem = new StagingFlashDriveCascadedModel();
                    SFDItem = (StagingFlashDriveCascadedModel)tvDeviceList.SelectedItem;
                    RSMScanner SelectedScanner = new RSMScanner("","",System.Net.IPAddress.None);
                    SelectedScanner = (RSMScanner)SFDItem.SFDExpandedItem.DataContext;
                    // On success the wait cursor is left set; within this method only the catch
                    // below resets it.
                    OpenStagingFlashDrive(SelectedScanner.Activity);
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                Console.WriteLine(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The dialog is closed before the back request, so the host sees the close first.
        /// </summary>
        private void btnBackStagingFile_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
            BackStagingFlashDrive();
        }

        private void btnCancelStagingFile_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
        }

        private void lvDeviceList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Starts at the clicked element and walks up the visual tree to the ListViewItem that
            // holds it; clicks outside any item reach null and are ignored.
            DependencyObject dependencyObject = e.OriginalSource as DependencyObject;
            while (dependencyObject != null && !(dependencyObject is ListViewItem))
            {
                dependencyObject = System.Windows.Media.VisualTreeHelper.GetParent(dependencyObject);
            }

            if (dependencyObject == null)
                return;

            // Get the data context
            StagingFlashDriveHeader _StagingFlashDriveHeader = (StagingFlashDriveHeader)lvDeviceList.ItemContainerGenerator.ItemFromContainer(dependencyObject);
            // The container maps back to the header object added in the constructor, and selecting
            // it refreshes the tree and the highlight.
            setlvDevice(_StagingFlashDriveHeader);
        }

        /// <summary>
        /// Finds the first map key whose model and serial number equal those of the header's
        /// scanner and shows that key's files in the tree; with no match the tree keeps its items.
        /// The highlight moves to this header in every case.
        /// </summary>
        private void setlvDevice(StagingFlashDriveHeader SelectedSFDItem)
        {
            RSMScanner scanner = SelectedSFDItem.DataContext as RSMScanner;

            if (scanner != null)
            {
                foreach (KeyValuePair<RSMScanner, List<RSMScanner>> entry in ListOFBiopticFiles)
                {
                    if (entry.Key.Model == scanner.Model && entry.Key.SerialNumber == scanner.SerialNumber)
                    {
                        tbkStagingConfigPickFile.Visibility = Visibility.Visible;
                        tvDeviceList.ItemsSource = StagingFlashDriveCascadedModel.CreateCascadedModel(entry.Value);
                        break;
                    }
                }
            }

            // All headers are reset first, so only this one stays checked with its arrow visible.
            UncheckAllListViewControls();
            SelectedSFDItem.btnHeader.IsChecked = true;
            SelectedSFDItem.StagingArrow.Visibility = Visibility.Visible;
        }

        private void UncheckAllListViewControls()
        {
            foreach (StagingFlashDriveHeader SFDItem in lvDeviceList.Items)
            {
                SFDItem.btnHeader.IsChecked = false;
                SFDItem.StagingArrow.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Walks up from the clicked element. The first TreeViewItem found enables the open button,
        /// and reaching the TreeView itself stops the walk without a change. If the walk passes the
        /// root, GetParent throws on null and the exception is caught, leaving the button as it
        /// was.
        /// </summary>
        private void tvDeviceList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dependencyObject = e.OriginalSource as DependencyObject;
            try
            {
                while (!(dependencyObject is TreeView))
                {
                    dependencyObject = System.Windows.Media.VisualTreeHelper.GetParent(dependencyObject);
                    if (dependencyObject is TreeViewItem)
                    {
                        btnOpenStagingFile.IsEnabled = true;
                        togglebtnOpenStagingFileToolTip();
                        break;
                    }
                }
            }
            catch (Exception e2)
            {

            }

        }

        /// <summary>
        /// Does the same as the open button, for a double-click on the tree.
        /// </summary>
        private void tvDeviceList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (tvDeviceList.SelectedItem != null)
                {
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    StagingFlashDriveCascadedModel SFDItem = new StagingFlashDriveCascadedModel();
                    SFDItem = (StagingFlashDriveCascadedModel)tvDeviceList.SelectedItem;
                    RSMScanner SelectedScanner = new RSMScanner("", "", System.Net.IPAddress.None);
                    SelectedScanner = (RSMScanner)SFDItem.SFDExpandedItem.DataContext;
                    OpenStagingFlashDrive(SelectedScanner.Activity);
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                Console.WriteLine(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        private void lvDeviceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Selects and focuses the first tree item and enables opening. If its container is not yet
        /// generated, ContainerFromItem gives null and nothing changes.
        /// </summary>
        private void tvDeviceList_Loaded(object sender, RoutedEventArgs e)
        {
            if (tvDeviceList.Items.Count > 0)
            {
                TreeViewItem item = (tvDeviceList.ItemContainerGenerator.ContainerFromItem(tvDeviceList.Items[0]) as TreeViewItem);
                if (item != null)
                {
                    item.Focus();
                    item.IsSelected = true;
                    btnOpenStagingFile.IsEnabled = true;
                    togglebtnOpenStagingFileToolTip();
                }
            }
        }
        #endregion
    }
}
