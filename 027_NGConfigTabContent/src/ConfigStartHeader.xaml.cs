/*
 * Header control for a plugin page that shows the plugin's name, version, image and a name colour
 * chosen by plugin type. Its two buttons raise no work locally; each click becomes a shared NG
 * action routed event carrying a GlobalActions value, for elements higher in the tree to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigStartHeader.xaml
    /// </summary>
    public partial class ConfigStartHeader : UserControl
    {
        public ConfigStartHeader()
        {
            this.InitializeComponent();
        }

        public void SetPluginName(string name)
        {
            tbkPluginHeaderName.Text = name;
        }

        public void SetPluginVersion(string version)
        {
            // Appends to the block's current text rather than replacing it, so a second call
            // repeats the version after the first.
            tbkPluginHeaderVersion.Text = tbkPluginHeaderVersion.Text + version;
        }

        public void SetPluginType(ScannerPlugInVersion pluginVersion)
        {
            // A null version leaves the name colour unchanged, as does any type not listed below.
            if (pluginVersion != null)
            {
                switch (pluginVersion.Type)
                {
                    case MeltaLor.GlobalEnumerations.NGPluginTypes.Production:
                        tbkPluginHeaderName.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF7FBF29"));
                        break;
                    // PerfectAppMagic and Beta use the same brush.
                    case MeltaLor.GlobalEnumerations.NGPluginTypes.PerfectAppMagic:
                        tbkPluginHeaderName.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                        break;
                    case MeltaLor.GlobalEnumerations.NGPluginTypes.Beta:
                        tbkPluginHeaderName.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                        break;
                }

            }
        }
        public void SetPluginImage(string picture)
        {
            BitmapImage bi3 = new BitmapImage();
            // UriSource must be set between BeginInit and EndInit; the image is set up when
            // EndInit runs.
            bi3.BeginInit();
            // Uri(string) accepts only an absolute URI here; a relative path throws
            // UriFormatException and null throws ArgumentNullException.
            bi3.UriSource = new Uri(picture);
            bi3.EndInit();
            
            imgScannerFamilyImage.Source = bi3;
        }
        /// <summary>
        /// Raises the NGActionRoutedEvent with the given action
        /// </summary>
        /// <param name="GlobalAction"> The GlobalAction which should be raised</param>
        /// <param name="Data"> The data passed via DataObject</param>
        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions GlobalAction, object Data)
        {
            MeltaLor.NGGlobalActionsRoutedEventArgs arg = new MeltaLor.NGGlobalActionsRoutedEventArgs();
            arg.ConfigMenuAction = GlobalAction;
            arg.DataObject = Data;
            arg.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;

            // Routes the event starting at this control, so ancestor elements with handlers for
            // NGActionRoutedEvent can act on it.
            this.RaiseEvent(arg);
        }

        private void btnShowInfo_Click(object sender, RoutedEventArgs e)
        {
            // No data object is needed; the action value alone identifies the request.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ReleaseNotes, null);
        }

        private void btnShowAppDevReport_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ViewAppDevReport, null);
        }
    }
}
