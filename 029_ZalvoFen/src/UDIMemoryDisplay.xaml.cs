/*
 * Shows a UDIParsingParaCat read-only through XAML bindings on its data context. OK raises the
 * shared OK routed message.
 */
using MeltaLor;
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UDIMemoryDisplay.xaml
    /// </summary>
    public partial class UDIMemoryDisplay : UserControl
    {
        public UDIMemoryDisplay(UDIParsingParaCat udiParaCat)
        {
            InitializeComponent();

            DataContext = udiParaCat;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            // Ancestors listening for this routed event receive the OK action and handle closing.
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(eventArg);
        }
    }
}
