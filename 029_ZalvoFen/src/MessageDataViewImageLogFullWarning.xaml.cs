/*
 * Displays a warning message in a user control whose only action is a cancel button. A click
 * builds an NGMessageRoutedEventArgs carrying the CLOSE action and raises it up the element tree.
 * The control never removes itself; whichever ancestor listens for NGMessageRoutedEvent decides
 * what closing means.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageDataViewImageLogFullWarning : UserControl
    {
        #region Class Variables
        #endregion

        #region Constructors
        public MessageDataViewImageLogFullWarning()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }
        #endregion
        //==================================================================


        #region Class Method

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs routedEventArgs = new NGMessageRoutedEventArgs();
            routedEventArgs.Action = action;
            // The RoutedEvent must be set before RaiseEvent, because WPF throws when asked to
            // raise event args whose RoutedEvent is null.
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(routedEventArgs);
        }
        #endregion
    }
}
