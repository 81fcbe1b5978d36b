/*
 * Shows an MDFParaCat read-only by making it the data context for the XAML bindings. Clicking OK
 * raises an OK routed message.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using NGHelp;
using NGReportGen;
using NGScannerCommunication;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MDFMemoryDisplay.xaml
    /// </summary>
    public partial class MDFMemoryDisplay : UserControl
    {
        public MDFMemoryDisplay(MDFParaCat MDFParameterCat)
        {
            InitializeComponent();

            DataContext = MDFParameterCat;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            // The event bubbles up the element tree, so whichever ancestor handles
            // NGMessageRoutedEvent decides what OK does, such as closing the host.
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(eventArg);
        }
    }
}
