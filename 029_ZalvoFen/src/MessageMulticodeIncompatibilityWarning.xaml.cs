/*
 * Shows a warning that a plugin does not match, filling text blocks from a dictionary of
 * incompatibility details keyed by kind. The constructor picks one of two layouts. For a connected
 * scanner it shows plugin, model and firmware rows and collapses the other detail panels.
 * Otherwise it shows the plugin, config file, model and version rows and collapses the firmware
 * panel. The stored dictionary and flag let the Copy button later build a matching plain-text
 * report for the clipboard, while Close raises the shared message routed event with a NO action.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ZalvoFen.Properties;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageMulticodeIncompatibilityWarning.xaml
    /// </summary>
    public partial class MessageMulticodeIncompatibilityWarning : UserControl
    {
        /// <summary>
        /// Starts as an empty dictionary and is replaced by the caller's dictionary only when that
        /// one is not null, so the copy handler always has a non-null value to test.
        /// </summary>
        private Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> _MDFData = new Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string>();
        /// <summary>
        /// Chooses both the on-screen layout and the clipboard report format; it stays false when
        /// the constructor receives a null dictionary.
        /// </summary>
        private bool _IsConnScanner = false;
        /// <summary>
        /// A resource message followed by a fixed instruction; it heads every report put on the
        /// clipboard.
        /// </summary>
        private string GenericMsg = ZalvoFenRes.AnExactMatchingPlug_Message628 +
             Environment.NewLine + Environment.NewLine +
             "Please perform a \"Check for updates\" and retry" +
             " OR contact Fabrikam Technical Support with \"Copy to Clipboard\" text.";

        public MessageMulticodeIncompatibilityWarning(Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> MDFData, bool IsConnScanner)
        {
            this.InitializeComponent();
            // With a null or empty dictionary, every row keeps its markup text and every panel
            // stays visible, because the panels are collapsed only inside the loop.
            if (MDFData != null)
            {
                _MDFData = MDFData;
                _IsConnScanner = IsConnScanner;
                foreach (KeyValuePair<GlobalEnumerations.IncompatibleMDFInfo, string> item in MDFData)
                {
                    if (!IsConnScanner)
                    {
                        switch (item.Key)
                        {
                            case GlobalEnumerations.IncompatibleMDFInfo.DMFCode:
                                // The three version rows append the value to the label text from
                                // the markup, while the other rows replace their text outright.
                                tblDMFCodetxt.Text = tblDMFCodetxt.Text + item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.DMFEngine:
                                tblDMFEnginetxt.Text = tblDMFEnginetxt.Text + item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.DMFUI:
                                tblDMFUItxt.Text = tblDMFUItxt.Text + item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.FilterConfigFile:
                                tblConfigFiletxt.Text = item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.OlderPlugin:
                                tblOlderPlugintxt.Text = item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.RequirePlugin:
                                tblReqPlugintxt.Text = item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.ScannerModel:
                                tblScannerModeltxt.Text = item.Value;
                                break;
                        }
                        // This runs on each iteration, so any non-empty dictionary hides the
                        // firmware panel. Keys not matched above, such as ScannerFW, are ignored
                        // in this layout.
                        wpScannerFW.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // Only the plugin, model and firmware keys are shown for a connected
                        // scanner; every other key is skipped.
                        switch (item.Key)
                        {
                            case GlobalEnumerations.IncompatibleMDFInfo.OlderPlugin:
                                tblOlderPlugintxt.Text = item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.ScannerModel:
                                tblScannerModeltxt.Text = item.Value;
                                break;
                            case GlobalEnumerations.IncompatibleMDFInfo.ScannerFW:
                                // The firmware value is appended after a space to the existing
                                // label text rather than replacing it.
                                tblScannerFWtxt.Text = tblScannerFWtxt.Text + " " + item.Value;
                                break;
                        }
                        wpConfigFile.Visibility = Visibility.Collapsed;
                        wpMDFDetails.Visibility = Visibility.Collapsed;
                        wpReqPlugin.Visibility = Visibility.Collapsed;
                        wpMDFUI.Visibility = Visibility.Collapsed;
                        wpMDFEngine.Visibility = Visibility.Collapsed;
                        wpMDFCode.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Raise close clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NO);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            if (_MDFData != null)
            {
                // Each branch pairs every label with its value in on-screen order. The scanner
                // report lists plugin, model and firmware. The other report adds the required
                // plugin and config file, then tab-indented version rows.
                if (_IsConnScanner)
                {
                    Clipboard.SetText(
                        GenericMsg + Environment.NewLine + Environment.NewLine +
                        tblInternalNotes.Text + Environment.NewLine +
                        tblOlderPlugin.Text + " " + tblOlderPlugintxt.Text + Environment.NewLine +
                        tblScannerModel.Text + " " + tblScannerModeltxt.Text + Environment.NewLine +
                        tblScannerFW.Text + " " + tblScannerFWtxt.Text);
                }
                else
                {
                    Clipboard.SetText(
                        GenericMsg + Environment.NewLine + Environment.NewLine +
                        tblInternalNotes.Text + Environment.NewLine +
                        Environment.NewLine +
                        tblOlderPlugin.Text + " " + tblOlderPlugintxt.Text + Environment.NewLine +
                        tblScannerModel.Text + " " + tblScannerModeltxt.Text + Environment.NewLine +
                        tblReqPlugin.Text + " " + tblReqPlugintxt.Text + Environment.NewLine +
                        tblConfigFile.Text + " " + tblConfigFiletxt.Text + Environment.NewLine +
                        "\t" + tblDMFUI.Text + " " + tblDMFUItxt.Text + Environment.NewLine +
                        "\t" + tblDMFEngine.Text + " " + tblDMFEnginetxt.Text + Environment.NewLine +
                        "\t" + tblDMFCode.Text + " " + tblDMFCodetxt.Text);
                }
            }
        }
        
        /// <summary>
        /// Builds new args on each press, so whichever element handles the routed event reads from
        /// Action which button was pressed.
        /// </summary>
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
