/*
 * Message body shown after a library export succeeds. SetLibraryFileName displays a file name. The
 * cancel button raises the shared NGMessageRoutedEvent from this control with a CANCEL action, and
 * any element that handles that routed event receives it.
 */
using System;
using System.Windows;
using System.Windows.Controls;



namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFExportLibrarySuccess.xaml
    /// </summary>
    public partial class MessageADFExportLibrarySuccess : UserControl
    {
        #region Constructors
        public MessageADFExportLibrarySuccess()
        {
            InitializeComponent();
        }
        #endregion
        #region EVENT HANDLERS
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
        }
        public void SetLibraryFileName(string FileName)
        {
            // Overwrites the span's text, so only the most recent name is shown.
            spnFileName.Text = FileName;
        }
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            // WPF's RaiseEvent throws when RoutedEvent is unset, so the event is assigned before
            // raising.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);

        }
        #endregion

    }
}
