/*
 * Shows one scanner plugin as a header, a picture and a list of its versions, and passes the
 * version the user picks up to the parent. The constructor that takes a plugin builds everything
 * at once: BuildPluginItem sets the header and picture, then LoadVersionList adds one
 * PluginVersionItem row per version. Usually only the first row starts visible, and the expander
 * button switches the later rows between shown and hidden. Each row's PluginSelected event goes
 * through tempVersion_PluginSelected to this control's MigratePluginSelected event.
 * _IsSingleScannerFlow disables every row, both while the list is built and again when the control
 * loads.
 */
using DorriLia;
using MeltaLor;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZalvoFen;
using System.Windows.Ink;
using NGScannerCommunication;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigratePluginItem.xaml
    /// </summary>
    public partial class MigratePluginItem : UserControl
    {
        #region Private Members

        #region UI Objects
        /// <summary>
        /// When true, version rows are disabled; it is checked while rows are created and again in
        /// the Loaded handler.
        /// </summary>
        public bool _IsSingleScannerFlow = false;
        private ScannerPlugIn _CurrentPlugin;
        private bool _IsPluginListExpanded = false;
        #endregion

        #endregion
        
        #region Constructors

        public MigratePluginItem()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The UI is built here only when a plugin is given; with null, the control stays empty.
        /// </summary>
        public MigratePluginItem(ScannerPlugIn Plugin)
        {
            this.InitializeComponent();

            this._CurrentPlugin = Plugin;

            if (this._CurrentPlugin != null)
            {
                this.BuildPluginItem();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A missing FullName or Description gives an empty header or tooltip instead of null.
        /// </summary>
        private void BuildPluginItem()
        {
            tbkHeader.Text = this._CurrentPlugin.FullName != null ? this._CurrentPlugin.FullName : string.Empty;
            this.tbkHeader.ToolTip = this._CurrentPlugin.Description != null ? this._CurrentPlugin.Description.Trim() : string.Empty; 
            // OPOS plugins get one header colour and both NG plugin types share another; any other
            // type keeps the XAML default foreground.
            switch (this._CurrentPlugin.Type)
            {
                case GlobalEnumerations.NGPluginTypes.OPOS:
                    this.tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF7FBF29"));
                    break;
                case GlobalEnumerations.NGPluginTypes.NGPlugIn:
                    this.tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                    break;
                case GlobalEnumerations.NGPluginTypes.NGPlugInProxy:
                    this.tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                    break;
            }
           
            // Any exception while building the image from Picture, such as a null or malformed
            // URI, falls through to the generic picture under the application's startup folder.
            try
            {
                BitmapImage _MyBitmapImage = new BitmapImage();
                _MyBitmapImage.BeginInit();
                _MyBitmapImage.UriSource = new Uri(this._CurrentPlugin.Picture);
                _MyBitmapImage.EndInit();

                this.imgPicture.Source = _MyBitmapImage;
            }
            catch (Exception)
            {
                string _GenericPluginImagePath = System.Windows.Forms.Application.StartupPath + "\\Images\\Generics\\GScannner.png";

                BitmapImage _MyBitmapImage = new BitmapImage();
                _MyBitmapImage.BeginInit();
                _MyBitmapImage.UriSource = new Uri(_GenericPluginImagePath);
                _MyBitmapImage.EndInit();

                this.imgPicture.Source = _MyBitmapImage;
            }

            // Plugins with no versions get no rows, so the version panel stays empty.
            if (this._CurrentPlugin.ScannerPlugInVersionList.Count > 0)
            {
                this.LoadVersionList();
            }
        }

        /// <summary>
        /// Rebuilds the version rows from scratch. For example, with versions A (available), B
        /// (available) and C (not available), A is shown, B is collapsed and the expander appears,
        /// and C is added visible. Because C is not available, the expander handler then runs and
        /// makes every row after the first visible.
        /// </summary>
        private void LoadVersionList()
        {
            Int32 _Position = 0;
            Boolean _NonAvailableFound = false;

            this.stkVersionList.Children.Clear();

            foreach (ScannerPlugInVersion _Version in this._CurrentPlugin.ScannerPlugInVersionList.Values)
            {
                PluginVersionItem _TempVersion = new PluginVersionItem(_Version, this._CurrentPlugin.ScannerPlugInVersionList);
                // Every row reports its selection through the same handler, which forwards it to
                // MigratePluginSelected.
                _TempVersion.PluginSelected += new PluginVersionItem.PluginSelectedDelegate(tempVersion_PluginSelected);

                if(_IsSingleScannerFlow)
                     _TempVersion.IsEnabled = false;


                // If the only version is not available, the method leaves before adding it, so no
                // row is shown at all.
                if(_CurrentPlugin.ScannerPlugInVersionList.Count==1 && !_Version.IsAvailable) //Handle disabled entries when there is only one
                   return;
                

                // An unavailable version only counts when there are several versions; it later
                // makes the list open expanded.
                if (!_NonAvailableFound && _CurrentPlugin.ScannerPlugInVersionList.Count > 1 && !_Version.IsAvailable)
                    _NonAvailableFound = true;

                // Available versions after the first start collapsed, and the expander is made
                // visible so they can be shown. Unavailable later versions stay visible.
                if (_Position > 0 && _Version.IsAvailable)
                {
                    _TempVersion.Visibility = Visibility.Collapsed;
                    this.btnPluginListExpander.Visibility = Visibility.Visible;

                }
                this.stkVersionList.Children.Add(_TempVersion);

                _Position++;
            }

           
            //Expand if disabled item is found 
            if (_NonAvailableFound)
                BtnPluginListExpander_Click(null, null);

        }
        #endregion

        #region Custom Events
        public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);
        public event PluginSelectedDelegate MigratePluginSelected;

        #endregion

        #region Public Properties
        /// <summary>
        /// Setting this only stores the plugin; the header, picture and rows are not rebuilt.
        /// </summary>
        public ScannerPlugIn CurrentPlugin
        {
            get { return this._CurrentPlugin; }
            set { this._CurrentPlugin = value; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Applies the single-scanner flag to every row once the control has loaded. This covers a
        /// flag set after construction, since the rows are built in the constructor.
        /// </summary>
        private void UcMigratePluginItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (_IsSingleScannerFlow)
            {
                foreach (UIElement _Row in this.stkVersionList.Children)
                    _Row.IsEnabled = false;
            }
        }

        /// <summary>
        /// Toggles all rows after the first, from index 1 up to the version count. This assumes the
        /// panel holds one row per version. The button template is swapped so it shows the action
        /// it will do next.
        /// </summary>
        private void BtnPluginListExpander_Click(object sender, RoutedEventArgs e)
        {
            // Resets the info selector to its first entry whenever the list is toggled.
            this.ucPluginInfo.SelectedIndex = 0;

            if (_IsPluginListExpanded)
            {
                _IsPluginListExpanded = false;

                for (int i = 1; i < this._CurrentPlugin.ScannerPlugInVersionList.Count; i++)
                {
                    this.stkVersionList.Children[i].Visibility = Visibility.Collapsed;
                }
                this.btnPluginListExpander.Template = this.FindResource("NGPluginFirmwareExpanderButtonExpand") as ControlTemplate;
            }
            else
            {
                _IsPluginListExpanded = true;

                for (int i = 1; i < this._CurrentPlugin.ScannerPlugInVersionList.Count; i++)
                {
                    this.stkVersionList.Children[i].Visibility = Visibility.Visible;
                }
                this.btnPluginListExpander.Template = this.FindResource("NGPluginFirmwareExpanderButtonCollapse") as ControlTemplate;
            }
        }

        /// <summary>
        /// Bubbles the chosen version from a row up to whoever subscribed to MigratePluginSelected.
        /// </summary>
        void tempVersion_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            this.MigratePluginSelected(SelectedItem);
        }

        private void UcPluginInfo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
        #endregion

    }
}
