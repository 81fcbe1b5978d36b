using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DorriLia;
using NGScannerCommunication;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// MigrateLoadingProgressBar class for the configuration loading progress 
    /// </summary>
    public partial class MigrateLoadingProgressBar : UserControl
    {
        /// <summary>
        /// Raised with true on success, or when the primary half of a two-scanner load reaches 50%,
        /// and with false on error.
        /// </summary>
        public delegate void ConfigLoadingCompleted(bool value);
        public event ConfigLoadingCompleted configLoadingCompleted;

        /// <summary>
        /// The progress and completed handlers ignore all RSM events while this is null, so the
        /// parameterless constructor shows no progress.
        /// </summary>
        MeltaLor.ScannerEx scannerSelected;
        public MeltaLor.ScannerPlugIn scanner;
        #region Ctor
        public MigrateLoadingProgressBar() 
        {
            InitializeComponent();
            // These subscribe to the shared RSMControl, which outlives this control;
            // ReleaseProgressBarListeners must be called if loading never finishes, or the
            // handlers stay attached.
            StartListeners();
            DisablePluginRevisionClick();
        }
        public MigrateLoadingProgressBar(ScannerEx ScnEx)
        { 
            InitializeComponent();
            scannerSelected = ScnEx;
            StartListeners();
            DisablePluginRevisionClick();
        }
        #endregion

        #region Events
        private void StartListeners()
        {
            ApplicationManager.GetManager().RSMControl.ConfigureScannersProgressChanged += new ConfigureScannersProgressChangedEventHandler(ConfigureScannersProgressChanged);
            ApplicationManager.GetManager().RSMControl.ConfigureScannersCompleted += new RSMAsyncCompletedEventHandler(ConfigureScannersCompleted);
        }

        private void ReleaseListeners()
        {
            // Removing a new delegate works because delegate equality compares target and method,
            // so this detaches the handler added in StartListeners.
            ApplicationManager.GetManager().RSMControl.ConfigureScannersProgressChanged -= new ConfigureScannersProgressChangedEventHandler(ConfigureScannersProgressChanged);
            ApplicationManager.GetManager().RSMControl.ConfigureScannersCompleted -= new RSMAsyncCompletedEventHandler(ConfigureScannersCompleted);
        }

        public void ReleaseProgressBarListeners()
        {
            ReleaseListeners();
        }
        /// <summary>
        /// Handle progress changed from the rsm 
        /// </summary>
        /// <param name="sender">not used, inherited from AsyncOperation</param>
        /// <param name="e">a ConfigureScannersProgressChangedEventArgs containing an int containing progress in EventArgs.ProgressPercentage</param>
        void ConfigureScannersProgressChanged(object sender, ConfigureScannersProgressChangedEventArgs e)
        {
            if (scannerSelected != null)
            {
                // Any status other than ContactServer is treated as a failure; -1 is the error
                // signal for UpdateStatus.
                if (e.Status != RSMStatus.ContactServer)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.Error, 500);
                    // Dispatcher.Invoke is used because RSM events may arrive off the UI thread;
                    // Invoke blocks the caller until UpdateStatus runs.
                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), -1);
                }
                else
                {
                    // Progress is capped at 99 so that only the completed event can reach 100 and
                    // finish the load.
                    if (e.ProgressPercentage >= 100)
                    {
                        this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), 99);
                    }
                    else
                    {
                        this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), e.ProgressPercentage);
                    }
                }
            }
        }

        /// <summary>
        /// Handle loading finished event
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">completion event args carrying a possible error</param>
        void ConfigureScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            if (scannerSelected != null)
            {
                if (e.Error != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.Error);
                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), -1);
                }
                else
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scannerSelected.Scanner, GlobalEnumerations.RSMScannerStates.Operational);
                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateProgressDelegate(UpdateStatus), 100);
                }
            }
        }
        /// <summary>
        /// This is a delegate method that updates the status of label.
        /// </summary>
        /// <param name="progress">progress status value</param>
        private delegate void OnUpdateProgressDelegate(int progress);
        #endregion

        #region Public Methods
        /// <summary>
        /// Check Whether it is secondary scanner
        /// </summary>
        public bool IsSecondaryScannerExists{get;set;}

        /// <summary>
        /// Check secondary scanner config loading status is in progress
        /// </summary>
        public bool IsSecondaryScannerConfigInProgress { get; set; }

        /// <summary>
        /// Update the loading status as a percentage
        /// </summary>
        /// <param name="Progress">progress status value</param>
        void UpdateStatus(int progress)
        {
            // Exceptions are swallowed, including a missing configLoadingCompleted handler, so a
            // failure here leaves the bar unchanged.
            try
            {
                //Check whether there is secondary scanner exists.
                if (IsSecondaryScannerExists && progress > -1) //If there is a secondary scanner exists, update the progress percentage to half.
                {
                    // With a secondary scanner the primary load fills the range 0-50, for example
                    // 60% reported becomes 30%.
                    progress = progress / 2;
                }

                //Check whether secondary scanner progress is started.
                if (IsSecondaryScannerConfigInProgress && progress > -1) //If there is a secondary scanner progress, add the percentage.
                {
                    // The secondary load fills the range 50-100: 60% reported becomes 30 after
                    // halving, then 80.
                    progress = 50 + progress;
                }

                if (progress > -1)
                {
                    pbLoadConfigProgress.Visibility = Visibility.Visible;
                    txtProgressBarMsg.Visibility = Visibility.Visible;
                    //Update the percentage status
                    pbLoadConfigProgress.Value = progress;
                  
                    //Check whether the status is 100 then complete the process.
                    if (progress >= 100)
                    {
                        lblPercentProgress.Content = progress.ToString() + "%";
                        txtProgressBarMsg.Text = Properties.NGConfigTabContentRes.ConfigLoading_Message1;
                        // Listeners are released before notifying, so a second load needs
                        // StartListeners again, which only the constructors call.
                        ReleaseListeners();
                        configLoadingCompleted(true); //Send the notification to loading config first screen.
                    }
                    else if (progress < 100)
                    {
                        lblPercentProgress.Content = progress.ToString() + "%";
                        if (IsSecondaryScannerExists && progress >= 50 && !IsSecondaryScannerConfigInProgress)
                        {
                            // At 50% the primary half is done, so the wizard is told to go on.
                            // This fires on every progress update at 50 or above until
                            // IsSecondaryScannerConfigInProgress is set.
                            configLoadingCompleted(true);
                        }
                    }
                }
                else if (progress == -1)
                {
                    txtProgressBarMsg.Text = Properties.NGConfigTabContentRes.ConfigLoadingError_Message1;
                    ReleaseListeners();
                    configLoadingCompleted(false); //Send the notification to config loading first screen. 
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Refresh plugin list in Migrate Load configuration progress bar
        /// </summary>
        public void RefreshPlugInList()
        {
            ClearPlugInList();
            
            if (scanner != null)
            {
                ucMigrateShowPluginContent.IsMigrationFlow = true;
                ucMigrateShowPluginContent.IsSingleScannerConnected = true;
                // BuildPluginItem runs through the Dispatcher, so this method may be called from a
                // non-UI thread.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ucMigrateShowPluginContent.BuildPluginItem(scanner);
                }));
                
            }
            DisablePluginRevisionClick();
        }
        /// <summary>
        ///  Clear all plugin informations
        /// </summary>
        public void ClearPlugInList()
        {
            ucMigrateShowPluginContent.ClearPluginList();
        }

        private void DisablePluginRevisionClick()
        {
            foreach (MigratePluginItem item in ucMigrateShowPluginContent.ucSelectPluginContent.stkScannerPlugins.Children)
            {
                item.ucPluginInfo.IsEnabled = false;
            }
        }
        #endregion
    }
}
