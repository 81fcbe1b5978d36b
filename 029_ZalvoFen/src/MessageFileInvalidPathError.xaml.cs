/*
 * Code-behind for an invalid-path message control used by several file categories. The category
 * passed to the constructor is stored and later picks which of the markup's title texts
 * GetMessageTitle returns. Categories with no title of their own get a shared resource string.
 * Cancel raises the shared NGMessage routed event with MessageActionType.Cancel for the hosting
 * dialog to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using NGCompositeControls;

namespace ZalvoFen
{
    #region MessageFileInvalidPathError−

    public partial class MessageFileInvalidPathError : UserControl
    {
       /// <summary>
       /// Only the category constructor sets this field. With the parameterless constructor it
       /// keeps the enum's default value, and GetMessageTitle returns whichever case matches that
       /// value, or else the fallback.
       /// </summary>
       MeltaLor.GlobalEnumerations.IOCategory _Category;
       
       public MessageFileInvalidPathError()
        {
            InitializeComponent();
        }

        public MessageFileInvalidPathError(MeltaLor.GlobalEnumerations.IOCategory Category)
        {
            InitializeComponent();
            _Category = Category;
        }

        /// <summary>
        /// The title comes from the Text of a TextBlock declared in markup, so the wording can
        /// change without touching this switch. For example, IOCategory.Plugin returns
        /// tbkPluginMessageTitle.Text.
        /// </summary>
        public string GetMessageTitle()
        {
            switch (_Category)
            {
                case MeltaLor.GlobalEnumerations.IOCategory.Configuration:
                    return tbkConfiurationMessageTitle.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.Modellist:
                    return tbkModelListMessageTitle.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.Plugin:
                    return tbkPluginMessageTitle.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.RuleImport:
                    return tbkRuleImportMessageTitle.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.RuleExport:
                    return tbkRuleExportMessageTile.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.RuleLibrary:
                    return tbkRuleLibraryMessageTitle.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.Image:
                    return tbkImageMessageTitle.Text;
                case MeltaLor.GlobalEnumerations.IOCategory.SMS:
                    return tbkSMSMessageTitle.Text;
                default:
                    // This covers every category not listed above, IOCategory.Stats included,
                    // which is why those categories share one generic title.
                    return ZalvoFen.Properties.ZalvoFenRes.FileIoError181;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventargs = new NGMessageRoutedEventArgs();
            eventargs.Action = action;
            eventargs.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            // The event is raised from this control so that it routes up to the element hosting
            // the dialog.
            this.RaiseEvent(eventargs);
        }
    }
    #endregion
}
