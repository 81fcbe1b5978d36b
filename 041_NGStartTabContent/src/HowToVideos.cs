using System;
using System.Windows;
using System.Windows.Controls;
using NGCheckForUpdates;
using System.Diagnostics;

namespace NGStartTabContent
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

        /// <summary>
        /// The function is to show the specific web page when the video button is pressed.
        /// </summary>
        private void OneMinuteTour_Click(object sender, RoutedEventArgs e)
        {

            showWebPage("https://www.scanvendor.example/videos/1-Minute-Tour.mp4");
        }

        /// <summary>
        /// Opens the given URL and shows the error message if it cannot be opened.
        /// </summary>
        private void showWebPage(string URL)
        {
            // Opening the URL hands it to the shell's default handler, usually the browser.
            try
            {
                Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // A Win32Exception with this code is shown to the user; any other Win32Exception
                // is swallowed without a message.
                if (noBrowser.ErrorCode == -2147467259)
                {
                    MessageBox.Show(noBrowser.Message);
                }
            }
            catch (System.Exception other)
            {
                // Any other failure is shown as a message box instead of escaping the click
                // handler.
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// The function is to show the specific web page when the video button is pressed.
        /// </summary>
        private void ConfigFileCreation_Click(object sender, RoutedEventArgs e)
        {
            showWebPage("https://www.scanvendor.example/videos/Create-a-Configuration.mp4");
        }

        /// <summary>
        /// The function is to show the specific web page when the ADF button is pressed.
        /// </summary>
        private void ADF_Click(object sender, RoutedEventArgs e)
        {
            showWebPage("https://www.scanvendor.example/videos/Creating-a-Data-Formatting-Rule.mp4");
        }

        /// <summary>
        /// The function is to show the specific web page when the view all videos button is pressed.
        /// </summary>
        private void AllVideos_Click(object sender, RoutedEventArgs e)
        {
            // This link uses http while the video links use https.
            showWebPage("http://www.scanvendor.example/ScannerHowToVideos");
        }
    }
}
