/*
 * A panel with two buttons that report the user's choice by raising the shared
 * NGMessageRoutedEvent from this control. The save-to-PC button sends Yes and the load-to-scanner
 * button sends Cancel, and the handler of the routed event acts on that action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class SaveMDFConfig : UserControl
    {
        public SaveMDFConfig()
        {
            InitializeComponent();
        }

        #region Commands

        private void LoadToScannerButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        private void SaveToPcButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }
        #endregion 

        #region Event Raise Commands

        /// <summary>
        /// RoutedEvent must be set before RaiseEvent, or WPF throws. The receiver reads Action from
        /// the args.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
        #endregion
    }
}
