/*
 * Yes/No confirmation that warns before exit. SetPopupText chooses between two resource messages.
 * Each button raises NGMessageRoutedEvent carrying Yes or No, and a hosting element handles the
 * answer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageAbortActionWarning : UserControl
    {
        #region Defitions

        /// <summary>
        /// Text used when SetPopupText is called with IsInDSL true.
        /// </summary>
        private string DSLPopupMessage = Properties.ZalvoFenRes.ExitingtheAppOrClosingTheDSL;

        /// <summary>
        /// Text used in every other case.
        /// </summary>
        private string SingleDlowPopupMessage = Properties.ZalvoFenRes.ExitingTheApplicatio_Message991;

        #endregion
        #region Constructor

        public MessageAbortActionWarning()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }
        /// <summary>
        /// Bubbles the chosen action from this control so that the hosting dialog can react to it.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Call this before the popup is shown; until then tbkUserMessage keeps whatever the markup
        /// sets.
        /// </summary>
        public void SetPopupText(bool IsInDSL)
        {
            if (IsInDSL == true)
            {
                tbkUserMessage.Text = DSLPopupMessage;

            }
            else
            {
                tbkUserMessage.Text = SingleDlowPopupMessage;

            }
        }

        #endregion
    }
}
