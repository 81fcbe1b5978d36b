/*
 * Shows a pairing barcode built from this computer's Bluetooth address and waits for a scanner to
 * connect through it. The host must call GenerateBarcode, which subscribes to the scanner
 * discovery events before drawing the barcode; unloading the control removes both subscriptions.
 * When discovery reports a scanner in the ConnectedViaRSM state, the handler moves to the UI
 * thread. There it classifies the first local scanner into a search result, scanner and plugin,
 * and raises BTScannerConnected through the shared NGMessage routed event. The host then reads
 * that result with GetAction, GetBTScanner and GetBTPlugin.
 */
using DorriLia;
using NGBluetoothHelper;
using EvraLin;
using NGScannerCommunication;
using MeltaLor;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Printing;



namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessagePairOverBluetooth.xaml
    /// </summary>
    public partial class MessagePairOverBluetooth : System.Windows.Controls.UserControl
    {
        NGBluetoothHelper.BluetoothHelper btHelper;
        string btAddress = "";
        BarcodeGenerator barcodeGenerator = new BarcodeGenerator();
        /// <summary>
        /// Fixed text placed between the control prefix and the Bluetooth address in the pairing
        /// barcode content.
        /// </summary>
        string pairingBCPrefix = "PH16A"; 

        /// <summary>
        /// Result of the last FindDirectBTScanners run, kept with scnr and plugin until the host
        /// reads them; all three stay at their defaults until a connected scanner is reported.
        /// </summary>
        GlobalEnumerations.BTScannerSearch type;
        RSMScanner scnr;
        ScannerPlugIn plugin;
       
        
        public MessagePairOverBluetooth()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Classifies only the first scanner from GetLocalScanners. No scanners gives
        /// NoConfiguration with no scanner. An available supported plugin gives PluginAvailable if
        /// the scanner's LatestPlugIn is also available, else NoPluginAvailable. A plugin that
        /// cannot take a firmware download gives NoPluginAvailable, and anything else gives
        /// NoConfiguration with the scanner kept.
        /// </summary>
        private void FindDirectBTScanners()
        {
            List<RSMScanner> scanners;
            ApplicationManager appManager = ApplicationManager.GetManager();
            appManager.RSMControl.GetLocalScanners(out scanners);

            if (scanners == null || scanners.Count == 0)
            {
                this.type = GlobalEnumerations.BTScannerSearch.NoConfiguration;

                this.scnr = null;
                this.plugin = null;

                return;
            }

            RSMScanner rsmScan = scanners[0];
            var plug = appManager.GetSupportedPlugin(rsmScan);

            if (plug != null && plug.IsAvailable)
            {
                ScannerEx scan = new ScannerEx(rsmScan.Id, rsmScan.Model, "", "", rsmScan.SerialNumber, "", rsmScan.Firmware, false);
                scan.Scanner = rsmScan;

                if (rsmScan.LatestPlugIn.IsAvailable)
                {
                    this.type = GlobalEnumerations.BTScannerSearch.PluginAvailable;

                    this.scnr = rsmScan;
                    this.plugin = plug;

                    return;
                }
                
                this.type = GlobalEnumerations.BTScannerSearch.NoPluginAvailable;

                this.scnr = rsmScan;
                this.plugin = null;
                
                return;                
            }

            // Reached only when plug is null or unavailable; an unavailable plugin that does
            // support firmware download falls through to NoConfiguration.
            if (plug != null && !plug.IsFirmwareDownloadSupported)
            {
                this.type = GlobalEnumerations.BTScannerSearch.NoPluginAvailable;

                this.scnr = rsmScan;
                this.plugin = null;

                return;                                    
            }

            this.type = GlobalEnumerations.BTScannerSearch.NoConfiguration;

            this.scnr = rsmScan;
            this.plugin = null;
        }
               
        private delegate void OnBTScannersFoundDelegate();
        /// <summary>
        /// Each step checks IsLoaded, so if the control was unloaded before the dispatched call
        /// ran, nothing is classified and no event is raised.
        /// </summary>
        private void BTScannerFound()
        {
            if (this.IsLoaded)
                this.FindDirectBTScanners();

            if (this.IsLoaded)
                this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.BTScannerConnected);
        }


        private void RSMControl_ScannersFound(object sender, RSMScannerDiscoveryArgs e)
        {
            foreach (RSMScanner newScanner in e.Scanners)
            {
                if (newScanner.BluetoothState == GlobalEnumerations.BluetoothConnectionState.ConnectedViaRSM)
                {
                    // Invoke runs BTScannerFound on this control's dispatcher thread at Send
                    // priority and blocks the discovery caller until it finishes.
                    this.Dispatcher.Invoke(DispatcherPriority.Send, new OnBTScannersFoundDelegate(this.BTScannerFound));
                    // One notification per discovery batch, even if several scanners in it are
                    // connected.
                    return;
                }
            }
        }

        private void RSMControl_ScannersLost(object sender, RSMScannerDiscoveryArgs e)
        {
         
        }

        private void GeneratePairingBarcode()
        {

            btHelper = new BluetoothHelper();
            btAddress = btHelper.GetBluetoothAddress();

            // Without a local Bluetooth address no barcode is drawn and the info panel is
            // collapsed.
            if (System.String.IsNullOrEmpty(btAddress))
                this.spUSBCommunicationInfo.Visibility = Visibility.Collapsed;
            else
            {
                BitmapSource barcode = null;

                barcodeGenerator.MilSize = 4;
                // The pairing flag is set only for this call and reset afterwards because the
                // generator is a field that keeps its settings; MilSize stays at 4.
                barcodeGenerator.IsBTPairingBarcode = true;
                // The content is the code-set control prefix, then pairingBCPrefix, then the
                // address exactly as the helper returned it.
                barcode = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + pairingBCPrefix + btAddress);
                barcodeGenerator.IsBTPairingBarcode = false;
                
                this.bcImage.Source = barcode;
            }

        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.BT_Pair_Back);
        }


        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs nGArgs = new NGMessageRoutedEventArgs();

            nGArgs.Action = action;
            nGArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(nGArgs);
        }

        private void MessagePairOverBluetooth_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // remove event subscribers
            ApplicationManager.GetManager().RSMControl.ScannersFound -= new RSMScannerDiscoveryEventHandler(RSMControl_ScannersFound);
            // Removing a new delegate instance works because delegates compare equal by target and
            // method, which pairs these lines with the additions in GenerateBarcode.
            ApplicationManager.GetManager().RSMControl.ScannersLost -= new RSMScannerDiscoveryEventHandler(RSMControl_ScannersLost);
        }

        public GlobalEnumerations.BTScannerSearch GetAction()
        {
            // Meaningful after BTScannerConnected is raised; before that it is the enum's default
            // value.
            return this.type;
        }

        public RSMScanner GetBTScanner()
        {
            // Null when no local scanner was found.
            return this.scnr;
        }

        public ScannerPlugIn GetBTPlugin()
        {
            // Non-null only for the PluginAvailable result.
            return this.plugin;
        }

        public void GenerateBarcode()
        {
            // Subscribing first means discovery events that arrive while the barcode is built are
            // already handled; calling this twice adds each handler twice.
            ApplicationManager.GetManager().RSMControl.ScannersFound += new RSMScannerDiscoveryEventHandler(RSMControl_ScannersFound);
            ApplicationManager.GetManager().RSMControl.ScannersLost += new RSMScannerDiscoveryEventHandler(RSMControl_ScannersLost);
            
            GeneratePairingBarcode();        
        }
        // Enable Troubleshoot button - VGA-1039
        private void BtnTroubleshoot_Click(object sender, RoutedEventArgs e)
        {
            // A modal troubleshooting dialog owned by the main window; ShowDialog blocks until it
            // closes and leaves the pairing state here unchanged.
            ConfigPopupDialog dlgWin1 = new ConfigPopupDialog();
            dlgWin1.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlgWin1.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.DirectBTPairingIssue, "");
            dlgWin1.ShowDialog();
        }
    }
}
