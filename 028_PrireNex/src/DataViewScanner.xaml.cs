/*
 * Shows one scanner entry whose Tag holds its ScannerEx, and lets mouse presses send flash and
 * beep requests to that scanner. Each handler checks that Tag's type name ends in "ScannerEx" and
 * then casts it. It then asks ApplicationManager to send an RSM state asynchronously. The Flash
 * and FlashOff handlers swap the FlashOn and FlassOff elements, so only one of the two is visible
 * at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorriLia;
using NGCompositeControls;
using MeltaLor;

namespace PrireNex
{
    /// <summary>
    /// Interaction logic for DataViewScanner.xaml
    /// </summary>
    public partial class DataViewScanner : UserControl
    {
        public DataViewScanner()
        {
            InitializeComponent();
        }

        private void NGFindScanner_FlashBeep(object sender, MouseButtonEventArgs e)
        {
            if (this.Tag.GetType().ToString().EndsWith("ScannerEx"))
            {
                ScannerEx scanner = this.Tag as ScannerEx;
                if (scanner != null)
                {
                    // Only the FlashBeep request is sent here; no icon changes.
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scanner.Scanner, GlobalEnumerations.RSMScannerStates.FlashBeep);
                }
            }
        }
        private void NGFindScanner_Flash(object sender, MouseButtonEventArgs e)
        {
            // The icons are swapped before the type check, so they change even when no request is
            // sent.
            FlassOff.Visibility = System.Windows.Visibility.Visible;
            FlashOn.Visibility = System.Windows.Visibility.Collapsed;

            if (this.Tag.GetType().ToString().EndsWith("ScannerEx"))
            {
                ScannerEx scanner = this.Tag as ScannerEx;
                if (scanner != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scanner.Scanner, GlobalEnumerations.RSMScannerStates.Flash);
                }
            }
        }

        private void NGFindScanner_FlashOff(object sender, MouseButtonEventArgs e)
        {
            // While the DSL tab is open, a busy scanner makes this handler return early, leaving
            // both the icons and the scanner's flash state unchanged.
            if (ApplicationManager.GetManager().IsDSLTabOpen)
            {
                //make sure tha the sender is not busy, when in the DSL ite settings page
                var sd = this.Tag as ScannerEx;
                if (sd != null)
                {
                    if (ApplicationManager.GetManager().IsScannerBusy(sd.ID))
                        return;
                }
            }
            // The icons are swapped only after the busy check has passed.
            FlashOn.Visibility = System.Windows.Visibility.Visible;
            FlassOff.Visibility = System.Windows.Visibility.Collapsed;

            if (this.Tag.GetType().ToString().EndsWith("ScannerEx"))
            {
                ScannerEx scanner = this.Tag as ScannerEx;
                if (scanner != null)
                {
                    ApplicationManager.GetManager().SetRSMScannerStateAsync(scanner.Scanner, GlobalEnumerations.RSMScannerStates.FlashOff);
                }
            }
        }
    }
}
