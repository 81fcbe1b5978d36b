/*
 * WPF error control with a single Cancel button that raises NGMessageRoutedEvent with
 * MessageActionType.Cancel. The IOCategory passed to the constructor decides, through
 * GetMessageTitle, which title text block in the markup supplies the title. Categories without a
 * case fall back to the resource string FileIoError181.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
  public partial class MessageFileInUseError : UserControl
  {
    /// <summary>
    /// Stays at the enum's default value when the parameterless constructor is used, so
    /// GetMessageTitle then returns whatever that default maps to.
    /// </summary>
    private GlobalEnumerations.IOCategory _Category;

    public MessageFileInUseError()
    {
      InitializeComponent();
    }

    public MessageFileInUseError(GlobalEnumerations.IOCategory Category)
    {
      InitializeComponent();
      _Category = Category;
    }

    /// <summary>
    /// Returns the current Text of the block chosen by _Category, for example
    /// tbkRuleExportMessageTile.Text for RuleExport. A category outside the eight cases returns the
    /// resource string instead.
    /// </summary>
    public string GetMessageTitle()
    {
      switch (_Category)
      {
        case GlobalEnumerations.IOCategory.Configuration:
          return tbkConfiurationMessageTitle.Text;
        case GlobalEnumerations.IOCategory.ModelList:
          return tbkModelListMessageTitle.Text;
        case GlobalEnumerations.IOCategory.Plugin:
          return tbkPluginMessageTitle.Text;
        case GlobalEnumerations.IOCategory.RuleImport:
          return tbkRuleImportMessageTitle.Text;
        case GlobalEnumerations.IOCategory.RuleExport:
          return tbkRuleExportMessageTile.Text;
        case GlobalEnumerations.IOCategory.RuleLibrary:
          return tbkRuleLibraryMessageTitle.Text;
        case GlobalEnumerations.IOCategory.Image:
          return tbkImageMessageTitle.Text;
        case GlobalEnumerations.IOCategory.SMS:
          return tbkSMSMessageTitle.Text;
        default:
          return ZalvoFenRes.FileIoError181;
      }
    }

    #region Button Handlers ...

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
    }

    #endregion

    #region Private Methods ...

    /// <summary>
    /// New args per call, so each raise carries only the action passed in.
    /// </summary>
    private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
    {
      // Raise the MessageData routed event to the control's parent.
      NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
      args.Action = action;
      args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
      this.RaiseEvent(args);
    }

    #endregion
  }
}
