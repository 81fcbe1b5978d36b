/*
 * Mouse handlers on a scanner statistics control send state requests for the scanner stored in the
 * control's Tag to the application manager. One handler asks the scanner to beep. One asks it to
 * flash and swaps two visuals so FlassOff shows. One asks for the simple-on state and swaps the
 * visuals back. Every request passes 200 as its last argument.
 */
using DorriLia;
using ZalvoFen;
using MeltaLor;
using NGStatisticsView.Properties;
using NGVendor.Properties;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;

namespace NGStatisticsView
{
    /// <summary>
    /// Interaction logic for StatsViewScanner.xaml
    /// </summary>
    public partial class StatsViewScanner : System.Windows.Controls.UserControl
    {
        #region Methods

        public StatsViewScanner()
        {
            InitializeComponent();

        }

        void NGFindScanner_FlashBeep(object sender, MouseButtonEventArgs e)
        {
            // A request goes out only if Tag's type name ends with "ScannerEx" and the as-cast
            // succeeds; otherwise the click does nothing.
            if (this.Tag.GetType().ToString().EndsWith("ScannerEx"))
            {
                ScannerEx oScanner = this.Tag as ScannerEx;
                if (oScanner != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(oScanner.Scanner, GlobalEnumerations.RSMScannerStates.RSMScannerStateBeepRSM, 200);
                }
            }
        }
        void NGFindScanner_Flash(object sender, MouseButtonEventArgs e)
        {
            // The visuals swap before the Tag check, so they change even when no request is sent.
            FlassOff.Visibility = Visibility.Visible;
            FlashOn.Visibility = Visibility.Collapsed;
            if (this.Tag.GetType().ToString().EndsWith("ScannerEx"))
            {
                ScannerEx oScanner = this.Tag as ScannerEx;
                if (oScanner != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(oScanner.Scanner, GlobalEnumerations.RSMScannerStates.RSMScannerStateFlash, 200);
                }
            }
        }
        void NGFindScanner_FlashOff(object sender, MouseButtonEventArgs e)
        {
            // With a DSL tab open and this scanner busy, the handler leaves both visuals and the
            // scanner state as they are, so FlassOff stays visible.
            if (ApplicationManager.GetManager().IsDSLTabOpen)
            {

                ScannerEx oScanner = this.Tag as ScannerEx;
                if (oScanner != null && ApplicationManager.GetManager().IsScannerBusy(oScanner.ID))
                {
                    return;
                }

            }
            FlashOn.Visibility = Visibility.Visible;
            FlassOff.Visibility = Visibility.Collapsed;
            if (this.Tag.GetType().ToString().EndsWith("ScannerEx"))
            {
                ScannerEx oScanner = this.Tag as ScannerEx;
                if (oScanner != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(oScanner.Scanner, GlobalEnumerations.RSMScannerStates.RSMScannerStateSimpleOn, 200);
                }
            }
        }

        #endregion 
    }
}
