/*
 * Shows a scanner plugin's picture in an image element. The one-argument constructor loads the
 * picture unconditionally, so it needs a non-null plugin with a picture path. The two-argument
 * constructor stores the panel and plugin, and only for a non-null plugin loads the picture and
 * collapses the disabled text; for null that text stays as the XAML defines it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using MeltaLor;

namespace NGSMSView
{
    public partial class SMSNoPluginItem : UserControl
    {
        private SMSPanel sms_panel_ui;
        private ScannerPlugIn scanner_plugin;

        private ScannerPlugIn _CurrentPlugin;
        public ScannerPlugIn CurrentPlugin
        {
            get { return _CurrentPlugin; }
            set { _CurrentPlugin = value; }
        }

        public SMSNoPluginItem(ScannerPlugIn plugin)
        {
            this.InitializeComponent();
            this._CurrentPlugin = plugin;
            BitmapImage bitmapimage = new BitmapImage();
            // UriSource must be set between BeginInit and EndInit; EndInit starts the load.
            bitmapimage.BeginInit();
            // new Uri needs an absolute URI string; a relative or empty path throws
            // UriFormatException and a null one ArgumentNullException.
            bitmapimage.UriSource = new Uri(_CurrentPlugin.Picture);
            bitmapimage.EndInit();
            imgPicture.Source = bitmapimage;
        }

        public SMSNoPluginItem(ScannerPlugIn Plugin, SMSPanel sms_panel_ui_obj)
        {
            this.InitializeComponent();
            this.sms_panel_ui = sms_panel_ui_obj;
            this.scanner_plugin = Plugin;
            this._CurrentPlugin = Plugin;
            if (_CurrentPlugin != null)
            {
                this.BuildPluginItem();
            }
            return;
        }

        private void BuildPluginItem()
        {
            BitmapImage bitmapimage = new BitmapImage();
            bitmapimage.BeginInit();
            bitmapimage.UriSource = new Uri(_CurrentPlugin.Picture);
            bitmapimage.EndInit();
            imgPicture.Source = bitmapimage;
            // Collapsed, not Hidden, so the text gives up its layout space once a picture is
            // shown.
            tbkDisabledText.Visibility = Visibility.Collapsed;
            return;
        }
    }
}
