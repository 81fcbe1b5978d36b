using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;

using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNoDiskSpaceError : UserControl
    {
        private GlobalEnumerations.IOCategory _Category;

        /// <summary>
        /// Leaves _Category at the enum's default value, and GetMessageTitle maps that value like
        /// any other category.
        /// </summary>
        public MessageNoDiskSpaceError()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The category only selects the title; the user message stays the same for every category.
        /// </summary>
        public MessageNoDiskSpaceError(GlobalEnumerations.IOCategory Category)
        {
            InitializeComponent();

            _Category = Category;
        }

        /// <summary>
        /// Titles come from the collapsed TextBlocks in the XAML, so they change with the markup.
        /// Any category not listed here, including ones added to IOCategory later, falls back to
        /// the resource string.
        /// </summary>
        public string GetMessageTitle()
        {
            switch(_Category)
            {
                case GlobalEnumerations.IOCategory.Configuration:
                    return tbkConfiurationMessageTitle.Text;

                case GlobalEnumerations.IOCategory.ModelListing:
                    return tbkModelListMessageTitle.Text;
                    
                case GlobalEnumerations.IOCategory.Plugin:
                    return tbkPluginMessageTitle.Text;

                case GlobalEnumerations.IOCategory.RuleDataImport:
                    return tbkRuleImportMessageTitle.Text;

                case GlobalEnumerations.IOCategory.RuleDataExport:
                    return tbkRuleExportMessageTile.Text;

                case GlobalEnumerations.IOCategory.RuleLibrary:
                    return tbkRuleLibraryMessageTitle.Text;

                case GlobalEnumerations.IOCategory.Image:
                    return tbkImageMessageTitle.Text;

                case GlobalEnumerations.IOCategory.SMS:
                    return tbkSMSMessageTitle.Text;

                default:
                    return ZalvoFen.Properties.ZalvoFenRes.FileIoError181;
            }
        }

        /// <summary>
        /// Cancel is the only action this dialog can report; the host closes it when handling the
        /// routed event.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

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
    }
}
