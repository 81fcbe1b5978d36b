/*
 * A WPF user control that shows a scanner plug-in's picture, name, description tooltip and
 * firmware name, and offers a check-for-updates button. When clicked, the button picks one local
 * scanner's model and firmware for the update request. It then shows a modal update dialog or, if
 * C4U is running, a message dialog instead. After that dialog closes, it raises a routed action
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using MeltaLor;
using NGVendor;
using ZalvoFen;
using DorriLia;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for NoPluginErrorButton.xaml
    /// </summary>
    public partial class NoPluginErrorButton : UserControl
    {
        private MeltaLor.ScannerPlugIn _CurrentPlugin;

        /// <summary>
        /// Read from vendor settings each time it is read. Bindings can reach it because the
        /// parameterless constructor sets the control as its own DataContext.
        /// </summary>
        public bool IsVisibleCheckForUpdate
        {
            get
            {
                return VendorInfo.GetBoolean(VendorInfo.BooleanKey.CheckPlugInUpdateEnabled);
            }
        }

        public NoPluginErrorButton()
        {
            InitializeComponent();
            if (_CurrentPlugin != null)
            {
                InitializeErrorButton();
            }
            // Only this constructor sets DataContext; the plug-in constructor leaves it inherited
            // from the parent.
            this.DataContext = this;
        }

        public NoPluginErrorButton(MeltaLor.ScannerPlugIn plugin)
        {
            InitializeComponent();
            _CurrentPlugin = plugin;
            InitializeErrorButton();
        }

        public ScannerPlugIn CurrentPlugin
        {
            get { return _CurrentPlugin; }
            set { _CurrentPlugin = value; }
        }
        
        private void CheckForUpdates()
        {
            ConfigPopupDialog popup = new ConfigPopupDialog();
            CheckForUpdatesInfo model = new CheckForUpdatesInfo();            
            ApplicationManager AppManager = ApplicationManager.GetManager();
            List<RSMScanner> localScanners;
            AppManager.RSMControl.GetLocalScanners(out localScanners);
            // A null scanner list aborts the check before any dialog is shown, and the click
            // handler then never raises its action event.
            if (localScanners == null)
            {
                throw new ApplicationException();
            }
            model.UpdateType = GlobalEnumerations.CheckForUpdatesType.PlugInUpdate;
            model.PluginVersion = _CurrentPlugin.LatestPlugIn;
            // If the first scanner is STKbtBluetooth, the first scanner in any other state is
            // used. For example, [bluetooth, A, B] picks A, and if every scanner is bluetooth,
            // Model and Firmware stay unset. An empty list also leaves them unset.
            if (((localScanners.Count > 0) && localScanners[0].BluetoothState == (int)GlobalEnumerations.BluetoothState.STKbtBluetooth))
            {
                foreach (RSMScanner scanner in localScanners)
                {
                    if (scanner.BluetoothState != (int)GlobalEnumerations.BluetoothState.STKbtBluetooth)
                    {
                        model.Model = scanner.Model;
                        model.Firmware = scanner.Properties["FirmwareVersion"];
                        break;
                    }
                }
            }
            else if (localScanners.Count > 0)
            {
                model.Model = localScanners[0].Model;
                model.Firmware = localScanners[0].Properties["FirmwareVersion"];
            }

            // Both branches block in ShowDialog, owned by the main window. When C4U is running,
            // the prepared model is not used.
            if (AppManager.IsC4URunning)
            {
                MessageDialog msgPopup = new MessageDialog();
                msgPopup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CheckForUpdatesC4U, null);
                msgPopup.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msgPopup.ShowDialog();
            }
            else
            {
                popup.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.PlugInUpdateDialog, model);
                popup.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                popup.ShowDialog();
            }
        }

        private void InitializeErrorButton()
        {
            BitmapImage NoPlugin = new BitmapImage();
            NoPlugin.BeginInit();
            // Uri(string) needs an absolute URI here; a relative path throws UriFormatException.
            // UriSource must be set between BeginInit and EndInit.
            NoPlugin.UriSource = new Uri(_CurrentPlugin.Picture);
            NoPlugin.EndInit();
            imgPicture.Source = NoPlugin;
            tbkHeader.Text = _CurrentPlugin.FullName;
            // A blank or whitespace description gives no tooltip rather than an empty one.
            tbkHeader.ToolTip = _CurrentPlugin.Description.Trim() == "" ? null : _CurrentPlugin.Description.Trim();
            // Takes the first version in enumeration order. An empty list yields null, and the
            // next line then throws.
            ScannerPlugInVersion pluginVersion = _CurrentPlugin.ScannerPlugInVersionList.Values.FirstOrDefault();
            tbkFirmwareVersion.Text = pluginVersion.FirmwareDisplayName;
        }

        private void btnPluginCheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            CheckForUpdates();
            // Runs only after the modal dialog from CheckForUpdates has closed.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.CheckPluginForUpdatesAction);
        }

        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {

            // The action travels in the event args, so ancestors that handle NGActionRoutedEvent
            // can tell which action fired.
            NGGlobalActionsRoutedEventArgs eventArgs = new NGGlobalActionsRoutedEventArgs();
            eventArgs.ConfigMenuAction = GlobalAction;
            eventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(eventArgs);
        }
    }
}
