/*
 * Shows an error message in one of two wordings. SetDataType collapses whichever of tbkString and
 * tbkChar does not match the given type, and the cancel button raises NGMessageRoutedEvent with
 * the CLOSE action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageInvalidActionValueError : UserControl
    {
        #region Class Variables
        #endregion

        #region Constructors
        public MessageInvalidActionValueError()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers

        public void SetDataType(string Type)
        {
            // The check ignores case, so "char" or "Char" hides tbkString, and any other value,
            // including an empty string, hides tbkChar. Nothing is made visible again, so two
            // calls with different types leave both blocks collapsed.
            if (Type.ToUpper().Equals("CHAR"))
            {
                tbkString.Visibility = Visibility.Collapsed;
            }
            else
            {
                tbkChar.Visibility = Visibility.Collapsed;
            }
        }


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
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(routedEventArgs);
        }
        #endregion
    }
}
