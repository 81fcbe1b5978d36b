/*
 * Shows a plug-in import error that names the file involved. The caller fills in the name through
 * SetPlugInFileName, and the cancel button raises NGMessageRoutedEvent with the CLOSE action for
 * an ancestor to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageImportPluginError : UserControl
    {
        #region Class Variables
        #endregion

        #region Constructors
        public MessageImportPluginError()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }

        /// <summary>
        /// Call this after construction, because spnFileName exists only once InitializeComponent
        /// has run. The name replaces any earlier text rather than appending to it.
        /// </summary>
        public void SetPlugInFileName(string FileName)
        {
            spnFileName.Text = FileName;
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
