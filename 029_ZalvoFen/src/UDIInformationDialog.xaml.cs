/*
 * A control that shows a message and, optionally, an image, both set by the caller through
 * SetMessage and SetImage. Its clear button raises NGMessageRoutedEvent with the
 * UDIInformationDialogClearOk action. The copy button copies the message text as shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ZalvoFen.Properties;
using MeltaLor;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UDIInformationDialog.xaml
    /// </summary>
    public partial class UDIInformationDialog : UserControl
    {
        #region Constructor
        public UDIInformationDialog()
        {
            InitializeComponent();
        }
        #endregion

        public void SetMessage(string message)
        {
            tbMessage.Text = message;
        }

        /// <summary>
        /// UriKind.RelativeOrAbsolute accepts both relative and absolute paths. An ill-formed
        /// string makes the Uri constructor throw. The UriSource must be set between BeginInit and
        /// EndInit, or the image does not load from it.
        /// </summary>
        public void SetImage(string imageUri)
        {
            BitmapImage image = new BitmapImage();

            image.BeginInit();
            image.UriSource = new System.Uri(imageUri, UriKind.RelativeOrAbsolute);
            image.EndInit();

            imageInfo.Source = image;
            // The image control is made visible only here, after a source has been assigned.
            imageInfo.Visibility = Visibility.Visible;
        }

        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.UDIInformationDialogClearOk);
        }

        /// <summary>
        /// rise NGMessageDialogRoutedEvent
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs dialogResult = new NGMessageRoutedEventArgs();
            dialogResult.Action = action;
            dialogResult.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(dialogResult);
        }

        private void CopyToClipboardButton_Click(object sender, RoutedEventArgs e)
        {
            // This copies what tbMessage currently shows, which is the last value passed to
            // SetMessage unless other code changed it.
            Clipboard.SetText(tbMessage.Text);
        }
    }
}
