/*
 * Holds buttons that open how-to video pages through the operating system's default handler. Each
 * click passes a fixed address to a shared helper, and that helper reports launch failures in a
 * message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using System.Diagnostics;
using DorriLia;
namespace DorleRia
{
    public partial class HowToVideos : UserControl
    {
        public HowToVideos()
        {
            InitializeComponent();
        }

        private void OneMinuteTour_Click(object sender, RoutedEventArgs e)
        {

            showWebPage("https://www.vendor.example/content/dam/support-dam/en/documentation/unrestricted/video/0001/123Scan-1-Minute-Tour.mp4/jcr:content/renditions/cq5dam.preview.mp4");

        }



        /// <summary>
        /// Process.Start passes the URL to the shell, which opens it with the registered default
        /// program. A Win32Exception shows its message only when its ErrorCode matches the value
        /// checked here; other Win32 error codes show nothing.
        /// </summary>
        void showWebPage(string URL)
        {
            try
            {
                System.Diagnostics.Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                // Any non-Win32 failure, such as a malformed address, is shown to the user instead
                // of being thrown out of the click handler.
                MessageBox.Show(other.Message);
            }
        }


        private void SMSPackageCreation_Click(object sender, RoutedEventArgs e)
        {

            showWebPage("http://www.vendor.example/ScannerHowToVideos");

        }

    }
}
