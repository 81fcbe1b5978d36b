/*
 * A header control that shows one scanner's plugin picture, plugin name, firmware display name and
 * family. Its button opens a modal model-list dialog for that plugin. SetScanner must run before
 * the button is used, because the display and the dialog both read the plugin from the stored
 * scanner. ScannerObject has no setter, so SetScanner is the only way to change it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using MeltaLor;
using DorriLia;
using NGScannerCommunication;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for FindScannerHeader.xaml
    /// </summary>
    public partial class FindScannerHeader : UserControl
    {
        Scanner _ScannerObject;

        public FindScannerHeader()
        {
            InitializeComponent();
        }

        #region Properties

        public Scanner ScannerObject
        {
            get { return _ScannerObject; }
        }

        #endregion

        #region Methods

        public void SetScanner(Scanner scanner)
        {
            _ScannerObject = scanner;
            Init();
        }

        private void Init()
        {
            BitmapImage BitmapPicture = new BitmapImage();
            // UriSource is set between BeginInit and EndInit, so the bitmap loads from that URI
            // when EndInit runs.
            BitmapPicture.BeginInit();
            // The single-argument Uri constructor throws UriFormatException unless Picture is an
            // absolute URI string.
            BitmapPicture.UriSource = new Uri(_ScannerObject.Plugin.Picture);
            BitmapPicture.EndInit();
            imgScanner.Source = BitmapPicture;
            tbkPluginHeaderFamilyLabel.Text = _ScannerObject.Plugin.PluginName;
            tbkPluginHeaderFirwareVersion.Text = _ScannerObject.Plugin.FirmwareDisplayName;
            tbkPluginHeaderModelLable.Text = _ScannerObject.Plugin.Family;
        }

        private void ShowModelList()
        {
            MessageDialog ucMessageDialog = new MessageDialog();
            ucMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ScannerModelList, _ScannerObject.Plugin);
            // If the main window object is not a Window, the cast yields null and the dialog gets
            // no owner.
            ucMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ucMessageDialog.ShowDialog();
        }
        #endregion

        private void btnModelList_Click(object sender, RoutedEventArgs e)
        {
            ShowModelList();
        }

    }

}
