/*
 * A message panel whose OK button raises the shared message routed event with the AsSettingPopup
 * action, leaving the response to whichever ancestor handles that event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DL_BarcodePrintingWarning : UserControl
    {
        #region Constructors

        public DL_BarcodePrintingWarning()
        {
            InitializeComponent();
        }
        #endregion
        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            // The action value is the only data sent; nothing else from this control is passed
            // along.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.AsSettingPopup);
        }
        
        /// <summary>
        /// Raises the NG message dialog routed event.
        /// </summary>
        /// <param name="action">The message action.</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs blankDocRoutedEvents = new NGMessageRoutedEventArgs();
            blankDocRoutedEvents.Action = action;
            blankDocRoutedEvents.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(blankDocRoutedEvents);
        }
    }
}
