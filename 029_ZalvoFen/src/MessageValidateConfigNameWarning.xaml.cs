/*
 * A warning dialog control that shows a configuration name and reports the user's Yes or No choice
 * by raising the shared message routed event from this control, with the chosen action, for a
 * containing element to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageValidateConfigNameWarning.xaml
    /// </summary>
    public partial class MessageValidateConfigNameWarning : UserControl
    {
        public MessageValidateConfigNameWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// set Configuration Name
        /// </summary>
        /// <param name="Name"></param>
        public void SetConfigurationName(string Name)
        {
            // Each run is cleared before the name is added, so a repeated call replaces the shown
            // name instead of appending to it. Both runs receive the same trimmed name.
            exConfigName.Inlines.Clear();
            exConfigName.Inlines.Add(Name.Trim() ?? string.Empty);
            exConfigNameDup.Inlines.Clear();
            exConfigNameDup.Inlines.Add(Name.Trim() ?? string.Empty);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.No);
        }

        #region Private Methods
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            // Action and RoutedEvent are set before RaiseEvent so that handlers can read which
            // button was pressed.
            NGMessageRoutedEventArgs ee = new NGMessageRoutedEventArgs();
            ee.Action = action;
            ee.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(ee);
        }
        #endregion  Private Methods
    }

}
