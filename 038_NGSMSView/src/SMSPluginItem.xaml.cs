/*
 * A selectable tile for one scanner plugin, showing its full name, its picture, a header color
 * chosen by plugin type and a tooltip listing supported models. The caller passes whether a
 * package rule already uses the plugin; a click then either shows an error dialog or raises
 * PluginSelected with CurrentPlugin. Each tile subscribes to the owning SMSPanel's
 * SelectedPluginsChanged event, whose handler here does nothing.
 */
namespace NGSMSView
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using ZalvoFen;
    using MeltaLor;
    using DorriLia;

    public class SMSPluginItem : System.Windows.Controls.UserControl, IComponentConnector
    {
        /// <summary>
        /// Fixed at construction by the caller; later changes to the package's rules do not update
        /// it.
        /// </summary>
        private bool is_already_selected;
        public event PluginSelectedDelegate PluginSelected;
        /// <summary>
        /// Tooltip text; it stays empty unless the plugin is available.
        /// </summary>
        private string modelList = "";
        private SMSPanel sms_panel_ui;
        private MeltaLor.ScannerPlugIn scanner_plugin;
        private MeltaLor.ScannerPlugIn _CurrentPlugin;
        internal SMSPluginItem ucPluginItem;
        internal Button btnSelecScannerPlugin;
        internal Grid LayoutRoot;
        internal Image imgPicture;
        internal StackPanel stkPluginData;
        internal TextBlock tbkHeader;
        internal TextBlock tbkDisabledText;
        private bool _contentLoaded;

        public SMSPluginItem()
        {
            this.InitializeComponent();
        }

        public SMSPluginItem(MeltaLor.ScannerPlugIn Plugin, bool IsAlreadySelected, SMSPanel sms_panel_ui_obj)
        {
            this.InitializeComponent();
            this.is_already_selected = IsAlreadySelected;
            this.sms_panel_ui = sms_panel_ui_obj;
            this.scanner_plugin = Plugin;

            // Models are listed only for an available plugin. With models X1 and X2, the text is
            // the SupportedModels resource and a space, then a new line and four spaces before
            // each of X1 and X2.
            if (Plugin != null)
            {
                if (Plugin.IsAvailable == true)
                {
                    modelList = Properties.NGSMSViewRes.SupportedModels + " ";

                    foreach (string strModel in Plugin.Models)
                    {
                        modelList += Environment.NewLine + "    " + strModel;
                    }
                }

            }


            this._CurrentPlugin = Plugin;
            // With a null plugin the tile keeps its XAML defaults but still subscribes below; a
            // null panel makes that subscription throw.
            if (_CurrentPlugin != null)
                this.BuildPluginItem();
            // The panel's event keeps a reference to this tile for as long as the subscription
            // lasts.
            sms_panel_ui_obj.SelectedPluginsChanged += new SMSPanel.SelectedPluginsChangedDelegate(this.sms_panel_ui_obj_SelectedPluginsChanged);
        }

        private void sms_panel_ui_obj_SelectedPluginsChanged(SMSPanel.PluginActions Action, ScannerPlugInVersion changed_plugin)
        {
        }

        /// <summary>
        /// Fills the named controls, so InitializeComponent must already have run and
        /// _CurrentPlugin must be non-null.
        /// </summary>
        private void BuildPluginItem()
        {
            tbkHeader.Text = this._CurrentPlugin.FullName;

            btnSelecScannerPlugin.ToolTip = modelList;

            // Image Picture
            BitmapImage source = new BitmapImage();
            // UriSource has to be set between BeginInit and EndInit. new Uri accepts only an
            // absolute URI, so a relative or malformed Picture path throws here.
            source.BeginInit();
            source.UriSource = new Uri(_CurrentPlugin.Picture);
            source.EndInit();
            this.imgPicture.Source = source;

            this.tbkDisabledText.Visibility = Visibility.Collapsed;

            // NGUSB gets one header color, while NGStatic and NGNone share another; any other type
            // keeps the color from XAML.
            switch (this._CurrentPlugin.Type)
            {
                case GlobalEnumerations.NGPluginTypes.NGUSB:
                    tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF7FBF29"));
                    break;

                case GlobalEnumerations.NGPluginTypes.NGStatic:
                    tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                    break;
                case GlobalEnumerations.NGPluginTypes.NGNone:
                    tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                    break;

            }
        }

        private void tempVersion_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            this.PluginSelected(this.CurrentPlugin);

        }

        /// <summary>
        /// The setter only rebuilds modelList, using the literal prefix "Supported Models: ". The
        /// header, picture and tooltip keep the values BuildPluginItem set.
        /// </summary>
        public ScannerPlugIn CurrentPlugin
        {
            get
            {
                return _CurrentPlugin;
            }
            set
            {
                _CurrentPlugin = value;

                if (null != value)
                {
                    if (value.IsAvailable == true)
                    {
                        this.modelList = "Supported Models: ";

                        foreach (string strModel in value.Models)
                        {
                            this.modelList += Environment.NewLine + "    " + strModel;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For an already-selected plugin, compares each rule's plugin name with this plugin's
        /// LatestPlugIn name and shows one error dialog per match, without raising PluginSelected.
        /// If no rule matches any more, the click does nothing.
        /// </summary>
        private void btnSelecScannerPlugin_Click(object sender, RoutedEventArgs e)
        {
            if (this.is_already_selected == true)
            {
                foreach (SMSRule rule in sms_panel_ui.Sms_Package.Rules)
                {
                    if (rule.Plugin != null && rule.Plugin.PluginName.Equals(this.scanner_plugin.LatestPlugIn.PluginName))
                    {
                        MessageDialog msgdialog = new MessageDialog();
                        msgdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Error_PluginAlreadySelected, null);
                        msgdialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        msgdialog.ShowDialog();
                    }
                }
            }
            else
            {
                // Raised only when something has subscribed; SMSPluginSelectContent forwards the
                // event upward.
                if (this.PluginSelected != null)
                {
                    this.PluginSelected(this.CurrentPlugin);
                }
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/NGSMSView;component/src/smspluginitem.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        /// <summary>
        /// Connects ids 1 to 7 to fields. Id 1 is the root element, which is this same control, and
        /// only the select button gets a Click handler.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.ucPluginItem = (SMSPluginItem)target;
                    return;

                case 2:
                    this.btnSelecScannerPlugin = (Button)target;
                    this.btnSelecScannerPlugin.Click += new RoutedEventHandler(this.btnSelecScannerPlugin_Click);
                    return;

                case 3:
                    this.LayoutRoot = (Grid)target;
                    return;

                case 4:
                    this.imgPicture = (Image)target;
                    return;

                case 5:
                    this.stkPluginData = (StackPanel)target;
                    return;

                case 6:
                    this.tbkHeader = (TextBlock)target;
                    return;

                case 7:
                    this.tbkDisabledText = (TextBlock)target;
                    return;
            }

            this._contentLoaded = true;
        }

        public delegate void PluginSelectedDelegate(MeltaLor.ScannerPlugIn SelectedItem);
    }
}
