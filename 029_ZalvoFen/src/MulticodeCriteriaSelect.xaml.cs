/*
 * Edits the multicode criteria of either a scanner's preferred symbol or an MDFRule. These
 * criteria are code lengths, the strings to match and their position, and for rules the
 * pattern-match outputs. The constructor flag picks the mode once. The caller passes the rule with
 * SetRule, then the scanner with SetScannerObj, which snapshots the current criteria into private
 * fields and binds the controls to the live object. Save checks memory through RefreshMemory;
 * Cancel, or a Save over the limit, writes the snapshot back, and every outcome is reported
 * through a routed event.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using System;
using DorriLia;
using ZalvoFen.Properties;
using System.Linq;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MulticodeCriteriaSelect.xaml
    /// </summary>
    public partial class MulticodeCriteriaSelect
    {
        /// <summary>
        /// Scanner whose MDFParameterCat supplies the preferred symbol, the global option lists,
        /// the memory figure and the memory check; Save calls RefreshMemory on it in both modes, so
        /// it must be set even when a rule is edited.
        /// </summary>
        Scanner DOMScannerObj;
        /// <summary>
        /// Rule edited when IsPrefSymbol is false; stays null until SetRule is called.
        /// </summary>
        MDFRule CurrRule;
        bool IsPrefSymbol;
        /// <summary>
        /// Snapshot filled by BackUpSettingsPS or BackUpSettingsMDFRule and handed back by the
        /// revert methods; ptnMatch, outputMatch and notPartMatch are filled only in rule mode, and
        /// notPartMatch holds OutputIfNotMatch.
        /// </summary>
        int codeLengthSel, bCLen1, bCLen2, bCLen3, stringMatchSel, stringMatchPos, outputMatch, notPartMatch;
        string strMatch1, strMatch2, strMatch3;
        bool ptnMatch;

        public MulticodeCriteriaSelect(bool isPrefSymbol)
        {
            InitializeComponent();

            IsPrefSymbol = isPrefSymbol;
            if(IsPrefSymbol)
            {
                // A width of 0 collapses the pattern-match column and its spacer; the
                // preferred-symbol snapshot and revert carry no pattern-match values either.
                grdColPatterMatch.Width = new System.Windows.GridLength(0);
                grdMiddleBreak.Width = new System.Windows.GridLength(0);
                tbkMessageTitle.Text = ZalvoFenRes.PreferredSymbolCrite_Message486;
            }
            else
            {
                grdColPatterMatch.Width = new System.Windows.GridLength(300);
                grdMiddleBreak.Width = new System.Windows.GridLength(20);
                tbkMessageTitle.Text = ZalvoFenRes.Criteria120;
            }
            spnStringPosition.Value = 1;
            // The handlers that reset code lengths are not attached here but in
            // MulticodeDialog_Loaded.
            Loaded += MulticodeDialog_Loaded;
        }

        /// <summary>
        /// In rule mode this must come before SetScannerObj, because the snapshot reads CurrRule
        /// and CreateBinder binds nothing while it is null.
        /// </summary>
        public void SetRule(MDFRule CurrentRule)
        {
            CurrRule = CurrentRule;
        }

        public void SetScannerObj(Scanner ScannerObj)
        {
            // The snapshot is taken before CreateBinder binds the controls, so it holds the values
            // from before any edit; calling this again replaces the snapshot with whatever values
            // are current then.
            DOMScannerObj = ScannerObj;
            if(IsPrefSymbol)
                BackUpSettingsPS();
            else
                BackUpSettingsMDFRule();

            CreateBinder();
        }

        /// <summary>
        /// Restores the snapshot, then detaches both handlers, so afterwards the combo box and
        /// first spinner no longer run the code-length logic.
        /// </summary>
        public void RevertChanges()
        {
            if (IsPrefSymbol)
                RevertPSChanges();
            else
                RevertRuleCardChanges();

            cbCodeLengths.SelectionChanged -= cbCodeLength_SelectionChanged;
            spnCodeLengthValue1.ValueChanged -= CodeLength1_ValueChanged;
        }

        public void CreateBinder()
        {
            // In preferred-symbol mode nothing is bound unless the scanner and its category exist
            // and the category reports IsValid; rule mode only needs a non-null CurrRule.
            if(IsPrefSymbol)
            {
                if (DOMScannerObj != null && DOMScannerObj.MDFParameterCat != null && DOMScannerObj.MDFParameterCat.IsValid)
                {
                    List<string> CodeLenCond = new List<string>();
                    // Only the condition names are listed, in the order of
                    // CodeLengthConditions.Values, so SelectedIndex is the position that
                    // cbCodeLength_SelectionChanged and CodeLength1_ValueChanged switch on.
                    CodeLenCond.AddRange(DOMScannerObj.MDFParameterCat.GlobalData.CodeLengthConditions.Values.Select(item => item.Name));

                    cbCodeLengths.ItemsSource = CodeLenCond;
                    cbStringStartingPositions.ItemsSource = DOMScannerObj.MDFParameterCat.GlobalData.StringAtPositionOptions.Values;
                    // The preferred symbol is given the category's GlobalData before it becomes
                    // the DataContext.
                    DOMScannerObj.MDFParameterCat.PreferredSymbol.GlobalData = DOMScannerObj.MDFParameterCat.GlobalData;
                    MainCriteriaLayout.DataContext = DOMScannerObj.MDFParameterCat.PreferredSymbol;
                }
            }
            else
            {
                if (CurrRule != null)
                {
                    List<string> CodeLenCond = new List<string>();
                    List<string> PatternMatchConditions = new List<string>();
                    CodeLenCond.AddRange(CurrRule.GlobalData.CodeLengthConditions.Values.Select(item => item.Name));
                    PatternMatchConditions.AddRange(CurrRule.GlobalData.PatternMatchConditions.Values.Select(item => item.Name));

                    cbCodeLengths.ItemsSource = CodeLenCond;

                    //Remove Last Item in OutputIfMatch
                    if (PatternMatchConditions.Count > 2)
                    {
                        // With four conditions, Take(3) offers the first three here while
                        // cbNotPartOfMatch keeps all four; with two or fewer, both boxes get the
                        // same full list.
                        cbOutputIfMatch.ItemsSource = PatternMatchConditions.Take(PatternMatchConditions.Count - 1);
                    }
                    else
                    {
                        cbOutputIfMatch.ItemsSource = PatternMatchConditions;
                    }

                    cbNotPartOfMatch.ItemsSource = PatternMatchConditions;
                    cbStringStartingPositions.ItemsSource = CurrRule.GlobalData.StringAtPositionOptions.Values;
                    MainCriteriaLayout.DataContext = CurrRule;
                }
            }
        }

        private void RevertPSChanges()
        {
            // Rebuilds the three barcode lengths and three match strings in the index order they
            // were read; no pattern-match values are passed.
            DOMScannerObj.MDFParameterCat.UpdatePSCriteria
                (
                new List<int> { bCLen1, bCLen2, bCLen3 }, 
                codeLengthSel,
                new List<string> { strMatch1, strMatch2, strMatch3 },
                stringMatchPos,
                stringMatchSel 
                );
        }

        void MulticodeDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Attaching only on Loaded keeps changes made before the dialog loads, such as the
            // binding done by CreateBinder, from running the reset logic and overwriting the
            // stored lengths.
            cbCodeLengths.SelectionChanged += cbCodeLength_SelectionChanged;
            spnCodeLengthValue1.ValueChanged += CodeLength1_ValueChanged;
            // Exactly one radio button ends checked: when rbReqForMatch is false or null,
            // rbNotReqForMatch is checked.
            if (rbReqForMatch.IsChecked == true)
            {
                rbNotReqForMatch.IsChecked = false;
            }
            else
            {
                rbNotReqForMatch.IsChecked = true;
            }
        }

        private void RevertRuleCardChanges()
        {
            // Same restore as RevertPSChanges, plus the pattern-match flag and the two output
            // selections.
            CurrRule.UpdateCriteria
                (
                new List<int> { bCLen1, bCLen2, bCLen3 },
                codeLengthSel,
                new List<string> { strMatch1, strMatch2, strMatch3 },
                stringMatchPos,
                stringMatchSel,
                ptnMatch,
                outputMatch,
                notPartMatch
                );
        }

        private void BackUpSettingsPS()
        {
            // Reads indices 0 to 2 of BarcodeLength and StringToMatch, so both must hold at least
            // three entries.
            var PrefSym = DOMScannerObj.MDFParameterCat.PreferredSymbol;

            this.codeLengthSel = PrefSym.CodeLengthSelection;
            this.bCLen1 = PrefSym.BarcodeLength[0];
            this.bCLen2 = PrefSym.BarcodeLength[1];
            this.bCLen3 = PrefSym.BarcodeLength[2];
            this.strMatch1 = PrefSym.StringToMatch[0];
            this.strMatch2 = PrefSym.StringToMatch[1];
            this.strMatch3 = PrefSym.StringToMatch[2];
            this.stringMatchSel = PrefSym.StringToMatchSelection;
            this.stringMatchPos = PrefSym.StringToMatchPosition;
        }

        private void BackUpSettingsMDFRule()
        {
            // Besides the fields the preferred-symbol backup reads, this also stores PatternMatch,
            // OutputIfMatch and OutputIfNotMatch.
            this.codeLengthSel = CurrRule.CodeLengthSelection;
            this.bCLen1 = CurrRule.BarcodeLength[0];
            this.bCLen2 = CurrRule.BarcodeLength[1];
            this.bCLen3 = CurrRule.BarcodeLength[2];
            this.strMatch1 = CurrRule.StringToMatch[0];
            this.strMatch2 = CurrRule.StringToMatch[1];
            this.strMatch3 = CurrRule.StringToMatch[2];
            this.stringMatchSel = CurrRule.StringToMatchSelection;
            this.stringMatchPos = CurrRule.StringToMatchPosition;
            this.ptnMatch = CurrRule.PatternMatch;
            this.outputMatch = CurrRule.OutputIfMatch;
            this.notPartMatch = CurrRule.OutputIfNotMatch;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Detached first so that nothing changing the lengths during the memory check or the
            // revert runs the reset logic; RevertChanges removes them again, which does nothing
            // once they are gone.
            cbCodeLengths.SelectionChanged -= cbCodeLength_SelectionChanged;
            spnCodeLengthValue1.ValueChanged -= CodeLength1_ValueChanged;

            // On Memory_Exceeded the user is told, the edits are undone and the caller gets a
            // Cancel with no payload, just as with the Cancel button; any other return code counts
            // as success.
            if(DOMScannerObj.MDFParameterCat.RefreshMemory() == GlobalEnumerations.MDFReturnCodes.Memory_Exceeded)
            {
                ShowEditRuleMemoryExceedDialog();
                RevertChanges();

                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MulticodeCriteriaSelect, GlobalEnumerations.ConfigDialogAction.Cancel, null));
            }
            else
            {
                // The Ok payload is the whole scanner in preferred-symbol mode and the edited rule
                // otherwise.
                if (IsPrefSymbol)
                    RaiseNGDialogRoutedEvent
                        (
                        new ZalvoFenRoutedEventSource
                            (
                            GlobalEnumerations.LoadDialogType.MulticodeCriteriaSelect,
                            GlobalEnumerations.ConfigDialogAction.Ok,
                            DOMScannerObj
                            )
                        );
                else
                    RaiseNGDialogRoutedEvent
                        (
                        new ZalvoFenRoutedEventSource
                            (
                            GlobalEnumerations.LoadDialogType.MulticodeCriteriaSelect,
                            GlobalEnumerations.ConfigDialogAction.Ok,
                            CurrRule
                             )
                        );
            }
        }

        private void ShowEditRuleMemoryExceedDialog()
        {
            MessageDialog messageDialogObj = new MessageDialog();
            // The category's current Memory value is passed as text for the message.
            messageDialogObj.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFRule_MemoryLimit, DOMScannerObj.MDFParameterCat.Memory.ToString());
            messageDialogObj.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            // ShowDialog blocks until the message is closed, so the revert in btnSave_Click runs
            // only after the user dismisses it.
            messageDialogObj.ShowDialog();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RevertChanges();

            // Notify the main window that this dialog is completed.
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MulticodeCriteriaSelect, GlobalEnumerations.ConfigDialogAction.Cancel, null));
        }

        private void btnTrigger_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog dispConfigDialog = new ConfigPopupDialog();
            dispConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
            // Only the text of the first match string is handed to the popup, as
            // BarcodeStringData.
            dispConfigDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.BarcodeStringData, txtStringMatch1.Text);
            dispConfigDialog.ShowDialog();
        }

        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            // Raise routed event once Criteria button is pressed
            ZalvoFenRoutedEventArgs arg = new ZalvoFenRoutedEventArgs();
            // The dialog type, action and payload (null on cancel) travel in NGDialogReturnObject;
            // RoutedEvent must be set before RaiseEvent starts the route at this control.
            arg.NGDialogReturnObject = EventSource;
            arg.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            RaiseEvent(arg);
        }

        void cbCodeLength_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All three spinners are zeroed and the third-length note hidden first, so every case
            // starts from the same state; only case 6 shows the note again.
            spnCodeLengthValue1.LowerRange = 0;
            spnCodeLengthValue2.LowerRange = 0;
            spnCodeLengthValue3.LowerRange = 0;

            spnCodeLengthValue1.Value = 0;
            spnCodeLengthValue2.Value = 0;
            spnCodeLengthValue3.Value = 0;
            tblLength3Note.Visibility = Visibility.Hidden;

            switch (cbCodeLengths.SelectedIndex)
            {
                case 1:
                case 2: 
                case 3: 
                case 4: // 1, 2, 3, and "Any Length Not Zero" 4
                    {
                        // Only spinner 1 is used and must be at least 1; the other two stay at 0.
                        spnCodeLengthValue1.LowerRange = 1;
                        spnCodeLengthValue2.LowerRange = 0;
                        spnCodeLengthValue3.LowerRange = 0;

                        spnCodeLengthValue1.Value = 1;
                        spnCodeLengthValue2.Value = 0;
                        spnCodeLengthValue3.Value = 0;
                        break;
                    }
                case 5: //Any length from x to y
                    {
                        spnCodeLengthValue1.LowerRange = 1;
                        spnCodeLengthValue2.LowerRange = 1;
                        spnCodeLengthValue3.LowerRange = 0;

                        spnCodeLengthValue1.Value = 1;
                        spnCodeLengthValue2.Value = 1;
                        spnCodeLengthValue3.Value = 0;
                        if(IsPrefSymbol)
                        {
                            // Spinner 1 stops one below the maximum so spinner 2 can always hold a
                            // larger value; with a maximum of 48 the ranges are 1 to 47 and 2 to
                            // 48.
                            spnCodeLengthValue1.UpperRange = DOMScannerObj.MDFParameterCat.GlobalData.MaxBarcodeLength - 1;
                            spnCodeLengthValue2.UpperRange = DOMScannerObj.MDFParameterCat.GlobalData.MaxBarcodeLength;
                        }
                        else
                        {
                            spnCodeLengthValue1.UpperRange = CurrRule.GlobalData.MaxBarcodeLength - 1;
                            spnCodeLengthValue2.UpperRange = CurrRule.GlobalData.MaxBarcodeLength;
                        }

                        // With both values just set to 1, this lifts spinner 2 to 2 and its lower
                        // range to 2, keeping "from" strictly below "to".
                        if (spnCodeLengthValue1.Value >= spnCodeLengthValue2.Value)
                        {
                            spnCodeLengthValue2.Value = spnCodeLengthValue1.Value + 1;
                        }
                        spnCodeLengthValue2.LowerRange = spnCodeLengthValue1.Value + 1;
                        break;
                    }
                case 6: // Two separated lengths
                    {
                        spnCodeLengthValue1.LowerRange = 1;
                        spnCodeLengthValue2.LowerRange = 1;
                        spnCodeLengthValue3.LowerRange = 0;

                        spnCodeLengthValue1.Value = 1;
                        // The two separate lengths start at 1 and 2 so they differ; the third
                        // spinner stays 0 and the note explains it.
                        spnCodeLengthValue2.Value = 2;
                        spnCodeLengthValue3.Value = 0;
                        tblLength3Note.Visibility = Visibility.Visible;
                        break;
                    }
                default:
                    {
                        // Reached for any other index, including 0 or -1 when nothing is selected;
                        // both spinners start at 1, and in rule mode only spinner 1 gets a new
                        // upper range.
                        spnCodeLengthValue1.LowerRange = 1;
                        spnCodeLengthValue2.LowerRange = 1;
                        spnCodeLengthValue3.LowerRange = 0;

                        spnCodeLengthValue1.Value = 1;
                        spnCodeLengthValue2.Value = 1;
                        spnCodeLengthValue3.Value = 0;
                        if (IsPrefSymbol)
                        {
                            spnCodeLengthValue1.UpperRange = DOMScannerObj.MDFParameterCat.GlobalData.MaxBarcodeLength;
                            spnCodeLengthValue2.UpperRange = DOMScannerObj.MDFParameterCat.GlobalData.MaxBarcodeLength;
                        }
                        else
                        {
                            spnCodeLengthValue1.UpperRange = CurrRule.GlobalData.MaxBarcodeLength;
                        }
                        break;
                    }
            }
        }

        void CodeLength1_ValueChanged(object sender, double Value)
        {
            try
            {
                // Only the range condition links the spinners: raising spinner 1 to 7 while
                // spinner 2 is 5 sets spinner 2's lower range to 8 and its value to 8.
                if (cbCodeLengths.SelectedIndex == 5)
                {
                    spnCodeLengthValue2.LowerRange = spnCodeLengthValue1.Value + 1;
                    if(spnCodeLengthValue1.Value >= spnCodeLengthValue2.Value)
                    {
                        spnCodeLengthValue2.Value = spnCodeLengthValue1.Value + 1;
                    }
                }
            }
            catch (Exception)
            {
                //THIS ERROR CAN BE IGNORED
            }
        }

        private void btnOutputNoMatch_Click(object sender, RoutedEventArgs e)
        {
            // Reads CurrRule's GlobalData, so it depends on a rule having been set.
            bool isSettingEnabled = CurrRule.GlobalData.IsAdvSettings;
            MessageDialog messageDialogObj = new MessageDialog();
            // Same message type as btnOutputMatch_Click, but with false and the rule's
            // IsAdvSettings flag in place of true and false.
            messageDialogObj.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFRuleCard_OutputInfo, false, isSettingEnabled);
            messageDialogObj.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
            messageDialogObj.ShowDialog();
        }

        private void btnOutputMatch_Click(object sender, RoutedEventArgs e) // Output Match Info
        {
            MessageDialog messageDialogObj = new MessageDialog();
            messageDialogObj.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFRuleCard_OutputInfo, true, false);
            messageDialogObj.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialogObj.ShowDialog();
        }

        private void btnPatternMatch_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog messageDialogObj = new MessageDialog();
            // Pattern-match help is shown with a null extra argument and, like the other info
            // buttons, as a modal dialog owned by the main window.
            messageDialogObj.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFRuleCard_Pattern, null);
            messageDialogObj.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialogObj.ShowDialog();
        }
    }
}
