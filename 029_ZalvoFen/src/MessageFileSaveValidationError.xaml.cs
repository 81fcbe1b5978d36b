/*
 * Code-behind for a file-save validation message control that is shared across file categories.
 * The constructor stores a category, and GetMessageTitle maps it to one of the title TextBlocks
 * defined in markup, falling back to a resource string. It follows the same pattern as the
 * invalid-path control, except that IOCategory.Stats has its own title here. Cancel raises the
 * shared NGMessage routed event with the Cancel action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using NGCompositeControls;
using static MeltaLor.GlobalEnumerations;
using System.Resources;
namespace ZalvoFen
{
    #region MessageFileSaveValidationError−

    public partial class MessageFileSaveValidationError : UserControl
    {
        /// <summary>
        /// This field stays at the enum default when the parameterless constructor is used, so
        /// GetMessageTitle then picks the case matching that default, or the fallback.
        /// </summary>
        MeltaLor.GlobalEnumerations.IOCategory _Category;
        public MessageFileSaveValidationError()
        {
            InitializeComponent();
        }

        public MessageFileSaveValidationError(MeltaLor.GlobalEnumerations.IOCategory Category)
        {
            InitializeComponent();
            _Category = Category;
        }

        /// <summary>
        /// The title is read from the Text of a markup TextBlock chosen by category. For example,
        /// IOCategory.RuleExport returns tbkRuleExportMessageTile.Text.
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
                // Stats has a dedicated title here, whereas the invalid-path control sends it to
                // the fallback.
                case MeltaLor.GlobalEnumerations.IOCategory.Stats:
                    return tbkStatsMessageTitle.Text;
                default:
                    // Any category without a case above gets the generic resource title.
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
            // The event routes up from this control so the hosting dialog can act on the action.
            this.RaiseEvent(eventargs);
        }
    }
    #endregion
}
