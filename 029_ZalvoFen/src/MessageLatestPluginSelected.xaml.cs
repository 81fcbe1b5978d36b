/*
 * Shows a warning for a plugin whose firmware does not match the connected scanner. It fills four
 * text spans from a ScannerPlugInVersion and picks either a newer-scanner or an older-scanner
 * wording. The constructor makes that choice once and keeps copies of the four values and the MDF
 * flag in fields. The copy handler later reuses those fields to build a plain-text version for the
 * clipboard. Each button reports its choice by raising NGMessageRoutedEvent with an action, and an
 * optional MDF checkbox gates Continue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NGHelp;
using ZalvoFen.Properties;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageLatestPluginSelected : UserControl
    {
        /// <summary>
        /// The visible spans and the string fields get the same four values, so the clipboard text
        /// built later matches what the dialog displays.
        /// </summary>
        public MessageLatestPluginSelected(ScannerPlugInVersion PluginVersion, bool ShowMDFWarning)
        {
            this.InitializeComponent();
            showMDFWarning = ShowMDFWarning;

            // Clearing first means each span holds only the value added below, not whatever the
            // markup placed there.
            spnSelectedFirmware.Inlines.Clear();
            spnScannerFirmware.Inlines.Clear();
            spnSelectedPlugin.Inlines.Clear();
            spnScannerModel.Inlines.Clear();
            spnSelectedFirmware.Inlines.Add(PluginVersion.FirmwareDisplayName); 
            SelFW = PluginVersion.FirmwareDisplayName;
            spnScannerFirmware.Inlines.Add(PluginVersion.ConnectedScannerFirmware);
            ScnrFW = PluginVersion.ConnectedScannerFirmware;
            spnSelectedPlugin.Inlines.Add(PluginVersion.FullNameEx);
            SelPlugin = PluginVersion.FullNameEx;
            spnScannerModel.Inlines.Add(PluginVersion.ConnectedScannerModel);
            ScnrModel = PluginVersion.ConnectedScannerModel;
            // The state decides which of the two first messages is visible and sets
            // isNewCompatible. Any state other than the four listed falls to the default and is
            // treated like a newer scanner.
            switch (PluginVersion.CompatiblePluginState)
            {
                case GlobalEnumerations.CompatiblePluginVersionStates.PrimaryConnectedScannerIsNewer:
                case GlobalEnumerations.CompatiblePluginVersionStates.SecondaryConnectedScannerIsNewer:
                    OldVersionFirstMessage.Visibility = Visibility.Collapsed;
                    NewVersionFirstMessage.Visibility = Visibility.Visible;
                    isNewCompatible = true;
                    break;
                case GlobalEnumerations.CompatiblePluginVersionStates.PrimaryConnectedScannerIsOlder:
                case GlobalEnumerations.CompatiblePluginVersionStates.SecondaryConnectedScannerIsOlder:
                    NewVersionFirstMessage.Visibility = Visibility.Collapsed;
                    OldVersionFirstMessage.Visibility = Visibility.Visible;
                    isNewCompatible = false;
                    // Only the older-scanner cases look at the flag. The MDF text and checkbox
                    // then appear unticked, and Continue stays disabled until the checkbox
                    // handlers below enable it.
                    if (ShowMDFWarning)
                    {
                        tblMDFWarning.Visibility = Visibility.Visible;
                        cbMDFCheck.Visibility = Visibility.Visible;
                        cbMDFCheck.IsChecked = false;
                        btnContinue.IsEnabled = false;
                    }
                    break;
                default:
                    OldVersionFirstMessage.Visibility = Visibility.Collapsed;
                    NewVersionFirstMessage.Visibility = Visibility.Visible;
                    isNewCompatible = true;
                    break;
            }
            // Each branch sets the same five text elements, so all the headings and the bottom
            // text follow the one direction chosen by the switch.
            if (isNewCompatible)
            {
                tbkMessageTitle.Text = ZalvoFenRes.WarningProceedUsing_Message773;
                spnSelectedFirmwareHeading.Text = ZalvoFenRes.FirmwareInPcSCompat_Message720;
                spnScnrFWHeading.Text = ZalvoFenRes.ScannerSNewerFirmwa_Message792;
                spnSelPluginHeading.Text = ZalvoFenRes.UsePcSCompatibleOl_Message647;
                tblMSgBottom.Text = ZalvoFenRes.UseCompatibleOlder_Message578;
            }
            else
            {
                tbkMessageTitle.Text = ZalvoFenRes.WarningProceedUsing_Message772;
                spnSelectedFirmwareHeading.Text = ZalvoFenRes.FirmwareInPcSCompat_Message714;
                spnScnrFWHeading.Text = ZalvoFenRes.ScannerSOlderFirmwa_Message790;
                spnSelPluginHeading.Text = ZalvoFenRes.UsePcSCompatibleNe_Message641;
                tblMSgBottom.Text = ZalvoFenRes.UseCompatibleNewer_Message571;
            }
        }

        /// <summary>
        /// Plain-string copies of the span values, so btnCopy_Click need not read them back out of
        /// the inlines.
        /// </summary>
        private string SelFW;
        private string ScnrFW;
        private string SelPlugin;
        private string ScnrModel;
        /// <summary>
        /// FirstOldPluginMessage and FirstNewPluginMessage supply the opening paragraph of the
        /// copied text, and btnCopy_Click picks between them.
        /// </summary>
        private string FirstOldPluginMessage = ZalvoFenRes.TheConnectedScannersHasAnOlder_Message;
        private string SecondOldPLuginMessage = ZalvoFenRes.TheSelectedPlugInVe_Message975;
        private string FirstNewPluginMessage = ZalvoFenRes.TheConnectedScanner_Message943;
        private string SecondNewPLuginMessage = ZalvoFenRes.YourScannerSMayHav_Message960;
        /// <summary>
        /// Every branch of the constructor's switch assigns this, so the initial true is
        /// overwritten before any handler reads it.
        /// </summary>
        private bool isNewCompatible = true;
        /// <summary>
        /// Copied from the constructor argument; btnCopy_Click uses it to decide whether the MDF
        /// block goes into the clipboard text.
        /// </summary>
        private bool showMDFWarning;
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Continue);
        }

        /// <summary>
        /// Every button ends here. The action travels in NGMessageRoutedEventArgs raised from this
        /// control, so whatever listens for NGMessageRoutedEvent above it decides what Cancel or
        /// Continue leads to.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Rebuilds the dialog as plain text in a fixed order: the user message, the first message,
        /// four labelled values, the optional MDF block, then the bottom text.
        /// </summary>
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            string sFirstMessage;
           
            // The visibility of OldVersionFirstMessage reflects the state, because the constructor
            // left exactly one of the two first messages visible.
            if (OldVersionFirstMessage.Visibility == Visibility.Visible)
                sFirstMessage = FirstOldPluginMessage;
            else
                sFirstMessage = FirstNewPluginMessage;

            string sMDFWarning;
            // This depends only on the constructor flag, not on which state branch ran. When the
            // flag is set, the block is the warning text and then the checkbox caption, each
            // followed by a blank line.
            if (showMDFWarning)
                sMDFWarning = tblMDFWarning.Text + Environment.NewLine + Environment.NewLine + cbMDFCheck.Content.ToString() + Environment.NewLine + Environment.NewLine;
            else
                sMDFWarning = "";

            // The two branches differ only in their labels. With no MDF block, ScnrFW is followed
            // by two NewLines of its own and two more, leaving three blank lines before the bottom
            // text.
            if (isNewCompatible)
                Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine +
                             sFirstMessage + Environment.NewLine + Environment.NewLine +
                             ZalvoFenRes.UsePcSCompatibleOl_Message647 + SelPlugin + Environment.NewLine +
                             ZalvoFenRes.FirmwareInPCsCompatibleOlder + SelFW + Environment.NewLine +
                             ZalvoFenRes.ScannerModel + ScnrModel + Environment.NewLine +
                             ZalvoFenRes.ScannersNewerFirmwareNoMatching + ScnrFW + Environment.NewLine + Environment.NewLine +
                             sMDFWarning + Environment.NewLine +
                             Environment.NewLine + tblMSgBottom.Text);
            else
                Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine +
                             sFirstMessage + Environment.NewLine + Environment.NewLine +
                             ZalvoFenRes.UsePCsCompatible + SelPlugin + Environment.NewLine +
                             ZalvoFenRes.FirmwareInPCsCompatibleNewer + SelFW + Environment.NewLine +
                             ZalvoFenRes.ScannerModel + ScnrModel + Environment.NewLine +
                             ZalvoFenRes.ScannersOlderFirmwareNoMatching + ScnrFW + Environment.NewLine + Environment.NewLine +
                             sMDFWarning + Environment.NewLine +
                             Environment.NewLine + tblMSgBottom.Text);
        }

        /// <summary>
        /// Ticking the MDF checkbox re-enables Continue after the constructor disabled it.
        /// </summary>
        private void cbMDF_Checked(object sender, RoutedEventArgs e)
        {
            btnContinue.IsEnabled = true;
        }

        /// <summary>
        /// Unticking disables Continue again, so Continue is enabled only while the box is ticked.
        /// </summary>
        private void cbMDF_Unchecked(object sender, RoutedEventArgs e)
        {
            btnContinue.IsEnabled = false;
        }
    }
}
