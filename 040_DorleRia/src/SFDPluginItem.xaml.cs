using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using DorleRia.Properties;
using MeltaLor;
using ZalvoFen;
using DorriLia;
namespace DorleRia
{
    // <summary>
    // class to handle Scanner Component view content item
    // </summary>
    public partial class SFDPluginItem : UserControl
    {
        #region Delegates and Events
        /// <summary>
        /// Raised with the whole ScannerPlugIn rather than a single version, for both the button
        /// click and the version handler.
        /// </summary>
        public delegate void PluginSelectedDelegate(ScannerPlugIn SelectedItem);
        public event PluginSelectedDelegate PluginSelected;
        #endregion

        #region Data members
        private ScannerPlugIn _CurrentPlugin;
        /// <summary>
        /// When true, a click shows a dialog for each matching rule instead of raising
        /// PluginSelected.
        /// </summary>
        private bool is_already_selected;
        private SFDPanel sms_panel_ui;
        private ScannerPlugIn scanner_plugin;
        /// <summary>
        /// Tooltip text; it stays empty unless the plugin is available.
        /// </summary>
        private string modelList = "";

        #endregion
        #region Properties


        public ScannerPlugIn CurrentPlugin
        {
            get
            {
                return _CurrentPlugin;
            }

            set
            {
                _CurrentPlugin = value;
                // The model list is rebuilt only for available plugins; for null or unavailable
                // ones the old list is kept, and the tooltip is not refreshed because
                // BuildPluginItem is not called here.
                if (value != null && value.IsAvailable) //[DL55533-8315]
                {
                    modelList = Properties.DorleRiaRes.SupportedModels;
                    // Each model goes on its own line, indented four spaces under the heading,
                    // e.g. heading, newline, "    A", newline, "    B".
                    foreach (string model in value.Models)
                        modelList = modelList + Environment.NewLine + "    " + model;
                }
            }
        }
        #endregion
        #region Constructors
        public SFDPluginItem()
        {
            InitializeComponent();
        }

        // <summary>
        // Constructor for SFDPluginItem
        // </summary>
        public SFDPluginItem(ScannerPlugIn Plugin, bool IsAlreadySelected, SFDPanel sms_panel_ui_obj) 
        {
            InitializeComponent();
            is_already_selected = IsAlreadySelected;
            sms_panel_ui = sms_panel_ui_obj;
            scanner_plugin = Plugin;
            //DL55533-8315
            if (Plugin != null && Plugin.IsAvailable)
            {
                modelList = Properties.DorleRiaRes.SupportedModels;

                foreach (string model in Plugin.Models)
                    modelList = modelList + Environment.NewLine + "    " + model;
            }
            // _CurrentPlugin is assigned directly rather than through the property, so the model
            // list built above is not built a second time.
            _CurrentPlugin = Plugin;
            // With a null plugin the control stays empty, because BuildPluginItem reads
            // _CurrentPlugin without a null check.
            if (_CurrentPlugin != null)
            {
                // This must run after modelList is filled, since BuildPluginItem copies it into
                // the tooltip.
                BuildPluginItem();
            }
        }
        #endregion

        #region helper methods

        // -------------------------------------------------------------------------
        // method to build the plugin item with title
        // -------------------------------------------------------------------------
        private void BuildPluginItem()
        {
            //set the _CurrentPlugin.FullName to the tbkHeader title 
            tbkHeader.Text = _CurrentPlugin.FullName;
            // When the plugin is unavailable this is an empty string, so no tooltip text appears.
            btnSelecScannerPlugin.ToolTip = modelList;
            // IMAGE sets the source for imgPicture.source
            BitmapImage _image_source = new BitmapImage();

            _image_source.BeginInit();
            // Picture must be an absolute Uri string; there is no catch here, so a bad value
            // throws out of the constructor.
            _image_source.UriSource = new Uri(_CurrentPlugin.Picture);
            _image_source.EndInit();
           
            // SET THE SOURCE FOR IMAGE TO DISPLAY
            imgPicture.Source = _image_source;
            // collapse tbkDisabledText
            tbkDisabledText.Visibility = Visibility.Collapsed;
            // set the plugin visiblity based on the Type of plugin as 
            //switch case
            switch (_CurrentPlugin.Type)
            {
                // Hardware plugins get a green header and Software and Other get a red one; any
                // other type keeps the default brush.
                case GlobalEnumerations.NGPluginTypes.Hardware:
                    tbkHeader.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF7FBF29");
                    break;
                case GlobalEnumerations.NGPluginTypes.Software:
                case GlobalEnumerations.NGPluginTypes.Other:
                    tbkHeader.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF973535");
                    break;

                default:
                    break;
            }

        }
        #endregion

        #region handling Events
        #region Selector Events
        // <summary>
        // event for a plugin version selection
        // </summary>
        private void tempVersion_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            // This has no null check, unlike the click handler, so it throws if nobody has
            // subscribed.
            PluginSelected(CurrentPlugin);

        }
        #endregion

        private void btnSelecScannerPlugin_Click(object sender, RoutedEventArgs e)
        {
            if (is_already_selected)
            {
                // One dialog is shown for every rule whose plugin name matches the latest plugin
                // name, so duplicate rules give repeated dialogs.
                foreach (SMSRule rule in sms_panel_ui.Staging_Package.Rules)
                {
                    //Check if we have SMSRules for the respective plugin
                    if ((rule.Plugin != null) && rule.Plugin.PluginName.Equals(scanner_plugin.LatestPlugIn.PluginName))
                    {
                        // Create a instance of message dialog
                        MessageDialog _message_dialog = new MessageDialog();
                        // Set the message dialog type
                        _message_dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PlugInTypeDifferent, null);
                        // Setting parent for the UI
                        _message_dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        //Show the UI to the user 
                        _message_dialog.ShowDialog();
                    }
                }
            }
            else
            {
                //NOTE: this is the method that should get called when 
                //a plugin is selected
                if (PluginSelected != null)
                {
                    // CurrentPlugin may be null if the parameterless constructor was used.
                    PluginSelected(CurrentPlugin);
                }
            }
               
        }
        #endregion
    }
}
