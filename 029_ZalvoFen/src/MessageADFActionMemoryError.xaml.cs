/*
 * Memory-limit error message for an ADF action, showing the limit text it is given. Its only
 * button raises NGMessageRoutedEvent with WorkWithPartAvailableImages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageADFActionMemoryError : UserControl
    {
        #region Constructor

        public MessageADFActionMemoryError()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        public void SetMemoryLimit(string limit)
        {
            // The text is shown as given; the caller formats the limit.
            spnMemoryLimit.Text = limit;
        }
        #endregion

        #region Private Methods
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel answers with WorkWithPartAvailableImages, not with a plain cancel action.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.WorkWithPartAvailableImages);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }
        #endregion

    }
}
