/*
 * A WPF user control for the LS2208 case that shows only the plug-in's picture and a
 * check-for-updates button. Clicking it requests a software update, not a plug-in update, with no
 * scanner model or firmware. It shows a modal update dialog, or a message dialog when C4U is
 * running. Unlike the general error button, clicking does not raise a routed action event.
 */
using System;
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
    /// Interaction logic for NoPluginErrorButtonLS2208.xaml
    /// </summary>
    public partial class NoPluginErrorButtonLS2208 : UserControl
    {
        private MeltaLor.ScannerPlugIn _CurrentPlugin;

        public NoPluginErrorButtonLS2208(MeltaLor.ScannerPlugIn plugin)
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
            // Only UpdateType is set, so the dialog gets no plug-in version, model or firmware.
            model.UpdateType = GlobalEnumerations.CheckForUpdatesType.SoftwareUpdate;
            // Both dialogs are modal and owned by the main window. When C4U is running, the model
            // is not used.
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
            // Picture must be an absolute URI, or this throws UriFormatException. UriSource must
            // be set between BeginInit and EndInit for the image to load.
            NoPlugin.UriSource = new Uri(_CurrentPlugin.Picture);
            NoPlugin.EndInit();
            imgPictureNoPlugin.Source = NoPlugin;                        
        }
        
        private void btnPluginCheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            CheckForUpdates();
        }

        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            // Packs the action into the args and raises it on this control, so ancestors handling
            // NGActionRoutedEvent can react.
            NGGlobalActionsRoutedEventArgs eventArgs = new NGGlobalActionsRoutedEventArgs();
            eventArgs.ConfigMenuAction = GlobalAction;
            eventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(eventArgs);
        }
    }
}
