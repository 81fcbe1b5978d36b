/*
 * A header control that shows the scanner's connection state and a modified tag by switching named
 * borders between Visible and Collapsed. The borders' visibility is its only state, so the query
 * methods read back whatever the update methods last set. Connection updates show at most one of
 * the three offline banners, while the modified tag is set and cleared on its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrireNex
{
    /// <summary>
    /// Interaction logic for DataViewScannerHeader.xaml
    /// </summary>
    public partial class DataViewScannerHeader : UserControl
    {
        public DataViewScannerHeader()
        {
            // This must run before any other member, since it builds the bd elements from the XAML
            // that every method reads or writes.
            InitializeComponent();
        }
        /// <summary>
        /// True while the scanner is offline, that is while any of the disconnected, timed-out or
        /// lost-scanner banners shows; the host reads it as "offline".
        /// </summary>
        public bool GetScannerConnectedStatus()
        {
            return bdDisconnected.Visibility == System.Windows.Visibility.Visible
                || bdTimedOut.Visibility == System.Windows.Visibility.Visible
                || bdLostScanner.Visibility == System.Windows.Visibility.Visible;
        }
        public void UpdateScannerConnectionState(bool isConnected, bool IsTimedOut, bool IsHostSwitch)
        {
            if (isConnected)
            {
                // A connected update also clears the modified tag, so it stays hidden until
                // DisplayModifiedTag is called again.
                this.bdDisconnected.Visibility = System.Windows.Visibility.Collapsed;
                this.bdModified.Visibility = System.Windows.Visibility.Collapsed;
                this.bdTimedOut.Visibility = System.Windows.Visibility.Collapsed;
                this.bdLostScanner.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // When offline, IsHostSwitch picks the pair of banners. For example, (false, true,
                // false) shows only the lost-scanner banner and ignores IsTimedOut. Neither
                // offline branch touches the modified tag.
                if (IsHostSwitch)
                {
                    this.bdLostScanner.Visibility = System.Windows.Visibility.Collapsed;
                    if (IsTimedOut)
                    {
                        this.bdTimedOut.Visibility = System.Windows.Visibility.Visible;
                        this.bdDisconnected.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.bdDisconnected.Visibility = System.Windows.Visibility.Visible;
                        this.bdTimedOut.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    this.bdLostScanner.Visibility = System.Windows.Visibility.Visible;
                    this.bdTimedOut.Visibility = System.Windows.Visibility.Collapsed;
                    this.bdDisconnected.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public void DisplayModifiedTag()
        {
            this.bdModified.Visibility = System.Windows.Visibility.Visible;
        }

        public void HideModifiedTag()
        {
            this.bdModified.Visibility = System.Windows.Visibility.Collapsed;
        }

        public bool IsConfigurationModified()
        {
            // Hidden would count as not modified, but this control only ever sets Visible or
            // Collapsed.
            if (this.bdModified.Visibility == System.Windows.Visibility.Visible)
                return true;
            else
                return false;
        }
    }
}
