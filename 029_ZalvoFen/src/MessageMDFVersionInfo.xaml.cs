/*
 * Shows version information in a message control and reports the user's acknowledgement by raising
 * a routed event. A caller fills the labels through SetVersions, and the OK button raises the
 * shared message routed event with an OK action for an ancestor element to handle.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageMDFVersionInfo.xaml
    /// </summary>
    public partial class MessageMDFVersionInfo : UserControl
    {
        public MessageMDFVersionInfo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Appends each version after the label text already set in the markup, so calling this
        /// twice appends the versions twice.
        /// </summary>
        public void SetVersions(MDFGlobalData GlobalData)
        {
            // Update all tbk labels' text
            tbkRuleUI.Text = tbkRuleUI.Text + " " + GlobalData.Version;
            tbkFSEngine.Text = tbkFSEngine.Text + " " + GlobalData.FSVersion;
            tbkBB.Text = tbkBB.Text + " " + GlobalData.BuildBlksVersion;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Raise ok clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);            
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Raise NG Message dialog's routed event
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
