/*
 * Shows a file error that names the file. The caller supplies the name through SetFileName, and
 * the cancel button raises NGMessageRoutedEvent with the CLOSE action so that an ancestor can
 * react.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageInvalidFileError : UserControl
    {
        #region Class Variables
        #endregion

        #region Constructors
        public MessageInvalidFileError()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers

        public void SetFileName(string FileName)
        {
            // Clearing the span's inlines first means repeated calls show only the latest name
            // instead of joining names together. The added string becomes a Run inside the span.
            spnFileName.Inlines.Clear();
            spnFileName.Inlines.Add(FileName);
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }
        #endregion
        //==================================================================


        #region Class Method

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs routedEventArgs = new NGMessageRoutedEventArgs();
            routedEventArgs.Action = action;
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(routedEventArgs);
        }
        #endregion
    }
}
