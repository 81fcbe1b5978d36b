namespace ZalvoFen
{
    using System;
    using MeltaLor;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// User control asking the user to confirm resetting all statistics.
    /// The confirm button is enabled only while the confirmation check box is checked.
    /// </summary>
    public partial class StatisticsResetAll : UserControl
    {







        /// <summary>
        /// Standard constructor with no parameters
        /// </summary>
        public StatisticsResetAll()
        {
            InitializeComponent(); 
        }



        /// <summary>
        /// OK follows the check box. Because it starts disabled in XAML, the reset cannot be
        /// confirmed until the box has been checked.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.ClearOkButton.IsEnabled = true;


        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            this.ClearOkButton.IsEnabled = false;


        }

        /// <summary>
        /// Reports the confirmation only through the routed message event. The reset is carried out
        /// by whichever handler receives the event higher in the tree.
        /// </summary>
        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Statistics_ResetAll_Perform);

        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            
                this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Statistics_ResetAll_Cancel);

            
            

            
        }
        /// <summary>
        /// Raises a message routed event indicating the option selected by the user
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            NGMessageRoutedEventArgs NGMessageEvent = new NGMessageRoutedEventArgs();
            NGMessageEvent.Action = action;
            NGMessageEvent.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(NGMessageEvent);
        }



    }
}
