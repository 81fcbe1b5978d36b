using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using DorriLia;
using MeltaLor;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SupportedScannerModelView.xaml
    /// </summary>
    public partial class SMSSupportedScannerModelView : UserControl
    {
        ScannerPlugIn scanner_plugin;

        public delegate void ChangePlugin();
        public event ChangePlugin PluginChanged;

        #region Constructors
        public SMSSupportedScannerModelView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the header, the model list and the picture from the plugin, so the plugin must not
        /// be null.
        /// </summary>
        public SMSSupportedScannerModelView(ScannerPlugIn scanner_plugin) : this()
        {
            this.scanner_plugin = scanner_plugin;
            spnScannerPluginName.Inlines.Clear();
            spnScannerPluginName.Inlines.Add(this.scanner_plugin.FullName);

            // One bullet line per model of the latest plugin version, in the order the list gives
            // them.
            foreach (string scanner in this.scanner_plugin.LatestPlugIn.Models)
            {
                TextBlock tmptxt = new TextBlock();
                tmptxt.Text = "\u2022 " + scanner;
                stkpnlModels.Children.Add(tmptxt);
            }

            // A missing or malformed picture path is logged to the console, and the image stays
            // empty instead of failing construction.
            try
            {
                System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(scanner_plugin.Picture);
                image.EndInit();
                imgScannerFamilyImage.Source = image;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region Events
        private void btnChangeModel_Click(object sender, RoutedEventArgs e)
        {
            ZalvoFen.MessageDialog msgDialog = new ZalvoFen.MessageDialog();
            msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.ChangeSMSPlugInDialog, null);
            msgDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            msgDialog.ShowDialog();


            // Subscribers are told only when the change dialog closes with OK and at least one
            // handler is attached.
            if ((msgDialog.ActionType == GlobalEnumerations.MessageActionType.OK) && (this.PluginChanged != null))
            {
                this.PluginChanged.Invoke();
            }
        }
        #endregion
    }
}
