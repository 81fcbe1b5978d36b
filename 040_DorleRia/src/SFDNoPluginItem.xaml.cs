using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using DorleRia.Properties;
using MeltaLor;
using DorriLia;

namespace DorleRia
{
      /// <summary>
    /// SFDNoPluginItem displays the picture of a scanner plugin. 
    /// 
    /// </summary>
    public partial class SFDNoPluginItem : UserControl
    {
        #region Private/Public Property *********************************
        private MeltaLor.ScannerPlugIn _CurrentPlugin= null;


        /// <summary>
        /// Access current Plugin in a PlugInItem
        /// </summary>
        public MeltaLor.ScannerPlugIn CurrentPlugin
        {
            get { return _CurrentPlugin; }
            set { _CurrentPlugin = value; }
        }
        #endregion

        private SFDPanel sms_panel_ui=null;
        private MeltaLor.ScannerPlugIn scanner_plugin = null;


        /// <summary>
        /// Creates the item for the given plugin
        /// </summary>
        /// <param name="plugin"></param>
        public SFDNoPluginItem(ScannerPlugIn plugin)
        {
            this.InitializeComponent();

            // This constructor throws if plugin is null or its Picture is not an absolute URI.
            _CurrentPlugin = plugin;
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new System.Uri(_CurrentPlugin.Picture);
            logo.EndInit();
            imgPicture.Source = logo;
        }
      

        public SFDNoPluginItem(ScannerPlugIn Plugin, SFDPanel sms_panel_ui_obj)
        {
            this.InitializeComponent();

            sms_panel_ui = sms_panel_ui_obj;
            scanner_plugin = Plugin;

            _CurrentPlugin = Plugin;
            // With no plugin, the image stays empty and the disabled text remains visible.
            if (_CurrentPlugin != null)
            {
                BuildPluginItem();
            }

        }

        /// <summary>
        /// Build the Plugin item UI with the information passed into this class.
        /// </summary>
        private void BuildPluginItem()
        {
            // Set image's source.
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new System.Uri(_CurrentPlugin.Picture);
            logo.EndInit();

            imgPicture.Source = logo;

            // The disabled text is hidden only when a plugin is present.
            tbkDisabledText.Visibility = Visibility.Collapsed;

        }


   }

}
