/*
 * Message body shown when a library export fails. SetLibraryFileName displays the affected file
 * name. The cancel button raises the shared NGMessageRoutedEvent from this control with a CANCEL
 * action.
 */
using System;
using System.Windows;
using System.Windows.Controls;



namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFExportLibraryError.xaml
    /// </summary>
    public partial class MessageADFExportLibraryError : UserControl
    {
        #region Constructors
        public MessageADFExportLibraryError()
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
            // Overwrites any earlier text, so the last name set is the one shown.
            spnFileName.Text = FileName;
        }
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            // Must be set before RaiseEvent, which throws when no routed event is given.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);

        }
        #endregion

    }
}
