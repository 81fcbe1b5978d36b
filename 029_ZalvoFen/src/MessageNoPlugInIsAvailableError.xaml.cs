using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;

using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNoPlugInIsAvailableError : UserControl
    {
        public MessageNoPlugInIsAvailableError()
        {
            InitializeComponent();
        }

        #region Events and Event Handlers
        /// <summary>
        /// Cancel, or Escape through IsCancel, is the only way this message reports back to its
        /// host.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        #endregion

        #region Raise an Event or Custom Routed Event
        //Raise a Routed event to notify host application of user action on this dialog
        //Package an event arguement (enclosing object)...
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            //Create an instance of the routed event arguements and package the control's return object 
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();

            //Set action (e.g. OK or Cancel, etc.), action requested by user (update, proceed, etc.) on user control 
            newEventArgs.Action = action;

            //Declare the event
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
          
            //Raise the event
            this.RaiseEvent(newEventArgs);
        }
        #endregion
    }
}
