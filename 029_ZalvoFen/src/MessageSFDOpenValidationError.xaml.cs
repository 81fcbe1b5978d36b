using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageSFDOpenValidationError : UserControl
    {
        #region Constructors
        /// <summary>
        /// Convenient constructor that sets the title and main line of the user control.
        /// </summary>
        /// <param name="isSFD">True for a staging package, false for a statistics file</param>
        public MessageSFDOpenValidationError(bool isSFD)
        {
            // The title and main line are chosen from resources according to isSFD: true selects
            // the staging-package texts, false the statistics-file texts.
            this.InitializeComponent();            

            if (isSFD == true)
            {
                this.tbkMessageTitle.Text = Properties.ZalvoFenRes.OpenStagingPackageE_Message497;
                this.spnMainLine.Text = Properties.ZalvoFenRes.TheFileYouAreAttempt_Message873;
            }
            else
            {
                this.tbkMessageTitle.Text = Properties.ZalvoFenRes.OpenStatisticsFileE_Message498;
                this.spnMainLine.Text = Properties.ZalvoFenRes.TheFileYouAreAttempt_Message853;
            }
        }
        #endregion
     
        #region Public Methods

        /// <summary>
        /// Set the given text as the text to show for the next SFD name.  Firstly it clears the
        /// collection of inlines.
        /// </summary>
        public void SetSFDFileName(string FileName)
        {
            // Clearing the span first means repeated calls replace the file name instead of
            // appending to it; the name is shown in bold after the main line.
            this.spnFileName.Inlines.Clear();
            this.spnFileName.Inlines.Add(FileName);
        }
        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        #endregion

        #region Private Methods

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();

            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }

        #endregion
    }
    
}
