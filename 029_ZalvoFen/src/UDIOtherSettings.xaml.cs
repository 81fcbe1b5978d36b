/*
 * Edits the UDI "other settings" of a scanner's UdiParameterCat: decimal-point replacement,
 * discarding barcodes that do not match the UDI rule, data transmission, AI number and parenthesis
 * display, and the date field. The constructor branches on whether the selected parsing standard
 * is GS1 Digital Link. In that mode it swaps the Digital Link values into the shared properties
 * the controls bind to, and keeps a closure that puts the original shared values back. Radio
 * choices for decimal point and, outside Digital Link, discard barcodes are held in fields and
 * written only on OK. Other controls write straight into the bound object. OK and Cancel both
 * raise a routed message for the host to act on.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using NGHelp;
using NGReportGen;
using NGScannerCommunication;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UDIOtherSettings.xaml
    /// </summary>
    public partial class UDIOtherSettings : UserControl
    {
        /// <summary>
        /// -1 means nothing chosen yet. The constructor replaces it with the selected option's
        /// value or the global default.
        /// </summary>
        private int SelectedDecimalPointOption { get; set; } = -1;
        private int SelectedDiscardBarcodeOption { get; set; } = -1;
        private int SelectedGs1DigiLinkDiscardBarcodeOption { get; set; } = -1;
        private int SelectedDateOption { get; set; } = -1;
        string DecimalPointRadioGroupName = "DECIMAL_POINT";
        string DiscardBarcodesRadioGroupName = "DISCARD_BARCODE";
        /// <summary>
        /// The same object as DOMScannerObj.UdiParameterCat and the data context. Changes made
        /// through it are seen by the bindings.
        /// </summary>
        UDIParsingParaCat localUidParaCat = null;
        Scanner DOMScannerObj = null;
        /// <summary>
        /// Set only in Digital Link mode. Outside that mode it stays null, so OK and Cancel skip
        /// the restore.
        /// </summary>
        Action restoreSharedSettings = null;

        public UDIOtherSettings(Scanner objScnner)
        {
            DOMScannerObj = objScnner; ;
            InitializeComponent();
            DataContext = objScnner.UdiParameterCat;
            localUidParaCat = objScnner.UdiParameterCat;

            // The first option flagged IsSelected wins. If none is flagged, the global
            // decimal-point default is used instead.
            UDIOtherSettingsOption selectedDecimalPointOption = (from x in objScnner.UdiParameterCat.DecimalPointContentOptions where x.IsSelected == true select x).FirstOrDefault();
            SelectedDecimalPointOption = selectedDecimalPointOption == null ? objScnner.UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.DecimalPointDefaultValue : selectedDecimalPointOption.Value;

            if (objScnner != null && objScnner.UdiParameterCat.SelectedParsingStandard.Index == (int)GlobalEnumerations.ParsingStandards.GS1DIGITALLINKS)
            {
                // Clears every selection first so that only the option matching the Digital Link
                // value ends up selected.
                foreach (UDIOtherSettingsOption item in objScnner.UdiParameterCat.DiscardBarcodesOptions)
                {
                    item.IsSelected = false;
                }
                // A stored -1 means unset and is replaced by the Digital Link default. For
                // example, with -1 stored and a default of 2, the value becomes 2 and the option
                // whose Value is 2 is selected below.
                objScnner.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = (objScnner.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue == -1) ? objScnner.UdiParameterCat.GlobalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesGs1DigiLinkDefaultValue : objScnner.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue;
                UDIOtherSettingsOption isDefaultSelectesDigiLink = (from x in objScnner.UdiParameterCat.DiscardBarcodesOptions where x.Value.Equals(objScnner.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue) select x).FirstOrDefault();
                if (isDefaultSelectesDigiLink != null) { isDefaultSelectesDigiLink.IsSelected = true; };
                UDIOtherSettingsOption isDefaultSelectesDigiLink1 = (from x in objScnner.UdiParameterCat.DiscardBarcodesOptions where x.Value.Equals(1) select x).FirstOrDefault();
                // The options with values 1 and 0 are disabled here, so in this mode they can no
                // longer be chosen.
                if (isDefaultSelectesDigiLink1 != null) { isDefaultSelectesDigiLink1.IsEnabled = false; };
                UDIOtherSettingsOption isDefaultSelectesDigiLink0 = (from x in objScnner.UdiParameterCat.DiscardBarcodesOptions where x.Value.Equals(0) select x).FirstOrDefault();
                if (isDefaultSelectesDigiLink0 != null) { isDefaultSelectesDigiLink0.IsEnabled = false; };
                // These copies are taken before the Digital Link values overwrite the shared
                // properties. OK and Cancel run the closure to put them back.
                var savedDataTransmission = localUidParaCat.ChangeDataTransmissionOption;
                var savedIncludeNumber = localUidParaCat.IncludeNumberInAI;
                var savedIncludeParanthesis = localUidParaCat.IncludeParanthesisInAI;
                restoreSharedSettings = () =>
                {
                    localUidParaCat.ChangeDataTransmissionOption = savedDataTransmission;
                    localUidParaCat.IncludeNumberInAI = savedIncludeNumber;
                    localUidParaCat.IncludeParanthesisInAI = savedIncludeParanthesis;
                };
                localUidParaCat.ChangeDataTransmissionOption = localUidParaCat.ChangeDataTransmissionOptionGs1DigitalLink;
                // The no-change radio is checked when the option is off. In this mode it is
                // disabled, so it cannot be chosen.
                rdoDataTransmissionOptionNoChange.IsChecked = !localUidParaCat.ChangeDataTransmissionOption;
                rdoDataTransmissionOptionNoChange.IsEnabled = false;
                spIccbaaHibcc.Visibility = Visibility.Collapsed;
                // Marks the option equal to the Digital Link default with "(Default)" and strips
                // the mark from every other option. Checking first keeps the mark from being added
                // twice.
                foreach (var item in objScnner.UdiParameterCat.DiscardBarcodesOptions)
                {
                    if (item.Value.Equals(objScnner.UdiParameterCat.GlobalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesGs1DigiLinkDefaultValue))
                    {
                        if (!item.Name.Contains("(Default)"))
                        {
                            item.Name = item.Name + " (Default)";
                        }

                    }
                    else
                    {
                        if (item.Name.Contains("(Default)"))
                        {
                            item.Name = item.Name.Replace("(Default)", "");
                        }

                    }
                }
                DiscardBarcodesFormat.ItemsSource = CollectionViewSource.GetDefaultView(objScnner.UdiParameterCat.DiscardBarcodesOptions);
                // The AI number and parenthesis checkboxes bind to the shared properties, so they
                // now show the Digital Link values. OK copies them back to the Digital Link
                // fields.
                objScnner.UdiParameterCat.IncludeNumberInAI = objScnner.UdiParameterCat.IncludeNumberInAIForGS1DL;
                objScnner.UdiParameterCat.IncludeParanthesisInAI = objScnner.UdiParameterCat.IncludeParanthesisInAIForGS1DL;
                DataTransLine1.Text = ZalvoFen.Properties.ZalvoFenRes.UDI_GS1DLDataTransmissionOption1Line1;
                DataTransLine2.Text = ZalvoFen.Properties.ZalvoFenRes.UDI_GS1DLDataTransmissionOption2Line1;
            }
            else
            {
                UDIOtherSettingsOption selectedDiscardBarcodeOption = (from x in objScnner.UdiParameterCat.DiscardBarcodesOptions where x.IsSelected == true select x).FirstOrDefault();
                // Same fallback as for the decimal point, using the general discard default
                // instead of the Digital Link one.
                SelectedDiscardBarcodeOption = selectedDiscardBarcodeOption == null ? objScnner.UdiParameterCat.GlobalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesDefaultValue : selectedDiscardBarcodeOption.Value;
                rdoDataTransmissionOptionNoChange.IsChecked = !localUidParaCat.ChangeDataTransmissionOption;
                rdoDataTransmissionOptionNoChange.IsEnabled = true;
                spIccbaaHibcc.Visibility = Visibility.Visible;
                DiscardBarcodesFormat.ItemsSource = CollectionViewSource.GetDefaultView(objScnner.UdiParameterCat.DiscardBarcodesOptions);
            }
            // Like the data transmission radio, the no-change date radio is checked when the
            // date-change flag is false.
            rdoDateFieldNoChange.IsChecked = !localUidParaCat.ChangeDateFieldDate;

            DecimalPointFormat.ItemsSource = CollectionViewSource.GetDefaultView(objScnner.UdiParameterCat.DecimalPointContentOptions);
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The sender's DataContext is the option item generated from an ItemsSource. Radio
            // buttons bound to other data give null and are ignored.
            UDIOtherSettingsOption selectedOption = (sender as RadioButton).DataContext as UDIOtherSettingsOption;
            if (selectedOption != null)
            {
                if (selectedOption.GroupName == DecimalPointRadioGroupName)
                {
                    SelectedDecimalPointOption = selectedOption.Value;
                    foreach (UDIOtherSettingsOption item in localUidParaCat.DecimalPointContentOptions)
                    {
                        // Keeps exactly the options whose Value equals the chosen value flagged as
                        // selected, so the held choice and the flags agree.
                        item.IsSelected = item.Value == (int)SelectedDecimalPointOption;
                    }
                    // Setting ItemsSource to the same view would not change the property. Clearing
                    // it first makes the list regenerate from the updated IsSelected flags.
                    DecimalPointFormat.ItemsSource = null;
                    DecimalPointFormat.ItemsSource = CollectionViewSource.GetDefaultView(localUidParaCat.DecimalPointContentOptions);
                }
                else if (selectedOption.GroupName == DiscardBarcodesRadioGroupName)
                {
                    if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.Index == (int)GlobalEnumerations.ParsingStandards.GS1DIGITALLINKS)
                    {
                        SelectedGs1DigiLinkDiscardBarcodeOption = selectedOption.Value;
                        foreach (UDIOtherSettingsOption item in localUidParaCat.DiscardBarcodesOptions)
                        {
                            item.IsSelected = item.Value == (int)SelectedGs1DigiLinkDiscardBarcodeOption;
                        }
                        // In Digital Link mode the choice is written to the parameter object at
                        // once rather than held for OK.
                        DOMScannerObj.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = SelectedGs1DigiLinkDiscardBarcodeOption;
                    }
                    else
                    {
                        SelectedDiscardBarcodeOption = selectedOption.Value;
                        foreach (UDIOtherSettingsOption item in localUidParaCat.DiscardBarcodesOptions)
                        {
                            item.IsSelected = item.Value == (int)SelectedDiscardBarcodeOption;
                        }
                    }
                    DiscardBarcodesFormat.ItemsSource = null;
                    DiscardBarcodesFormat.ItemsSource = CollectionViewSource.GetDefaultView(localUidParaCat.DiscardBarcodesOptions);
                }
            }
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The parenthesis flag is cleared whenever the AI number is not included, so
            // parentheses are never kept without the number. In Digital Link mode the shared flags
            // hold the Digital Link values at this point, so the copies made below already follow
            // this rule.
            if (!DOMScannerObj.UdiParameterCat.IncludeNumberInAI) {
                DOMScannerObj.UdiParameterCat.IncludeParanthesisInAI = false;
            }

            if (!DOMScannerObj.UdiParameterCat.IncludeNumberInAIForGS1DL)
            {
                DOMScannerObj.UdiParameterCat.IncludeParanthesisInAIForGS1DL = false;
            }

            // The decimal-point choice is written in both modes.
            localUidParaCat.ReplaceDecimalPointsValue = SelectedDecimalPointOption;
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandard.Index == (int)GlobalEnumerations.ParsingStandards.GS1DIGITALLINKS)
            {
                // In Digital Link mode the shared values are copied into the Digital Link fields,
                // so they hold whatever the shared controls showed at OK.
                localUidParaCat.ChangeDataTransmissionOptionGs1DigitalLink = localUidParaCat.ChangeDataTransmissionOption;
                localUidParaCat.IncludeParanthesisInAIForGS1DL = localUidParaCat.IncludeParanthesisInAI;
                localUidParaCat.IncludeNumberInAIForGS1DL = localUidParaCat.IncludeNumberInAI;
                // After the Digital Link fields have taken the shown values, the shared properties
                // return to their values from before the constructor swapped them.
                if (restoreSharedSettings != null) restoreSharedSettings();
            }
            else
            {
                // Outside Digital Link mode, the discard choice is written only here, on OK.
                localUidParaCat.DiscardBarcodesNotMatchingWithUdiRuleValue = SelectedDiscardBarcodeOption;
            }

            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        /// <summary>
        /// Cancel writes no held choices; in Digital Link mode it puts back the shared values the
        /// constructor replaced. Other changes made through bindings or in Digital Link mode stay
        /// in effect.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only Digital Link mode sets the closure, so in the other mode this line does
            // nothing.
            if (restoreSharedSettings != null) restoreSharedSettings();

            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(eventArg);
        }

        private void btnParanthesisInAIWT_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog messageDialog = new MessageDialog();
            // Opens a modal information dialog about parentheses in AIs, owned by the
            // application's main window, and passes it the scanner.
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WizardParanthesisInfo, DOMScannerObj);
            messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }

        private void DateFieldRadio_Checked(object sender, RoutedEventArgs e)
        {
            // Runs for either date radio. The flag is true whenever the no-change radio is not
            // checked.
            localUidParaCat.ChangeDateFieldDate = !(bool)rdoDateFieldNoChange.IsChecked;
        }
    }
}
