/*
 * A bar of scanner-search buttons that turns each click into a parameterless public event and
 * keeps button visibility and enabled flags in one ButtonState object. That object is the
 * DataContext of the layout root, so the public Show, Hide and Switch methods change buttons by
 * setting its properties rather than the controls. Several click handlers collapse their own
 * button, and sometimes the activity report button, before raising their event.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for FindScannerButtons.xaml
    /// </summary>
    public partial class FindScannerButtons : UserControl
    {
        #region Public delegates
        public delegate void CancelDelegate();

        public delegate void ShowDSLDelegate();

        public delegate void RetryUSBDelegate();

        public delegate void RetryRS232Delegate();

        public delegate void LoadMoreDelegate();

        public delegate void OpenRS232ScannerDelegate();

        public delegate void RS232ActivityReportDelegate();

        public delegate void LoadAnotherDelegate();

        public delegate void UpdateAnotherDelegate();

        public delegate void PrintActivityReportDelegate();
        #endregion

        #region Public events
        public event CancelDelegate Cancel;

        public event ShowDSLDelegate ShowDSL;

        public event RetryUSBDelegate RetryUSB;

        public event RetryRS232Delegate RetryRS232;

        public event LoadMoreDelegate LoadMore;

        public event OpenRS232ScannerDelegate OpenRS232Scanner;

        public event RS232ActivityReportDelegate RS232ActivityReport;

        public event LoadAnotherDelegate LoadAnother;

        public event UpdateAnotherDelegate UpdateAnother;

        public event PrintActivityReportDelegate PrintActivityReport;
        #endregion

        #region Private fields
        /// <summary>
        /// Shared state read by the bindings under gdLayoutRoot; it is assigned once here and never
        /// replaced.
        /// </summary>
        private ButtonState _ButtonState = new ButtonState();
        #endregion

        #region Constructors
        public FindScannerButtons()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, which creates gdLayoutRoot.
            CreateBinder();
        }
        #endregion

        #region Private methods
        private void CreateBinder()
        {
            gdLayoutRoot.DataContext = _ButtonState;
        }
        #endregion

        #region Event handlers

        
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {

            // Each event is invoked without a null check, so the owner must subscribe to every
            // event whose button can be clicked; a click with no subscriber throws a
            // NullReferenceException.
            Cancel();
        }

        
        private void btnDiscoveredScannerList_Click(object sender, RoutedEventArgs e)
        {


            ShowDSL();
        }

        private void btnRetryUSB_Click(object sender, RoutedEventArgs e)
        {

            // The retry button is collapsed before the owner is told, and only ShowRetryUSBButton
            // makes it visible again.
            _ButtonState.Retry = Visibility.Collapsed;
            RetryUSB();
        }

        private void btnRetryRS232_Click(object sender, RoutedEventArgs e)
        {

            _ButtonState.RetryRS232 = Visibility.Collapsed;
            RetryRS232();
        }

        private void btnLoadMore_Click(object sender, RoutedEventArgs e)
        {

            _ButtonState.LoadMore = Visibility.Collapsed;
            // Load more also collapses the activity report button; ShowLoadMoreButton later
            // restores Load more but keeps the report collapsed.
            _ButtonState.ActivityReportVisibility = Visibility.Collapsed;

            LoadMore();
        }

        private void btnRS232Continue_Click(object sender, RoutedEventArgs e)
        {
            OpenRS232Scanner();
        }

        private void btnRS232Activity_Click(object sender, RoutedEventArgs e)
        {
            RS232ActivityReport();
        }

        private void btnRS232LoadAnother_Click(object sender, RoutedEventArgs e)
        {
            LoadAnother();
        }

        private void btnUpdateAnother_Click(object sender, RoutedEventArgs e)
        {

            _ButtonState.FirmwareUpdateAnother = Visibility.Collapsed;
            _ButtonState.ActivityReportVisibility = Visibility.Collapsed;
            UpdateAnother();
        }

        #endregion

        #region Public methods
        public void DisableDSLButton()
        {
            // Unlike the other methods, this sets the button directly, bypassing ButtonState. It
            // uses Hidden, so the button keeps its layout space.
            btnDiscoveredScannerList.Visibility = Visibility.Hidden;
        }

        public void ShowRetryUSBButton()
        {
            _ButtonState.Retry = Visibility.Visible;

        }

        public void HideRetryUSBButton()
        {
            _ButtonState.Retry = Visibility.Collapsed;

        }
        /// <summary>
        /// Loading mode turns off Cancel and the scanner list button; SwitchUIToDefaultMode is the
        /// only way back, and ShowUpdateAnother calls it.
        /// </summary>
        public void SwitchUIToLoadingMode()
        {
            _ButtonState.IsCancelEnabled = false;
            _ButtonState.IsDSLEnabled = false;
        }
        public void SwitchUIToDefaultMode()
        {
            _ButtonState.IsCancelEnabled = true;
            _ButtonState.IsDSLEnabled = true;
        }
        public void ShowLoadMoreButton()
        {

            _ButtonState.LoadMore = Visibility.Visible;
            _ButtonState.ActivityReportVisibility = Visibility.Collapsed;
        }

        public void ShowRS232ContinueButton()
        {
            _ButtonState.RS232Continue = Visibility.Visible;
        }

        public void ShowRS232RetryButton()
        {

            // Leaves retry as the only RS232 action by collapsing activity, load another and
            // continue first.
            _ButtonState.RS232Activity = Visibility.Collapsed;
            _ButtonState.RS232LoadAnother = Visibility.Collapsed;
            _ButtonState.RS232Continue = Visibility.Collapsed;

            _ButtonState.RetryRS232 = Visibility.Visible;
        }

        public void HideRS232ContinueButton()
        {
            _ButtonState.RS232Continue = Visibility.Collapsed;
        }

        public void ShowRS232ActivityButton()
        {
        }

        public void HideRS232ActivityButton()
        {
            _ButtonState.RS232Activity = Visibility.Collapsed;
        }

        public void ShowRS232LoadAnotherButton()
        {
            _ButtonState.RS232LoadAnother = Visibility.Visible;
        }

        public void HideRS232LoadAnotherButton()
        {
            _ButtonState.RS232LoadAnother = Visibility.Collapsed;
        }

        /// <summary>
        /// Showing Update another also ends loading mode, so Cancel and the scanner list button are
        /// enabled again.
        /// </summary>
        public void ShowUpdateAnother()
        {
            _ButtonState.FirmwareUpdateAnother = Visibility.Visible;
            _ButtonState.ActivityReportVisibility = Visibility.Collapsed;

            SwitchUIToDefaultMode();
        }
        #endregion

        private void btnActivityReport_Click(object sender, RoutedEventArgs e)
        {
            PrintActivityReport();
        }
    }
}
