/*
 * Binds a shared Scanner's UDI parameter catalog to a header control and keeps a set of raw
 * scanner parameters in step with the UI. SetScanner must be called first. It stores the scanner,
 * sets data contexts, and picks a combo box or an items control to list the parsing standards in
 * the selected standard's group. When SelectedParsingStandardIndex is 5, it reads raw parameters
 * into the catalog through UpdateGS1DigitalLinkAttributesInUI and writes them back through
 * UpdateGS1DigitalLinkAttributesInScanner. At that index, later checkbox, session-timeout spinner
 * and digital link mode events push changes back the same way. The other handlers open help
 * dialogs owned by the main window, and ShowProgrammingUI/HideProgrammingUI toggle the editing
 * controls.
 */
using DorriLia;
using NGCompositeControls;
using ZalvoFen;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NGConfigTabContent
{
    public partial class UDIConfigHeaderContent : UserControl
    {
        #region Private Variables
        /// <summary>
        /// Scanner handed in by SetScanner and shared with the caller. It is null until that call,
        /// so most members that read it expect SetScanner to have run first.
        /// </summary>
        private Scanner DOMScannerObj;
        /// <summary>
        /// Bubbling routed event, so handlers on ancestor elements also receive it when it is
        /// raised from this control.
        /// </summary>
        public static readonly RoutedEvent ParsingStandardChangeEvent =
            EventManager.RegisterRoutedEvent("ParsingStandardChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                typeof(UDIConfigHeaderContent));

        /// <summary>
        /// Signature of DigitalLinkModeChanged; subscribers receive the new SelectedDigitalLinkMode
        /// value.
        /// </summary>
        public delegate void DigitalLinkModeChangedDelegate(int mode);

        #endregion

        #region Constructors

        public UDIConfigHeaderContent()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// CLR wrapper so callers can subscribe with += and -=; it forwards to
        /// AddHandler/RemoveHandler on the registered routed event.
        /// </summary>
        public event RoutedEventHandler ParsingStandardChange
        {
            add { AddHandler(ParsingStandardChangeEvent, value); }
            remove { RemoveHandler(ParsingStandardChangeEvent, value); }
        }

        // This event fires whenever the DigitalLinkMode changes
        public event DigitalLinkModeChangedDelegate DigitalLinkModeChanged;

        /// <summary>
        /// Public function to handle the initial assingment and binding of the global scanner object to 
        /// this control.  In addition, it will set the DataContext for the entire control.
        /// </summary>
        /// <param name="globalScanner"></param>
        public void SetScanner(ref Scanner globalScanner)
        {
            try
            {
                // Store the reference; changes made through it later act on the same Scanner
                // object the caller holds.
                DOMScannerObj = globalScanner;

                // Both the menu bar and the layout root bind to UdiParameterCat, so XAML bindings
                // in either resolve against the catalog.
                udiConfigMenuBar.DataContext = DOMScannerObj.UdiParameterCat;
                this.LayoutRoot.DataContext = DOMScannerObj.UdiParameterCat;

                // Deferred LINQ query over ParsingStandards matching the selected standard's
                // GroupName. It is re-evaluated on Count() and again whenever a control enumerates
                // it.
                var parsingStandard
                    = DOMScannerObj.UdiParameterCat.ParsingStandards.Values.Where(x => x.GroupName == DOMScannerObj.UdiParameterCat.SelectedParsingStandard.GroupName);

                // More than one standard in the group shows the drop-down so the user can choose;
                // one or none uses the plain items control instead. For example, a group of 3
                // gives the combo box and a group of 1 gives the items control.
                if (parsingStandard.Count() > 1)
                {
                    itcParsingStandard.Visibility = System.Windows.Visibility.Collapsed;
                    cmbParsingStandard.Visibility = System.Windows.Visibility.Visible;
                    cmbParsingStandard.ItemsSource = parsingStandard;
                    cmbParsingStandard.DataContext = DOMScannerObj.UdiParameterCat;
                }
                else
                {
                    itcParsingStandard.ItemsSource = parsingStandard;
                    itcParsingStandard.DataContext = DOMScannerObj.UdiParameterCat;
                }

                // Set only when the selected standard defines a session timeout entry.
                if (DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut != null)
                {
                    txtSessionTimeout.Text = DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.ContentHeading;
                }

                // At SelectedParsingStandardIndex 5, the raw parameters keyed "2373", "2374" and
                // "2491" feed the catalog and controls. Each is applied only if present in
                // RawParameterDictionary.
                if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
                {
                    if (DOMScannerObj.RawParameterDictionary.ContainsKey("2373"))
                    {
                        // Relabel the selected standard with the raw parameter's Title.
                        DOMScannerObj.UdiParameterCat.SelectedParsingStandard.DisplayName
                            = DOMScannerObj.RawParameterDictionary["2373"].Title;
                    }

                    if (DOMScannerObj.RawParameterDictionary.ContainsKey("2374"))
                    {
                        // The combo box text shows the parameter's Title, and its entries are the
                        // parameter's ParaValues.
                        cbDigitalLinkMode.Text = DOMScannerObj.RawParameterDictionary["2374"].Title;
                        cbDigitalLinkMode.ItemsSource
                            = DOMScannerObj.RawParameterDictionary["2374"].ParaValues.Values;
                    }

                    if (DOMScannerObj.RawParameterDictionary.ContainsKey("2491"))
                    {
                        // Copy spinner limits and step from "2491" onto the session timeout entry,
                        // so the Increment used below comes from the scanner.
                        DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.MinValue
                            = DOMScannerObj.RawParameterDictionary["2491"].SpinnerMin;
                        DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.MaxValue
                            = DOMScannerObj.RawParameterDictionary["2491"].SpinnerMax;
                        DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.Increment
                            = DOMScannerObj.RawParameterDictionary["2491"].SpinnerStep;
                    }

                    // Runs after the limits are set: it loads SessionTimeOut, the enabled flag and
                    // SelectedDigitalLinkMode from raw current values, and the next check
                    // validates that loaded timeout.
                    UpdateGS1DigitalLinkAttributesInUI();

                    // A positive timeout that is not a multiple of Increment is reset to
                    // DefaultValue. With Increment 100, a timeout of 250 gives 250 % 100 = 50 and
                    // is replaced, while 300 is kept. Zero and negative values are left as they
                    // are.
                    if (DOMScannerObj.UdiParameterCat.SessionTimeOut > 0
                        && DOMScannerObj.UdiParameterCat.SessionTimeOut % DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.Increment != 0)
                    {
                        DOMScannerObj.UdiParameterCat.SessionTimeOut =
                            DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.DefaultValue;
                    }

                    // The lowest allowed timeout and the spinner step both become Increment, so
                    // the smallest selectable value is one step.
                    DOMScannerObj.UdiParameterCat.SessionTimeOutLowerRange =
                        DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.Increment;
                    DOMScannerObj.UdiParameterCat.SessionTimeOutIncrement =
                        DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.Increment;

                    // Write the possibly corrected values back to the raw parameters.
                    UpdateGS1DigitalLinkAttributesInScanner();
                }
                else
                {
                    // A timeout of -1 is replaced by the selected standard's DefaultValue,
                    // provided that entry exists.
                    if (DOMScannerObj.UdiParameterCat.SessionTimeOut == -1
                        && DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut != null)
                    {
                        DOMScannerObj.UdiParameterCat.SessionTimeOut =
                            DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut.DefaultValue;
                    }

                    // Outside index 5 the digital link mode row is hidden and Enable2DPriority is
                    // forced on.
                    DigitalLinkMode.Visibility = Visibility.Collapsed;
                    DOMScannerObj.UdiParameterCat.Enable2DPriority = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the UI if the value of ParsingStandard is changed through api command.
        /// </summary>
        public void UpdateGS1DigitalLinkAttributesInUI()
        {
            // Convert.ToBoolean(int) gives false for 0 and true for any other value, so a raw
            // value of 2 enables the standard. A non-numeric value makes Convert.ToInt32 throw;
            // this method has no catch of its own.
            if (DOMScannerObj.RawParameterDictionary.ContainsKey("2373"))
            {
                int parameterValue = Convert.ToInt32(DOMScannerObj.RawParameterDictionary["2373"].CurrentValue.Value);
                DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled = Convert.ToBoolean(parameterValue);
            }

            if (DOMScannerObj.RawParameterDictionary.ContainsKey("2491"))
            {
                // The timeout is loaded as-is; no rounding to the step happens here.
                DOMScannerObj.UdiParameterCat.SessionTimeOut
                    = Convert.ToInt32(DOMScannerObj.RawParameterDictionary["2491"].CurrentValue.Value);
            }

            if (DOMScannerObj.RawParameterDictionary.ContainsKey("2374"))
            {
                // Store the mode as an integer, then look for the combo box entry whose Value
                // string equals it.
                DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode
                    = Convert.ToInt32(DOMScannerObj.RawParameterDictionary["2374"].CurrentValue.Value);

                // Matching uses the integer's ToString(), so mode 1 matches the entry whose Value
                // is "1"; with no match, the combo selection is left unchanged.
                var ruleClassListParameterValue = DOMScannerObj.RawParameterDictionary["2374"].ParaValues.Values
                   .Where(x => x.Value.Equals(DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode.ToString())).FirstOrDefault();

                if (ruleClassListParameterValue != null)
                {
                    cbDigitalLinkMode.SelectedItem = ruleClassListParameterValue;
                }
            }
        }

        /// <summary>
        /// Updates the scanner if the UI attribute is changed
        /// </summary>
        private void UpdateGS1DigitalLinkAttributesInScanner()
        {
            // Pushes catalog state into the raw parameters; any exception is swallowed by the
            // catch below.
            try
            {
                if (DOMScannerObj != null)
                {
                    if (DOMScannerObj.RawParameterDictionary.ContainsKey("2374"))
                    {
                        // The mode is written back as its decimal string.
                        DOMScannerObj.RawParameterDictionary["2374"].SetCurrentValue(
                            DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode.ToString());
                    }

                    if (DOMScannerObj.RawParameterDictionary.ContainsKey("2373"))
                    {
                        // While IsGS1DLResetCalled is set, the enabled flag is not written to
                        // "2373".
                        if (!DOMScannerObj.UdiParameterCat.IsGS1DLResetCalled)
                        {
                            if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled)
                            {
                                DOMScannerObj.RawParameterDictionary["2373"].SetCurrentValue("1");
                            }
                            else
                            {
                                DOMScannerObj.RawParameterDictionary["2373"].SetCurrentValue("0");
                            }
                        }
                    }

                    if (DOMScannerObj.RawParameterDictionary.ContainsKey("2491"))
                    {
                        // Outside a reset, a -1 timeout is replaced by DefaultValue before
                        // writing; during a reset, the current SessionTimeOut is written as it
                        // stands, even -1.
                        if (!DOMScannerObj.UdiParameterCat.IsGS1DLResetCalled &&
                            DOMScannerObj.UdiParameterCat.SessionTimeOut == -1)
                        {
                            DOMScannerObj.UdiParameterCat.SessionTimeOut
                                = DOMScannerObj.UdiParameterCat.SelectedParsingStandardSessionTimeOut
                                    .DefaultValue;
                        }

                        DOMScannerObj.RawParameterDictionary["2491"].SetCurrentValue(
                            DOMScannerObj.UdiParameterCat.SessionTimeOut.ToString());
                    }

                    // Parameter "881" follows the mode: mode 1 writes "0", any other mode writes
                    // "1", and during a reset "-1" is written.
                    if (!DOMScannerObj.UdiParameterCat.IsGS1DLResetCalled)
                    {
                        if (DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode == 1)
                        {
                            if (DOMScannerObj.RawParameterDictionary.ContainsKey("881"))
                            {
                                DOMScannerObj.RawParameterDictionary["881"].SetCurrentValue("0");
                            }
                        }
                        else
                        {
                            if (DOMScannerObj.RawParameterDictionary.ContainsKey("881"))
                            {
                                DOMScannerObj.RawParameterDictionary["881"].SetCurrentValue("1");
                            }
                        }
                    }
                    else
                    {
                        DOMScannerObj.RawParameterDictionary["881"].SetCurrentValue("-1");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region Event Handlers

        /// <summary>
        /// At index 5, the GS1DL timeout help opens without scanner data. Otherwise the UDI timeout
        /// help receives the scanner, provided a standard is selected.
        /// </summary>
        private void btnSessionTimeoutWT_Click(object sender, RoutedEventArgs e)
        {
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                var dialog = new MessageDialog();
                dialog.SetMessageDialogType(MessageDialogType.GS1DLSessionTimeOutHelpInfo);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
            else if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard != null)
            {
                var dialog = new MessageDialog();
                dialog.SetMessageDialogType(MessageDialogType.UDISessionTimeOutHelpInfo, DOMScannerObj);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the same GS1DL session timeout help as the timeout button, whenever a parsing
        /// standard is selected.
        /// </summary>
        private void btnDigitalLinkMode_Click(object sender, RoutedEventArgs e)
        {
            if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard != null)
            {
                var dialog = new MessageDialog();
                dialog.SetMessageDialogType(MessageDialogType.GS1DLSessionTimeOutHelpInfo);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
        }

        private void btnPrioritizationTimeWT_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new MessageDialog();
            dialog.SetMessageDialogType(MessageDialogType.UDIPrioritizationTimeHelp, DOMScannerObj);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Picks the digital link parsing help at index 5, and the general UDI parsing help
        /// otherwise.
        /// </summary>
        private void ParsingStandardWT_Click(object sender, RoutedEventArgs e)
        {
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                var dialog = new MessageDialog();
                dialog.SetMessageDialogType(MessageDialogType.EnableParsingDLHelp);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
            else
            {
                var dialog = new MessageDialog();
                dialog.SetMessageDialogType(MessageDialogType.UDIEnableParsingHelp);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The dialog receives the catalog's GlobalData, which requires SetScanner to have run.
        /// </summary>
        private void UDIInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var dialog = new MessageDialog();
            dialog.SetMessageDialogType(MessageDialogType.UDIInfo, DOMScannerObj.UdiParameterCat.GlobalData);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Passes MDFParameterCat.Memory, converted to text, to the exceed-memory dialog.
        /// </summary>
        private void ShowExceedMemoryDialog()
        {
            var dialog = new MessageDialog();
            dialog.SetMessageDialogType(
                MessageDialogType.ExceedMemoryTitle, DOMScannerObj.MDFParameterCat.Memory.ToString());
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }
        #endregion

        public void ShowProgrammingUI()
        {
            ShowHideProgrammingUI(Visibility.Visible);
        }

        public void HideProgrammingUI()
        {
            ShowHideProgrammingUI(Visibility.Collapsed);
        }

        /// <summary>
        /// This method is used to show or hide the programming controlls in the UI
        /// Since we are using same userconrol for both config model and insert rule model
        /// this method will be used to hide/show the settings button and drop down controls
        /// </summary>
        private void ShowHideProgrammingUI(Visibility visibility)
        {
            SessionTimeout.Visibility = visibility;
            PrioritizationTime.Visibility = visibility;
            ParsingStandard.Visibility = visibility;
            // Insert Rule is shown exactly when the programming controls are hidden, and vice
            // versa.
            udiConfigMenuBar.dkInsertRule.Visibility = visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            udiConfigMenuBar.dkSettings.Visibility = visibility;

            // At index 5 the layout is reworked. Prioritization time is hidden even when showing,
            // unit and title switch to the digital link resources, and help and parsing standard
            // move to grid row 2. The settings button is shown unless the standard's DataSet is
            // empty or undecodable rules are present.
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                PrioritizationTime.Visibility = Visibility.Collapsed;
                txtUnit.Text = NGConfigTabContent.Properties.NGConfigTabContentRes.UnitMilliseconds;
                tbkMDFTtile.Text = NGConfigTabContent.Properties.NGConfigTabContentRes.DigitalLinkHeading;
                Grid.SetRow(EnableParsingHelp, 2);
                Grid.SetRow(ParsingStandard, 2);
                udiConfigMenuBar.dkSettings.Visibility = Visibility.Visible;

                if (DOMScannerObj.UdiParameterCat.SelectedParsingStandard.DataSet.Count == 0)
                {
                    udiConfigMenuBar.dkSettings.Visibility = Visibility.Collapsed;
                }

                if (DOMScannerObj.UdiParameterCat.UndecodableDigitalLinkRulesPresent)
                {
                    udiConfigMenuBar.dkSettings.Visibility = Visibility.Collapsed;
                }

                DigitalLinkMode.Visibility = visibility;
                // Hidden rather than Collapsed, so the button keeps its space in the layout.
                btnSessionTimeHelp.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Raises ModifyDataRoutedEvent from this control with a fresh argument object.
        /// </summary>
        private void RaiseDynamicRoutedEvent()
        {
            NGDynamicRoutedEventArgs overRideEvent = new NGDynamicRoutedEventArgs();
            overRideEvent.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;
            RaiseEvent(overRideEvent);            
        }

        private void CbDigitalLinkMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Null when the selection is cleared; the removed-items loop below still runs in that
            // case.
            var selectedparameter = cbDigitalLinkMode.SelectedItem as ParameterValue;

            // If any entry being left has Value 1, set ChangedFromModeList; one such entry is
            // enough to stop the loop.
            foreach (ParameterValue removedata in e.RemovedItems)
            {
                if (removedata != null && Convert.ToInt32(removedata.Value) == 1)
                {
                    DOMScannerObj.UdiParameterCat.ChangedFromModeList = true;
                    break;
                }
            }

            if (selectedparameter != null && DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                // Switching to mode 1 while output fields exist and the raw current value differs
                // asks for confirmation first. For example, current "0", chosen "1" and two output
                // fields open the dialog.
                if(Convert.ToInt32(selectedparameter.Value) == 1
                    && DOMScannerObj.UdiParameterCat.OutputFields.Count > 0
                    && !selectedparameter.Value.Equals(DOMScannerObj.RawParameterDictionary["2374"].CurrentValue.Value))
                {
                    var dialog = new MessageDialog();
                    dialog.SetMessageDialogType(MessageDialogType.ResetParsingProfilesInfo);
                    dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    dialog.ShowDialog();

                    // On OK, apply the mode, write to the scanner, then notify subscribers.
                    if(dialog.ActionType == MessageActionType.OK)
                    {
                        DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode
                            = Convert.ToInt32(selectedparameter.Value);
                        UpdateGS1DigitalLinkAttributesInScanner();

                        if(DigitalLinkModeChanged != null)
                        {
                            DigitalLinkModeChanged(DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode);
                        }
                    }
                    else
                    {
                        // Otherwise reselect the entry matching the raw parameter's current value,
                        // undoing the user's choice in the combo box.
                        var ruleClassListParameterValue = DOMScannerObj.RawParameterDictionary["2374"].ParaValues.Values
                       .Where(x => x.Value.Equals(DOMScannerObj.RawParameterDictionary["2374"].CurrentValue.Value.ToString())).FirstOrDefault();

                        if (ruleClassListParameterValue != null)
                        {
                            cbDigitalLinkMode.SelectedItem = ruleClassListParameterValue;
                        }
                    }
                }
                else
                {
                    // Any other selection is applied directly without confirmation.
                    DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode
                        = Convert.ToInt32(selectedparameter.Value);
                    UpdateGS1DigitalLinkAttributesInScanner();

                    if (DigitalLinkModeChanged != null)
                    {
                        DigitalLinkModeChanged(DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode);
                    }
                }
            }
        }

        /// <summary>
        /// At index 5, checking resyncs the scanner, which writes the enabled state to "2373" and
        /// the other values too.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                UpdateGS1DigitalLinkAttributesInScanner();
            }            
        }

        /// <summary>
        /// Unchecking takes the same path as checking; the written value comes from IsEnabled, not
        /// from the event.
        /// </summary>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                UpdateGS1DigitalLinkAttributesInScanner();
            }
        }

        /// <summary>
        /// The Value argument is not used; the write takes UdiParameterCat.SessionTimeOut.
        /// </summary>
        private void SpnSessionTimeout_ValueChanged(object sender, double Value)
        {
            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex == 5)
            {
                UpdateGS1DigitalLinkAttributesInScanner();
            }
        }
    }

}
