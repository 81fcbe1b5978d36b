/*
 * Collects model names in a text box, one per line, and copies them all to the clipboard on
 * request. Cancel raises the shared NGMessageRoutedEvent with the Cancel action, so the containing
 * dialog can close or react.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class SupportedModelList : UserControl
    {
        public SupportedModelList()
        {
            InitializeComponent();
        }

        #region Commands

        /// <summary>
        /// Copies the full text box contents to the clipboard.
        /// </summary>
        private void btnSaveToFile_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(txtModelList.Text);
        }

        /// <summary>
        /// Puts a newline only between names. Adding A and then B gives A, a line break, then B,
        /// with no leading or trailing break.
        /// </summary>
        public void AddModel(string ModelName)
        {
            if (txtModelList.Text.Length == 0)
            {
                txtModelList.Text = ModelName;
            }
            else
            {
                txtModelList.Text += Environment.NewLine + ModelName;
            }
        }
       
        #endregion
        
        #region Event Raised Commands
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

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
