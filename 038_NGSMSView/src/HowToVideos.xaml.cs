/*
 * Opens help videos and a how-to page through Process.Start, letting the operating system choose
 * the program for each URL, and reports launch failures in a message box.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.ComponentModel;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for HowToVideos.xaml
    /// </summary>
    public partial class HowToVideos : UserControl
    {
        public HowToVideos()
        {
            InitializeComponent();
        }

        private void OneMinuteTour_Click(object sender, RoutedEventArgs e)
        {
            showWebPage(@"https://www.vendor.example/videos/one-minute-tour.mp4");
        }

        private void showWebPage(string URL)
        {
            try
            {
                // Process.Start with a URL relies on the shell to find the handler for it.
                System.Diagnostics.Process.Start(URL);
            }
            catch (Win32Exception win32Exception)
            {
                // Only a Win32Exception with this exact ErrorCode shows its message; any other
                // Win32Exception is caught and dropped without feedback, while other exception
                // types always show theirs.
                int code = win32Exception.ErrorCode;
                if (code == -2147467259)
                {
                    MessageBox.Show(win32Exception.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        private void SMSPackageCreation_Click(object sender, RoutedEventArgs e)
        {
            // This handler and the next one open the same page.
            showWebPage(@"http://www.vendor.example/ScannerHowToVideos");
        }

        private void DeployirentaNex_Click(object sender, RoutedEventArgs e)
        {
            showWebPage(@"http://www.vendor.example/ScannerHowToVideos");
        }


    }
}
