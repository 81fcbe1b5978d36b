/*
 * A WPF menu control for the discovered-scanner list that turns each menu click into one of two
 * kinds of notification for its host. Some items raise the shared NGActionRoutedEvent carrying a
 * GlobalActions value, which ancestors in the element tree can handle. Others invoke one of the
 * parameterless public events, which a host subscribes to directly. The host can enable or disable
 * the firmware and configuration items through the two Toggle methods. The How-to Videos item
 * opens a web page itself and reports failures in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.ComponentModel; // Win32Exception

using MeltaLor;
using NGVendor;

namespace NGDiscoveredScannerListContent
{
    /// <summary>
    /// Interaction logic for DiscoveredScannerListMenu.xaml
    /// </summary>
    public partial class DiscoveredScannerListMenu : UserControl
    {
        /// <summary>
        /// Looked up from VendorInfo on every read rather than stored, so a binding gets the flag's
        /// value at the time it evaluates.
        /// </summary>
        public bool IsSMSEnabled
        {
            get
            {
                return VendorInfo.GetBoolean(VendorInfo.BooleanKey.ShowSMSCommon);
            }
        }

        public bool IsVisibleHowToVideos
        {
            get
            {
                return VendorInfo.GetBoolean(VendorInfo.BooleanKey.HowToVideos);
            }
        }

        public DiscoveredScannerListMenu()
        {
            InitializeComponent();
            // Pointing DataContext at the control itself lets bindings inside its XAML resolve
            // IsSMSEnabled and IsVisibleHowToVideos. It also stops a parent's DataContext from
            // being inherited here.
            this.DataContext = this;
        }

        /// <summary>
        /// Every handler invokes these events with ?.Invoke, so clicking an item that has no
        /// subscriber does nothing and throws nothing.
        /// </summary>
        public event UpdateFirmwareDelegate UpdateFirmware;
        public event LoadConfigurationDelegate LoadConfiguration;
        public event PrintActivityReportDelegate PrintActivityReport;
        public event PrintInventoryReportDelegate PrintInventoryReport;
        public event PrintInventoryReportOnlineDelegate PrintInventoryReportOnline;
        public event PrintInventoryReportOfflineDelegate PrintInventoryReportOffline;
        public event RefreshDelegate Refresh;
        public event FlashAllDelegate FlashAll;
        public event StopFlashDelegate StopFlash;

        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenConfigurationFile);
        }

        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.WindowLocalUSBScannersEnable);
        }

        private void mnQuitApplication_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.WindowExitApplicationEnable);
        }

        private void mniUploadConfiguration_Click(object sender, RoutedEventArgs e)
        {
            this.LoadConfiguration?.Invoke();
        }
        private void mniUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            this.UpdateFirmware?.Invoke();
        }
        private void mniActivityReport_Click(object sender, RoutedEventArgs e)
        {
            this.PrintActivityReport?.Invoke();
        }
 
        private void mniRefresh_Click(object sender, RoutedEventArgs e)
        {
            this.Refresh?.Invoke();
        }
        private void mniStartFlash_Click(object sender, RoutedEventArgs e)
        {
            this.FlashAll?.Invoke();
        }
        private void mniStopFlash_Click(object sender, RoutedEventArgs e)
        {
            this.StopFlash?.Invoke();
        }

        /// <summary>
        /// Only the item's IsEnabled changes and its Click handler stays attached, but a disabled
        /// item raises no Click, so its event is not fired.
        /// </summary>
        public void ToggleFirmwareMenu(bool isEnabled)
        {
            this.mniUpdateFirmware.IsEnabled = isEnabled;
        }
        public void ToggleConfigurationMenu(bool isEnabled)
        {
            this.mniUploadConfiguration.IsEnabled = isEnabled;            
        }

        /// <summary>
        /// The RoutedEvent identifier must be set on the args before RaiseEvent, because WPF
        /// rejects args with no event. The event starts at this control, and any element handling
        /// NGActionRoutedEvent reads the requested action from ConfigMenuAction.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs output = new NGGlobalActionsRoutedEventArgs();
            output.ConfigMenuAction = GlobalAction;
            output.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(output);
        }
        /// <summary>
        /// These delegates are nested in the control, so subscribers name them as
        /// DiscoveredScannerListMenu.UpdateFirmwareDelegate and so on.
        /// </summary>
        public delegate void UpdateFirmwareDelegate();
        public delegate void LoadConfigurationDelegate();
        public delegate void PrintActivityReportDelegate();
        public delegate void PrintInventoryReportDelegate();
        public delegate void PrintInventoryReportOnlineDelegate();
        public delegate void PrintInventoryReportOfflineDelegate();
        public delegate void RefreshDelegate();
        public delegate void FlashAllDelegate();
        public delegate void StopFlashDelegate();

        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ShowNewSMSPackage);
        }

        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ShowOpenSMSPackageDirectory);
        }

        private void mniHowToVideos_Click(object sender, RoutedEventArgs e)
        {
            showWebPage("http://videos.example/ScannerHowToVideos");
        }

        /// <summary>
        /// Process.Start hands the URL to the shell, which opens it with the registered handler. A
        /// Win32Exception is shown to the user only when its ErrorCode equals the single tested
        /// value, and any other Win32 error is swallowed without a message. Every other exception
        /// type is always shown.
        /// </summary>
        private void showWebPage(string URL)
        {
            try
            {
                Process.Start(URL);
            }
            catch (Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                {
                    MessageBox.Show(noBrowser.Message);
                }
            }
            catch (Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        private void mniInventoryReportOnline_Click(object sender, RoutedEventArgs e)
        {
            this.PrintInventoryReportOnline?.Invoke();
        }

        private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ReimportStatisticsFile);
        }

        private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ShowNewtStatisticsChooser);
        }

        private void mniInventoryReportAll_Click(object sender, RoutedEventArgs e)
        {
            this.PrintInventoryReport?.Invoke();            
        }

        private void mniInventoryReportOffline_Click(object sender, RoutedEventArgs e)
        {
            this.PrintInventoryReportOffline?.Invoke();
        }
    }
}
