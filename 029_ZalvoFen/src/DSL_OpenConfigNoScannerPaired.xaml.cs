/*
 * A message panel with only a Cancel button, which raises the shared message routed event with the
 * Cancel action for an ancestor to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DSL_OpenConfigNoScannerPaired.xaml
    /// </summary>
    public partial class DSL_OpenConfigNoScannerPaired : UserControl
    {

        #region Constructors

        public DSL_OpenConfigNoScannerPaired()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The args carry only the action and the registered NGMessageRoutedEvent; raising them
            // from this control lets handlers on its ancestors receive them, depending on the
            // event's routing strategy.
            NGMessageRoutedEventArgs blankDocRoutedEvents = new NGMessageRoutedEventArgs();
            blankDocRoutedEvents.Action = action;
            blankDocRoutedEvents.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(blankDocRoutedEvents);
        }
        #endregion End Event Handlers
    }
}
