/*
 * Shows a fixed notice with a single OK button and reports the user's dismissal as a Close action
 * by raising the shared NG message routed event from this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using MeltaLor;
using System.Windows.Controls.Primitives;
using DorriLia;

namespace ZalvoFen
{
    public partial class MessageCableLimitation : UserControl
    {

        
        public MessageCableLimitation()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Close);
        }


        /// <summary>
        /// Puts the chosen action on the event args and raises NGMessageRoutedEvent from this
        /// control, so an element that listens for it can close or react.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventArg);
        }

    }
}
