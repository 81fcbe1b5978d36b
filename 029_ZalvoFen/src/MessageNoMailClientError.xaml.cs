using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;

using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNoMailClientError : UserControl
    {
        public MessageNoMailClientError()
        {
            InitializeComponent();
        }

        #region Events and Event Handlers
        /// <summary>
        /// Cancel is the only action reported; it is also the response to Escape, since the button
        /// has IsCancel set.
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

            newEventArgs.Action = action;
          
            //Declare the event
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
          
            //Raise the event
            this.RaiseEvent(newEventArgs);
        }
        #endregion
    }
}
