/*
 * Hosts one child panel at a time inside gdChildContainer. The caller fills it through
 * SetDialogDisplayType (with one or two data objects), SetReportDialogDisplayType or
 * LoadPrefixSuffixDialog, each keyed by a LoadDialogType value. Each entry method records the help
 * screen state to restore and the dialog type, and that recorded type later steers the Closing
 * handler and the veto checks in CloseThisDialog. Panels report back either through delegate
 * events wired when they are built or through routed events that bubble up to OnDialogAction,
 * OnScannerAction and OnMessageAction. Results land in ReturnDataObject, DataObject or MsgAction
 * for the opener to read, or are passed on at once through the window's own public events.
 * Scanner-finding and firmware panels are closed by stopping their listeners and starting a
 * background Bluetooth unpair before Close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using DorriLia;
using MeltaLor;
using NGHelp;
using NGScannerCommunication;
namespace ZalvoFen
{
    #region ConfigPopupDialog

    public partial class ConfigPopupDialog : Window
    {
        #region Variable Declarations

        public delegate void AddActionFromLibaryDelegate(ADFAction ActionToAdd);

        public delegate void AddRuleFromLibaryDelegate(List<AdfRuleViewModel> RulesToAdd);
        /// <summary>
        /// Raised by OnDialogAction when an ADF_Root panel's routed event brings a non-null result
        /// that is not a Cancel. The result is cast with as, so a return object of any other type
        /// arrives as null. Invoke on an event with no subscriber throws NullReferenceException, so
        /// the opener must attach a handler before an ADF_Root panel can finish.
        /// </summary>
        public event AddRuleFromLibaryDelegate AddRuleFromLibary;

        public delegate void EditActionFromLibaryDelegate(ADFAction ActionToAdd);

        public delegate void AddBarcodeTypesDelegate(List<BarcodeType> BarcodeTypesToAdd);

        public delegate void AddMDFActionFromLibaryDelegate(MDFAction ActionToAdd);
        /// <summary>
        /// Raised by OnDialogAction for MDF_ModifyActionSelect results when the action is Remove or
        /// AddAndClose; both pass the returned MDFAction. As with every event raised here through
        /// Invoke, a handler has to be attached first.
        /// </summary>
        public event AddMDFActionFromLibaryDelegate AddMDFActionFromLibary;

        public delegate void EditMDFActionFromLibaryDelegate(MDFAction ActionToAdd);
        /// <summary>
        /// Raised by OnDialogAction for MDF_ModifyActionSelect results when the action is Edit or
        /// EditAndClose, carrying the returned MDFAction.
        /// </summary>
        public event EditMDFActionFromLibaryDelegate EditMDFActionFromLibary;

        public delegate void OpenSelectedStatisticsDelegate(List<string> FileName);
        /// <summary>
        /// Passed on unchanged from a Statistics_Import panel's OpenStatsFile event by
        /// OpenSelectedStatsFile. The window stays open while the opener handles the chosen file
        /// names.
        /// </summary>
        public event OpenSelectedStatisticsDelegate OpenSelectedStatistics;

        public delegate void OpenFolderBrowserDelegate();
        /// <summary>
        /// Passed on from a Statistics_Import panel's FolderBrowser event by BackToFolderBrowser,
        /// with nothing carried along.
        /// </summary>
        public event OpenFolderBrowserDelegate OpenFolderBrowser;

        public delegate void EditDateTimeDelegate(string DateTime);
        /// <summary>
        /// Passed on from a Statistics_TimeStamp panel's EditDateTime event by EditDateTimeStamp,
        /// carrying the edited date-time text exactly as the panel supplies it.
        /// </summary>
        public event EditDateTimeDelegate EditDateTime;

        public delegate void FindScannerTroublshootDelegate();
        /// <summary>
        /// Starts as a fresh panel for every window and is replaced by the panel that the
        /// Pair_over_BT case builds and shows.
        /// </summary>
        private MessagePairOverBluetooth pairOverBTDialog = new MessagePairOverBluetooth();
        /// <summary>
        /// Holds the rule that the Criteria case hands to its panel. CloseThisDialog passes it back
        /// to that panel to unregister when the window is closed through the close button.
        /// </summary>
        private AdfRuleViewModel currentRule = new AdfRuleViewModel();
        /// <summary>
        /// Set by either Check_For_Updates case. The Closing handler calls ClosingDialog on it
        /// whenever the recorded type is Check_For_Updates, whichever path closes the window.
        /// </summary>
        private CheckForUpdates ChkUpdatesDlg;
        /// <summary>
        /// Set only by the Criteria case of the one-argument overload, together with the Criteria
        /// type. CloseThisDialog dereferences it when the recorded type is Criteria.
        /// </summary>
        private AdfCriteria AdfCriteriaDialog;
        #endregion

        #region SafeFlashDrive//

        public delegate void OpenSelectedFlashDrDelegate(string SelectedScannerPath);
        /// <summary>
        /// Passed on from a Safe_FlashDrive panel's OpenStagingFlashDrive event by
        /// OpenSelectedStagFlashDr, with the path the panel reports.
        /// </summary>
        public event OpenSelectedFlashDrDelegate OpenSelectedFlashDr;

        public delegate void BackSelectedFlashDrDelegate();
        /// <summary>
        /// Passed on from a Safe_FlashDrive panel's BackStagingFlashDrive event by
        /// BackSelectedStagFlashDr.
        /// </summary>
        public event BackSelectedFlashDrDelegate BackSelectedFlashDr;

        /// <summary>
        /// Help screen state of the current tab, captured by both SetDialogDisplayType overloads
        /// and by SetReportDialogDisplayType before they switch the help to the panel's own state.
        /// Only btnDialogClose_Click writes it back. Escape, Alt+F4 and the close button therefore
        /// restore it, while closes driven by panel or routed events leave the help at the panel's
        /// state. LoadPrefixSuffixDialog does not capture it, so a window opened that way restores
        /// whatever value the field holds.
        /// </summary>
        private NGHelp.HelpScreenState PrevScreenState;

        #endregion SafeFlashDrive //
        #region Properties

        /// <summary>
        /// Input slot for the find-scanner flows. The Config_Find_a_Device cases store the
        /// FindScannerFlow here, and OnScannerAction reads back its configuration file, scanner and
        /// context when scanners are found. CheckForUpdatesExit reuses it as an output and
        /// overwrites it with the restart flag.
        /// </summary>
        private object _DataObject;

        public object DataObject
        {
            get { return _DataObject; }
            set { _DataObject = value; }
        }


        /// <summary>
        /// Main result slot read by the opener, and its type depends on the flow. It can be a
        /// string token such as DSL, UPDATE_ANOTHER or UPDATE_ANOTHER_BT, a selected RSMScanner or
        /// SPCIScanner, firmware data, a chosen enum value, or a panel's return object.
        /// OnDialogAction sets it to null when a panel cancels or returns null.
        /// </summary>
        private object _ReturnDataObject;

        public object ReturnDataObject
        {
            get { return _ReturnDataObject; }
            set { _ReturnDataObject = value; }
        }

        /// <summary>
        /// Type passed to the last entry method called; the Closing handler and CloseThisDialog
        /// switch on it. OnDialogAction does not read it and switches on the type carried by the
        /// routed event instead.
        /// </summary>
        private GlobalEnumerations.LoadDialogType _DialogType;

        /// <summary>
        /// Stays Undefined unless a message routed event arrives carrying NGMessageRoutedEventArgs.
        /// </summary>
        private GlobalEnumerations.MessageActionType _MsgAction = GlobalEnumerations.MessageActionType.Undefined;

        public GlobalEnumerations.MessageActionType MsgAction
        {
            get { return _MsgAction; }
            set {
                _MsgAction = value;
            }
        }


        #endregion

        #region Constructor / EventHanlders

        /// <summary>
        /// InitializeComponent must run first so that named XAML parts such as gdChildContainer and
        /// labDialogTitle exist before any entry method fills them.
        /// </summary>
        public ConfigPopupDialog()
        {
            InitializeComponent();
            GenerateEventHandlers();
        }

        /// <summary>
        /// The routed handlers are attached to the window itself, so they catch events bubbling up
        /// from whichever panel sits in gdChildContainer. AddHandler is used without
        /// handledEventsToo, so an event that a panel marks handled does not reach these handlers.
        /// </summary>
        private void GenerateEventHandlers()
        {
            Loaded += new RoutedEventHandler(ConfigPopupDialog_Loaded);
            Closing += new System.ComponentModel.CancelEventHandler(ConfigPopupDialog_Closing);
            this.AddHandler(ZalvoFenRoutedEvents.ZalvoFenRoutedEvent, new RoutedEventHandler(OnDialogAction));
            this.AddHandler(NGFindScannerRoutedEvents.NGFindScannerRoutedEvent, new RoutedEventHandler(OnScannerAction));
            this.AddHandler(NGMessageRoutedEvents.NGMessageRoutedEvent, new RoutedEventHandler(OnMessageAction));
        }

        /// <summary>
        /// Attached in GenerateEventHandlers, but does nothing when the window loads.
        /// </summary>
        void ConfigPopupDialog_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Catches Escape and Alt+F4 in the preview phase and sends them through
        /// btnDialogClose_Click. They therefore restore the help state and pass the same
        /// CloseThisDialog veto as the close button. Null sender and args are passed because that
        /// handler reads neither. Any other key is marked unhandled so it still reaches the focused
        /// panel.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs args)
        {
            base.OnKeyDown(args);
            args.Handled = true;
            KeyGesture esc = new KeyGesture(Key.Escape);
            KeyGesture altf4 = new KeyGesture(Key.F4, ModifierKeys.Alt);

            if (esc.Matches(null, args) || altf4.Matches(null, args))
            {
                args.Handled = true;
                btnDialogClose_Click(null, null);
            }
            else
            {
                args.Handled = false;
            }
        }

        /// <summary>
        /// Every message routed event that reaches here closes the window, even one whose args are
        /// not NGMessageRoutedEventArgs. MsgAction changes only when they are. This close skips
        /// CloseThisDialog and the help-state restore.
        /// </summary>
        private void OnMessageAction(object sender, RoutedEventArgs args)
        {
            NGMessageRoutedEventArgs e = args as NGMessageRoutedEventArgs;
            if (e != null)
            {
                _MsgAction = e.Action;
            }
            Close(); //Close the current Dialog.
        }

        /// <summary>
        /// Runs on every close path, including panel-driven ones, and never cancels the close. For
        /// Check_For_Updates it lets the update panel run its ClosingDialog; a null ChkUpdatesDlg
        /// is skipped.
        /// </summary>
        void ConfigPopupDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_DialogType == GlobalEnumerations.LoadDialogType.Check_For_Updates)
            {
                if (ChkUpdatesDlg != null)
                {
                    ChkUpdatesDlg.ClosingDialog();
                }
            }
        }


        #endregion

        #region Open Generic Dialog

        /// <summary>
        /// Entry point for panels that need two inputs. It records the current help state and the
        /// type, then builds the panel for that type and adds it to gdChildContainer. A type with
        /// no case here leaves the container empty but still becomes the recorded type. Casts use
        /// as, so an argument of the wrong type reaches the panel as null, except where a bool is
        /// unboxed.
        /// </summary>
        public void SetDialogDisplayType(GlobalEnumerations.LoadDialogType DialogToShow, object DataObject1, object DataObject2)
        {
            #region help screen state - set for each case
            PrevScreenState = NGHelpProvider.GetTabScreenState(NGHelpProvider.CurrentTab);
            #endregion help screen state - set for each case
            _DialogType = DialogToShow;
            switch (DialogToShow)
            {
                case GlobalEnumerations.LoadDialogType.ADF_Advanced:
                    AdfHelpDialog AdvDialog = new AdfHelpDialog();
                    // (Boolean)DataObject2 unboxes, so DataObject2 must be a boxed bool. A null
                    // throws NullReferenceException and any other type throws
                    // InvalidCastException.
                    AdvDialog.SetAdvancedSettings(ref DataObject1, (Boolean)DataObject2);
                    gdChildContainer.Children.Add(AdvDialog);
                    break;
                case GlobalEnumerations.LoadDialogType.ADF_ModifyActionSelect:
                    {
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.CreateModifyRules_ModifyRuleContents);

                        ModifyDataActionSelect TempDialog = new ModifyDataActionSelect();

                        // When a rule is given, it reaches the panel before the action does.
                        if (DataObject2 != null)
                        {
                            TempDialog.SetRule(DataObject2 as IAdfRule);
                        }

                        // removeDataFormater starts true and changes only when DataObject2 is an
                        // IAdfRule. If the rule's Version has a major of 2 or higher, it stays
                        // true unless RulelengthConfiguration is exactly "FB00"; a lower major
                        // makes it false. Examples: version "2.1" with "FB00" gives false, "2.1"
                        // with any other value gives true, "1.4" gives false, and no rule gives
                        // true.
                        if (DataObject1 != null)
                        {
                            IAdfRule adfRule = DataObject2 as IAdfRule;
                            bool removeDataFormater = true;
                            if (adfRule != null)
                            {
                                // Version.Parse needs at least major.minor. A null, single-number
                                // or malformed Version string throws here, and nothing in this
                                // method catches it.
                                Version version = Version.Parse(adfRule.Version);
                                if (version != null && version.Major >= 2)
                                {
                                    removeDataFormater = ((adfRule.RulelengthConfiguration == "FB00") ? false : true);
                                }
                                else
                                {
                                    removeDataFormater = false;
                                }
                            }
                            // DataObject1 is cast with as, so a value that is not an ADFAction
                            // still calls SetAction, but with null.
                            TempDialog.SetAction(DataObject1 as ADFAction, removeDataFormater);
                        }

                        gdChildContainer.Children.Add(TempDialog);
                        break;
                    }
                // Firmware_1 is the only firmware variant that wires UpdateAnother, and the only
                // one that CloseThisDialog checks through CancelFirmwareUpdate. Firmware_2 and
                // Firmware_Continously get the default close check.
                case GlobalEnumerations.LoadDialogType.Config_Update_Device_Firmware_1:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Firmware_Updates_DSL);
                    // Both arguments are cast with as, so a value of the wrong type gives the
                    // panel a null scanner or plug-in.
                    FindScannerFirmwareSingleFound TempDialog1 = new FindScannerFirmwareSingleFound(DataObject1 as RSMScanner, DataObject2 as ScannerPlugIn);
                    TempDialog1.LoadDialogTitleValue += new FindScannerFirmwareSingleFound.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog1.UpdateAnother += new FindScannerFirmwareSingleFound.UpdateAnotherDelegate(TempDialog2_UpdateAnother);
                    this.gdChildContainer.Children.Add(TempDialog1);
                    this.DataObject = this.DataObject;
                    break;
                case GlobalEnumerations.LoadDialogType.Config_Update_Device_Firmware_2:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Firmware_Updates_DSL);
                    FindScannerFirmwareSingleFound TempDialog2 = new FindScannerFirmwareSingleFound(DataObject1 as RSMScanner, DataObject2 as ScannerPlugIn);
                    TempDialog2.LoadDialogTitleValue += new FindScannerFirmwareSingleFound.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    // Firmware_2 switches the panel to DSL mode. The continuous variant below also
                    // switches to multiple mode after DSL.
                    TempDialog2.SwitchToDSLMode();
                    this.gdChildContainer.Children.Add(TempDialog2);
                    this.DataObject = this.DataObject;
                    break;
                case GlobalEnumerations.LoadDialogType.Config_Update_Device_Firmware_Continously:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Firmware_Updates_DSL);
                    FindScannerFirmwareSingleFound TempDialog3 = new FindScannerFirmwareSingleFound(DataObject1 as RSMScanner, DataObject2 as ScannerPlugIn);
                    TempDialog3.LoadDialogTitleValue += new FindScannerFirmwareSingleFound.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog3.SwitchToDSLMode();
                    TempDialog3.SwtichToMultipleMode();
                    this.gdChildContainer.Children.Add(TempDialog3);
                    this.DataObject = this.DataObject;
                    break;
                // Handlers are attached before LoadData, so anything the panel raises while
                // loading already reaches this window. A chosen version lands in ReturnDataObject
                // through SetFirmwareUpgradeToVersion, and the panel's CloseDialog closes the
                // window through Exit.
                case GlobalEnumerations.LoadDialogType.Config_SelectFirmware:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Firmware_Updates_DSL);
                    SelectFirmware TempDialog4 = new SelectFirmware(DataObject1 as RSMScanner, DataObject2 as ScannerPlugIn);
                    TempDialog4.LoadDialogTitleValue += new SelectFirmware.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog4.CloseDialog += new SelectFirmware.CloseDialogDelegate(this.Exit);
                    TempDialog4.SelectFirmwareVersion += new SelectFirmware.SelectFirmwareVersionDelegate(SetFirmwareUpgradeToVersion);
                    TempDialog4.LoadData();
                    this.gdChildContainer.Children.Add(TempDialog4);
                    break;

                // This variant unboxes DataObject2 as a bool and also wires ContinueBgProcess,
                // which stores the CheckForUpdatesInfo in ReturnDataObject. The one-argument
                // variant does neither. Both close through CheckForUpdatesExit.
                case GlobalEnumerations.LoadDialogType.Check_For_Updates:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Check_For_Updates);
                    ChkUpdatesDlg = new CheckForUpdates(DataObject1 as CheckForUpdatesInfo, (bool)DataObject2);
                    ChkUpdatesDlg.LoadDialogTitleValue += new CheckForUpdates.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    ChkUpdatesDlg.ContinueBgProcess += new CheckForUpdates.ContinueBackgrounProcessDelegate(Dialog_BGProcess);
                    ChkUpdatesDlg.CloseDialog += new CheckForUpdates.CloseDialogDelegate(this.CheckForUpdatesExit);
                    this.gdChildContainer.Children.Add(ChkUpdatesDlg);
                    break;

                // A null DataObject2 selects IDT mode and skips SetRule; any other value selects
                // the non-IDT mode and is passed as an MDFRule. The title label is read from the
                // panel's tbkMessageTitle right after it is built, so it is whatever text the
                // panel's constructor leaves there.
                case GlobalEnumerations.LoadDialogType.Multicode_Criteria:
                    {
                        bool isIDT = DataObject2 == null;
                        MulticodeCriteriaSelect TempDialog14 = new MulticodeCriteriaSelect(isIDT);
                        if (!isIDT)
                        {
                            TempDialog14.SetRule(DataObject2 as MDFRule);
                        }
                        // The scanner is set after the rule. The margin gives 16 units above and
                        // 10 on the right.
                        TempDialog14.SetScannerObj(DataObject1 as Scanner);
                        TempDialog14.Margin = new Thickness(0, 16, 10, 0);
                        SetDialogTitle(TempDialog14.tbkMessageTitle.Text.ToString());
                        gdChildContainer.Children.Add(TempDialog14);
                        break;
                    }
                // Follows the same order as the ADF action case: the rule first when given, then
                // the action. No version check applies here.
                case GlobalEnumerations.LoadDialogType.MDF_ModifyActionSelect:
                    {
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.CreateModifyRules_ModifyRuleContents);
                        MDFActionSelect TempDialog = new MDFActionSelect();

                        if (DataObject2 != null)
                        {
                            TempDialog.SetRule(DataObject2 as MDFRule);
                        }

                        if (DataObject1 != null)
                        {
                            TempDialog.SetAction(DataObject1 as MDFAction);
                        }

                        gdChildContainer.Children.Add(TempDialog);
                        break;
                    }
                // No help state is set, so the help stays at the tab's current state.
                case GlobalEnumerations.LoadDialogType.ADF_ModifyConditions:
                    {
                        AdfHelpDialog TempDialog = new AdfHelpDialog();
                        TempDialog.SetActionDefinitions(ref DataObject1);
                        TempDialog.setCurrentRule(DataObject2);
                        gdChildContainer.Children.Add(TempDialog);
                        break;
                    }

                // An unlisted type leaves the window empty, but it is still recorded in
                // _DialogType.
                default:
                    break;
            }
        }

        #endregion

        #region Modify Prefix-Suffix Codes Dialog
        /// <summary>
        /// Shows the prefix/suffix code panel for the given list type and key code, setting the
        /// global data before the mode and the key code. It does not capture PrevScreenState, and
        /// it sets only the title label, not Window.Title. The chosen code comes back through
        /// OnDialogAction.
        /// </summary>
        public void LoadPrefixSuffixDialog(GlobalEnumerations.LoadDialogType DialogToShow, IAdfGlobalData GlobalData, GlobalEnumerations.CodeListType ListType, string KeyCode)
        {
            _DialogType = DialogToShow;

            ModifyDataPrefixSuffixCodes TempDialog = new ModifyDataPrefixSuffixCodes();
            TempDialog.SetGlobalData(GlobalData);
            TempDialog.SetMode(ListType);
            TempDialog.SetCurrentKeyCode(KeyCode);

            SetDialogTitle(TempDialog.tbkDialogTitle.Text);
            gdChildContainer.Children.Add(TempDialog);
        }

        #endregion

        #region TempDialog2_UpdateAnother

        /// <summary>
        /// Raised by the Firmware_1 panel when the user asks to update another scanner. It reads
        /// the first child as that panel; if the first child is some other type, the as cast yields
        /// null and the Scanner read throws.
        /// </summary>
        private void TempDialog2_UpdateAnother()
        {
            string NewText = "";

            // A BluetoothState of 3 is the same value that UnpairBTScanners tests before
            // unpairing. The _BT token therefore goes with a scanner that the background task
            // unpairs and reboots.
            if ((this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).Scanner.BluetoothState == 3)
            {
                NewText = "UPDATE_ANOTHER_BT";
            }
            else
            {
               NewText = "UPDATE_ANOTHER" ;
            }

            ReturnDataObject = NewText;
            // Listeners are stopped and the update is cancelled before the background unpair reads
            // the child. Close runs without waiting for that task.
            this.RemoveFindScannerHandlers();
            Task.Factory.StartNew(() =>
           {
               this.UnpairBTScanners();
           }

           );
            this.Close();
        }

        #endregion

        #region Open Generic Dialog (simple)
        /// <summary>
        /// Entry point for panels that take one input or none. It captures the help state and type
        /// the same way as the two-argument overload, and an unlisted type likewise leaves the
        /// container empty. ADF_ModifyActionSelect and MDF_ModifyActionSelect are built only by the
        /// other overload; here they are recorded and the method returns.
        /// </summary>
        public void SetDialogDisplayType(GlobalEnumerations.LoadDialogType DialogToShow, object DataObject)
        {
            #region help screen state - set for each case
            PrevScreenState = NGHelpProvider.GetTabScreenState(NGHelpProvider.CurrentTab);
            #endregion help screen state - set for each case
            _DialogType = DialogToShow;
            switch (DialogToShow)
            {
                // The caller builds the panel and passes it in. A DataObject that is not a
                // UserControl becomes null, and UIElementCollection.Add throws
                // ArgumentNullException for null.
                case GlobalEnumerations.LoadDialogType.ADF_Root:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.CreateModifyRules_ModifyRuleContents);
                    gdChildContainer.Children.Add(DataObject as UserControl);
                    break;
                case GlobalEnumerations.LoadDialogType.ADF_ModifyCodeSelect:
                    {
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.CreateModifyRules_ModifyRuleContents);
                        // The ADF code select passes false. The MDF and symbology code selects
                        // below pass true, and PrefSuffSymbol passes true twice.
                        ModifyDataCodeSelect TempDialog = new ModifyDataCodeSelect(false);
                        TempDialog.SetRule(DataObject as ADFRule);
                        gdChildContainer.Children.Add(TempDialog);
                        break;
                    }

                case GlobalEnumerations.LoadDialogType.Check_For_Updates:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Check_For_Updates);
                    // One-argument Check_For_Updates takes no bool flag and wires no
                    // ContinueBgProcess, so this panel never sets ReturnDataObject.
                    ChkUpdatesDlg = new CheckForUpdates(DataObject as CheckForUpdatesInfo);
                    ChkUpdatesDlg.LoadDialogTitleValue += new CheckForUpdates.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    ChkUpdatesDlg.CloseDialog += new CheckForUpdates.CloseDialogDelegate(this.CheckForUpdatesExit);
                    this.gdChildContainer.Children.Add(ChkUpdatesDlg);
                    break;

                case GlobalEnumerations.LoadDialogType.Preferences:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Preferences);
                    // Content is loaded before the title handler is attached. Closing through the
                    // close button goes through ExitPreferences, which can save, undo or veto.
                    Preferences TempDialog9 = new Preferences();
                    TempDialog9.LoadPreferencesContent();
                    TempDialog9.LoadDialogTitleValue += new Preferences.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    this.gdChildContainer.Children.Add(TempDialog9);
                    break;

                // No help state is set for the debug console, so the tab keeps its current state.
                case GlobalEnumerations.LoadDialogType.Debug_Console:
                    DebugConsole TempDialog10 = new DebugConsole();
                    TempDialog10.LoadDialogTitleValue += new DebugConsole.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    this.gdChildContainer.Children.Add(TempDialog10);
                    break;

                case GlobalEnumerations.LoadDialogType.Config_Find_a_Device_Generic:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.FInd_a_Scanner_Sel_Conn_Troubleshoot_SWITCH);
                    FindScannerSelectConnection TempDialog11 = new FindScannerSelectConnection();
                    // The flow type and the title handler are set before the panel is added and
                    // before SetScanner runs.
                    TempDialog11.FlowType = FindScannerSelectConnection.ConnectionFlowType.CONFIGURATION_LOAD_FLOW;
                    TempDialog11.LoadDialogTitleValue += new FindScannerSelectConnection.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    FindScannerFlow discScanner = DataObject as FindScannerFlow;
                    // The panel is added and the find flow kept in DataObject before SetScanner,
                    // whose first USB search raises its result at once: the event reaches this
                    // dialog only from a child, and the found-scanner case reads the flow's
                    // scanner, configuration file and context from DataObject.
                    this.gdChildContainer.Children.Add(TempDialog11);
                    this.DataObject = DataObject;
                    if (discScanner != null)
                    {
                        TempDialog11.SetScanner(discScanner.ScannerObject);
                    }
                    break;

                // Unlike the generic case, SetScanner runs before the panel is added, then
                // GotoSPCIFlow runs, and the flow reaches DataObject last. CloseThisDialog has no
                // case for this type, so the close button closes it without stopping listeners or
                // unpairing.
                case GlobalEnumerations.LoadDialogType.Config_Find_a_Device_SPCI:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Find_a_Scanner_SelectConnection);
                    FindScannerSelectConnection TempDialog12 = new FindScannerSelectConnection();
                    TempDialog12.FlowType = FindScannerSelectConnection.ConnectionFlowType.CONFIGURATION_LOAD_FLOW;
                    TempDialog12.LoadDialogTitleValue += new FindScannerSelectConnection.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    FindScannerFlow discScanner1 = DataObject as FindScannerFlow;
                    if (discScanner1 != null)
                    {
                        TempDialog12.SetScanner(discScanner1.ScannerObject);
                    }
                    this.gdChildContainer.Children.Add(TempDialog12);
                    TempDialog12.GotoSPCIFlow();
                    this.DataObject = DataObject;

                    break;

                // Choosing plug-ins swaps this panel for the plug-in list through ShowSPCIPlugIns.
                // The title comes from the panel's tbkTitle text at creation.
                case GlobalEnumerations.LoadDialogType.Config_GetParametersSPCI:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Get_Parameters_SPCI_0);
                    GetParametersSPCI TempDialog13 = new GetParametersSPCI();
                    TempDialog13.ShowSPCIPlugIns += new GetParametersSPCI.ShowSPCIPlugInsDelegate(ShowSPCIPlugIns);
                    SetDialogTitle(TempDialog13.tbkTitle.Text);
                    this.gdChildContainer.Children.Add(TempDialog13);
                    break;

                // DataObject must be a ScanData. Anything else makes the cast null, and GetRawData
                // then throws NullReferenceException.
                case GlobalEnumerations.LoadDialogType.ShowDilaog:
                    DataViewHexAnalyzer messageWindow = new DataViewHexAnalyzer();

                    messageWindow.SetData((DataObject as ScanData).GetRawData());
                    SetDialogTitle(messageWindow.tbkTitle.Text);
                    this.gdChildContainer.Children.Add(messageWindow);
                    break;

                // The panel's SelectedDrive event stores the chosen storage type in
                // ReturnDataObject, and CloseDialog closes the window through Exit.
                case GlobalEnumerations.LoadDialogType.Statistics_OpenFile:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.FInd_a_Scanner_Sel_Conn_Troubleshoot_SWITCH);
                    StatisticsOpenFile TempDialog1 = new StatisticsOpenFile();
                    TempDialog1.CloseDialog += new StatisticsOpenFile.CloseDialogDelegate(Exit);
                    TempDialog1.LoadDialogTitleValue += new StatisticsOpenFile.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog1.SelectedDrive += new StatisticsOpenFile.SelectedDriveDelegate(SetStorageDrive);
                    gdChildContainer.Children.Add(TempDialog1);
                    break;

                // The chosen OpenFileAs value goes to ReturnDataObject through SetAppForm, and the
                // window closes when the panel raises CloseDialog.
                case GlobalEnumerations.LoadDialogType.OpenAppDevForm:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.FInd_a_Scanner_Sel_Conn_Troubleshoot_SWITCH);
                    SelectAppDevReportForm TempDialog7 = new SelectAppDevReportForm();
                    TempDialog7.CloseDialog += new SelectAppDevReportForm.CloseDialogDelegate(Exit);
                    TempDialog7.LoadDialogTitleValue += new SelectAppDevReportForm.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog7.SelectedForm += new SelectAppDevReportForm.SelectedAppDevReportForm(SetAppForm);
                    gdChildContainer.Children.Add(TempDialog7);
                    break;


                // DataObject is turned into text with ToString, so a null DataObject throws
                // NullReferenceException here. File choices and the back action are passed on
                // through the window's public events rather than stored.
                case GlobalEnumerations.LoadDialogType.Statistics_Import:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.FInd_a_Scanner_Sel_Conn_Troubleshoot_SWITCH);
                    StatisticsImportFiles TempDialog2 = new StatisticsImportFiles(DataObject.ToString());
                    TempDialog2.CloseDialog += new StatisticsImportFiles.CloseDialogDelegate(Exit);
                    TempDialog2.LoadDialogTitleValue += new StatisticsImportFiles.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog2.OpenStatsFile += new StatisticsImportFiles.OpenStatsFileDelegate(OpenSelectedStatsFile);
                    TempDialog2.FolderBrowser += new StatisticsImportFiles.BacktoFolderBrowser(BackToFolderBrowser);
                    gdChildContainer.Children.Add(TempDialog2);
                    break;

                case GlobalEnumerations.LoadDialogType.Statistics_TimeStamp:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.FInd_a_Scanner_Sel_Conn_Troubleshoot_SWITCH);
                    // DataObject must be a List<string> to reach the panel; any other type arrives
                    // as null.
                    StatisticsEditTimeStamp TempDialog3 = new StatisticsEditTimeStamp(DataObject as List<string>);
                    TempDialog3.CloseDialog += new StatisticsEditTimeStamp.CloseDialogDelegate(Exit);
                    TempDialog3.EditDateTime += new StatisticsEditTimeStamp.EditTimeStamp(EditDateTimeStamp);
                    TempDialog3.LoadDialogTitleValue += new StatisticsEditTimeStamp.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    gdChildContainer.Children.Add(TempDialog3);
                    break;

                case GlobalEnumerations.LoadDialogType.Safe_FlashDrive:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.FInd_a_Scanner_Sel_Conn_Troubleshoot_SWITCH);
                    // SetScanner(false) runs before the open and back events are wired, and both
                    // events are passed on through the window's own events.
                    FindStagingFlashDriveConfig TempDialog5 = new FindStagingFlashDriveConfig(DataObject as string);
                    TempDialog5.CloseDialog += new FindStagingFlashDriveConfig.CloseDialogDelegate(Exit);
                    TempDialog5.LoadDialogTitleValue += new FindStagingFlashDriveConfig.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    TempDialog5.SetScanner(false);
                    TempDialog5.OpenStagingFlashDrive += new FindStagingFlashDriveConfig.OpenStagingFlashDriveDelegate(OpenSelectedStagFlashDr);
                    TempDialog5.BackStagingFlashDrive += new FindStagingFlashDriveConfig.BackStagingFlashDriveDelegate(BackSelectedStagFlashDr);
                    this.gdChildContainer.Children.Add(TempDialog5);
                    break;

                case GlobalEnumerations.LoadDialogType.SP_Update_Devices_List_Select:
                    // Both scanner-list cases build GetCascadedScannerList from the same list
                    // cast, passing true here and false in the configuration case. The selected
                    // scanner goes to ReturnDataObject without closing; the window closes when the
                    // panel raises CloseDialog.
                    GetCascadedScannerList TempDialog6 = new GetCascadedScannerList(DataObject as List<RSMScanner>, true);
                    TempDialog6.SetDialogMessage(ZalvoFen.Properties.ZalvoFenRes.SelectAScannerToUpda_Message615,
                                                         ZalvoFen.Properties.ZalvoFenRes.UpdateFirmware258);
                    TempDialog6.UpdateFWforSelectedScanner += new GetCascadedScannerList.UpdateFirmwareforSelectedScannerDelegate(UpdateFWforSelectedScanner);
                    TempDialog6.CloseDialog += new GetCascadedScannerList.CloseDialogDelegate(Exit);
                    TempDialog6.LoadDialogTitleValue += new GetCascadedScannerList.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    this.gdChildContainer.Children.Add(TempDialog6);
                    break;

                case GlobalEnumerations.LoadDialogType.Device_Cofiguration_List_Select:
                    // Same panel in its view-configuration form; the selection reaches
                    // ReturnDataObject through OpenConfigforSelectedScanner.
                    GetCascadedScannerList TempDialog4 = new GetCascadedScannerList(DataObject as List<RSMScanner>, false);
                    TempDialog4.OpenConfigforSelectedScanner += new GetCascadedScannerList.OpenConfigforSelectedScannerDelegate(OpenConfigforSelectedScanner);
                    TempDialog4.SetDialogMessage(ZalvoFen.Properties.ZalvoFenRes.SelectAScannerToView_Message661, ZalvoFen.Properties.ZalvoFenRes.ViewConfig);
                    TempDialog4.CloseDialog += new GetCascadedScannerList.CloseDialogDelegate(Exit);
                    TempDialog4.LoadDialogTitleValue += new GetCascadedScannerList.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                    this.gdChildContainer.Children.Add(TempDialog4);
                    break;
                // The chosen symbology comes back through OnDialogAction's Select_Symbology case,
                // which stores it in ReturnDataObject.
                case GlobalEnumerations.LoadDialogType.Select_Symbology:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.CreateModifyRules_ModifyRuleContents);
                    ModifyDataCodeSelect TempDialog8 = new ModifyDataCodeSelect(true);
                    TempDialog8.SetMDFRule(DataObject as MDFRule);
                    gdChildContainer.Children.Add(TempDialog8);
                    break;
                #region ADD_REMOVE_BARCODE
                // OnDialogAction's PrefSuffSymbol case stores nothing, so a result from this panel
                // leaves ReturnDataObject as it was.
                case GlobalEnumerations.LoadDialogType.PrefSuffSymbol:
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.CreateModifyRules_ModifyRuleContents);
                    ModifyDataCodeSelect TempDialog17 = new ModifyDataCodeSelect(true, true);
                    TempDialog17.SetPrefSymbolMeta(DataObject as MDFParaCat);
                    gdChildContainer.Children.Add(TempDialog17);
                    break;

                // MDF_CODE_SELECT (MDFCodeSelection) and MODIFY_DATA_MDF_CODE_SELECT both name this
                // dialog; they are separate members with values of their own, so each has its label.
                case GlobalEnumerations.LoadDialogType.MDFCodeSelection:
                case GlobalEnumerations.LoadDialogType.MDF_ModifyCodeSelect:
                    // OnDialogAction stores no result for either type: MDF_ModifyCodeSelect breaks
                    // at once, and MDFCodeSelection reaches the default case.
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.CreateModifyRules_ModifyRuleContents);
                    ModifyDataCodeSelect TempDialog14 = new ModifyDataCodeSelect(true);
                    TempDialog14.SetMDFRule(DataObject as MDFRule);
                    gdChildContainer.Children.Add(TempDialog14);
                    break;
                #endregion
                // The panel's result comes back through OnDialogAction's Select_Multicode case.
                case GlobalEnumerations.LoadDialogType.Select_Multicode:
                    ConfigMultipleCodeTypeSelect TempDialog15 = new ConfigMultipleCodeTypeSelect(true,DataObject as DecodeImageConfig);
                    gdChildContainer.Children.Add(TempDialog15);
                    break;                

                // The action-select types are built only by the two-argument overload. Here only
                // the type and help state are recorded, and nothing is added.
                case GlobalEnumerations.LoadDialogType.ADF_ModifyActionSelect:
                    return;

                case GlobalEnumerations.LoadDialogType.MDF_ModifyActionSelect:
                    return;
                // GenerateBarcode runs before the panel is shown. This case sets Window.Title
                // directly rather than the title label, and keeps the panel in pairOverBTDialog.
                case GlobalEnumerations.LoadDialogType.Pair_over_BT:
                    MessagePairOverBluetooth TempDialog16 = new MessagePairOverBluetooth();
                    TempDialog16.Margin = new Thickness(0, 16, 10, 0);
                    TempDialog16.GenerateBarcode();
                    this.Title = TempDialog16.tbkMessageTitle.Text.ToString();
                    pairOverBTDialog = TempDialog16;
                    gdChildContainer.Children.Add(TempDialog16);
                    break;
                #region ADF Rule Presentation
                #region ADF Rule Criteria
                // SetRule takes DataObject by ref, so currentRule is read after the call and sees
                // any object the panel put in its place. If that object is not an
                // AdfRuleViewModel, currentRule becomes null, and that null is what
                // CloseThisDialog later passes to UnregisterFromTabDisableEvent.
                case GlobalEnumerations.LoadDialogType.Criteria:
                    AdfCriteriaDialog = new AdfCriteria();
                    AdfCriteriaDialog.SetRule(ref DataObject);
                    currentRule = DataObject as AdfRuleViewModel;
                    gdChildContainer.Children.Add(AdfCriteriaDialog);
                    break;
                #endregion

                #region ADF Rule Help
                // Sets no help state and adds no close hook, so the help panel closes through the
                // default path.
                case GlobalEnumerations.LoadDialogType.AdfRuleHelp:
                    AdfHelpDialog ruleHelpDialog = new AdfHelpDialog();
                    ruleHelpDialog.SetRule(ref DataObject);
                    gdChildContainer.Children.Add(ruleHelpDialog);
                    break;
                #endregion
                #endregion
                // As with ADF_Root, the caller supplies the panel, but no help state is set.
                case GlobalEnumerations.LoadDialogType.MDF_Root:
                    gdChildContainer.Children.Add(DataObject as UserControl);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Embedded Events Dialog
        /// <summary>
        /// Raised with Invoke, so a missing subscriber throws NullReferenceException. The window
        /// stays open after passing the event on, and the same holds for the other pass-through
        /// methods below.
        /// </summary>
        private void EditDateTimeStamp(string DateTime)
        {
            this.EditDateTime.Invoke(DateTime);
        }

        private void OpenSelectedStatsFile(List<string> FileName)
        {
            this.OpenSelectedStatistics.Invoke(FileName);
        }

        private void BackToFolderBrowser()
        {
            this.OpenFolderBrowser.Invoke();
        }
        #endregion

        #region Safe Flash Drive //
        private void BackSelectedStagFlashDr()
        {
            this.BackSelectedFlashDr.Invoke();
        }

        private void OpenSelectedStagFlashDr(string SelectedScannerPath)
        {
            this.OpenSelectedFlashDr.Invoke(SelectedScannerPath);
        }

        #endregion//safe flash drive//

        #region Custom Events for Settings
        #region  Custom Events for SPCI PlugIns
        /// <summary>
        /// Builds the plug-in panel, wires its two events and initializes it with the list and
        /// scanner. Only then does it clear the container and add the new panel, so the parameters
        /// panel is replaced in place rather than stacked.
        /// </summary>
        private void ShowSPCIPlugIns(List<ScannerPlugIn> ScannerPlugInList, SPCIScanner scanner)
        {
            GetParametersSPCIPlugIns TempDialog7 = new GetParametersSPCIPlugIns();
            TempDialog7.ChangesScanner += new GetParametersSPCIPlugIns.ChangesScannerDelegate(SPCI_PlugIns_ChangesScanner);
            TempDialog7.GetSPCIScannerConfiguration += new GetParametersSPCIPlugIns.GetSPCIScannerConfigurationDelegate(SPCI_PlugIns_GetSPCIScannerConfiguration);
            TempDialog7.Initialize(ScannerPlugInList, scanner);
            gdChildContainer.Children.Clear();
            gdChildContainer.Children.Add(TempDialog7);
        }

        /// <summary>
        /// The chosen SPCI scanner becomes the result, and the window closes without
        /// CloseThisDialog or the help-state restore.
        /// </summary>
        private void SPCI_PlugIns_GetSPCIScannerConfiguration(SPCIScanner scanner)
        {
            ReturnDataObject = scanner;
            Close();
        }

        /// <summary>
        /// Going back rebuilds a fresh parameters panel and rewires ShowSPCIPlugIns, so the
        /// parameters and plug-in panels can alternate any number of times. The title label is not
        /// reset here.
        /// </summary>
        private void SPCI_PlugIns_ChangesScanner()
        {
            GetParametersSPCI TempDialog = new GetParametersSPCI();
            TempDialog.ShowSPCIPlugIns += new GetParametersSPCI.ShowSPCIPlugInsDelegate(ShowSPCIPlugIns);
            gdChildContainer.Children.Clear();
            gdChildContainer.Children.Add(TempDialog);
        }
        #endregion
        #endregion

        #region Open Generic Dialog (simple)
        /// <summary>
        /// Sizes the window to cover the owner: 16 narrower and 90 shorter, placed 8 right and 67
        /// down from the owner's left and top. An owner of 1280 by 800 at (100, 50) gives 1264 by
        /// 710 at left 108, top 117. Setting SizeToContent and WindowStartupLocation to Manual
        /// keeps content size or startup placement from overriding these numbers. Owner must be
        /// set, because both branches read it.
        /// </summary>
        private void SetPrintDialogSize()
        {
            try
            {
                double margin_Top = 0;
                double margin_Left = 0;
                this.Width = Owner.ActualWidth - 16;
                this.Height = Owner.ActualHeight - 90;
                // A maximized window's Left and Top report its restored position. The actual
                // position is therefore read by reflection from Window's non-public _actualLeft
                // and _actualTop fields.
                if (Owner.WindowState == WindowState.Maximized)
                {
                    //http://code.logos.com/experience/2011/02/toggling-between-maximized-and-restored-in-wpf-without-flickering.html
                    //following code was referred from link mentioned above for getting actual left to align dialog when window was maximized.
                    margin_Left = (Double)typeof(Window).GetField(
                        "_actualLeft", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .GetValue(Owner);
                    margin_Top = (Double)typeof(Window).GetField(
                        "_actualTop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .GetValue(Owner);
                }
                else
                {
                    margin_Left = Owner.Left;
                    margin_Top = Owner.Top;
                }
                this.Top = margin_Top + 67;
                this.Left = margin_Left + 8;
                SizeToContent = System.Windows.SizeToContent.Manual;
                WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            }
            catch
            {
                // If a field is missing, GetField returns null and GetValue throws. This fallback
                // then lays out from Owner.Left and Owner.Top with the same offsets.
                this.Width = Owner.ActualWidth - 16;
                this.Height = Owner.ActualHeight - 90;
                this.Top = Owner.Top + 67;
                this.Left = Owner.Left + 8;
                SizeToContent = System.Windows.SizeToContent.Manual;
                WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            }
        }

        /// <summary>
        /// Entry point for print and report panels. It sizes the window to the owner first, then
        /// captures the help state and sets Print_Scanner_Info_0, which stays in place for cases
        /// that set no help state of their own. The catch at the end swallows every exception
        /// raised while building a panel, leaving whatever was already added. Unlisted types add
        /// nothing.
        /// </summary>
        public void SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType DialogToShow, object DataObject)
        {
            SetPrintDialogSize();
            _DialogType = DialogToShow;
            #region help screen state - set for each case
            PrevScreenState = NGHelpProvider.GetTabScreenState(NGHelpProvider.CurrentTab);
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanner_Info_0);
            #endregion help screen state - set for each case

            try
            {
                // Each case casts DataObject with as, and the static type of that cast picks the
                // BarCodePrintoutContent constructor overload at compile time. A value of the
                // wrong runtime type reaches the chosen overload as null instead of switching
                // overloads.
                switch (DialogToShow)
                {
                    #region Print_Barcode_for_Scanner
                    // The two barcode-for-scanner cases differ only in IsFromPrintReportFlow:
                    // false here and true for the FrmScnrInfo variant.
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_for_Scanner:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfScanner);
                        TempDialog.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        TempDialog.IsFromPrintReportFlow = false;
                        this.gdChildContainer.Children.Add(TempDialog);
                        break;
                    #endregion

                    #region Print_Barcode_for_Scanner_Frm_Print_Report_Flow
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_for_Config_FrmScnrInfo:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog1 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfScanner);
                        TempDialog1.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog1.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        TempDialog1.IsFromPrintReportFlow = true;
                        this.gdChildContainer.Children.Add(TempDialog1);
                        break;
                    #endregion

                    #region Print_Barcode

                    #region Print_Barcode_of_Scanner_BT
                    // The BT variants use constructor overloads with extra flags: true here, and
                    // false then true for the FrmScnrInfo variant below.
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialogBT = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfScanner, true);
                        TempDialogBT.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialogBT.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialogBT);
                        break;
                    #endregion

                    #region Print_Barcode_of_Scanner_BT_FrmScnrInfo
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_BT_FrmScnrInfo:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialogBT1 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfScanner, false, true);
                        TempDialogBT1.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialogBT1.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialogBT1);
                        break;
                    #endregion

                    #region Print_Barcode_Of_Configuration
                    // Sets no help state of its own, so the help stays at Print_Scanner_Info_0.
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_Of_A_Configuration:
                        BarCodePrintoutContent TempDialog18 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.Configuration);
                        TempDialog18.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog18.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog18);
                        break;
                    #endregion
                    #endregion

                    #region Print_Barcode_of_Scanner_You_Are_Using_Now

                    #region Print_Barcode_of_Scanner_You_Are_Using_Now
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_Using_Now:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog19 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfCurrentScanner);
                        TempDialog19.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog19.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog19);
                        break;
                    #endregion

                    #region Print_Barcode_of_Scanner_You_Are_Using_Now_FromTangleTotProfessional
                    // The FrmTanglTo variants set no help state and keep Print_Scanner_Info_0.
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_Using_Now_FrmTanglTo:
                        BarCodePrintoutContent TempDialog20 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfCurrentScannerFrmTanglTo);
                        TempDialog20.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog20.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog20);
                        break;
                    #endregion

                    #region Print_Barcode_of_Scanner_You_Are_Using_Now_BT
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_Using_Now_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog21 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfCurrentScannerBT);
                        TempDialog21.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog21.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog21);
                        break;
                    #endregion

                    #region Print_Barcode_of_Scanner_You_Are_Using_Now_BT_FrmTngleTotProf
                    case GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_Using_Now_BT_FrmTanglTo:
                        BarCodePrintoutContent TempDialog22 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.BarCodeOfCurrentScannerBTFrmTanglTo);
                        TempDialog22.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog22.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog22);
                        break;
                        #endregion

                    #endregion

                    #region Print_Report_By_Scanner
                    // Both all-configuration reports use Print_Scanners_Configurations rather than
                    // the _0 state that most scanner reports use.
                    case GlobalEnumerations.LoadDialogType.Print_Report_By_Scanner:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations);

                        BarCodePrintoutContent TempDialog2 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.AllConfigurationOfScanner);
                        TempDialog2.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog2.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog2);
                        break;
                    #endregion
                    #region Print_Report_By_Scanner_GetAllConfigDialog
                    case GlobalEnumerations.LoadDialogType.Print_Report_By_Scanner_GetAllConfigDialog:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations);

                        BarCodePrintoutContent TempDialog71 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.AllConfigurationOfGetAllConfigScanner);
                        TempDialog71.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog71.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog71);
                        break;
                    #endregion
                    #region Print_Report_Of_Configuration
                    // Configuration reports take ReportConfigData rather than a Scanner, which
                    // selects the other constructor overload.
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Configuration:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Configurations);
                        BarCodePrintoutContent TempDialog3 = new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.Configuration);
                        TempDialog3.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog3.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog3);
                        break;
                    #endregion

                    #region Activity and inventory reports of the discovered scanner list
                    // The activity and inventory reports each go through ShowReport and keep the
                    // default help state.
                    case GlobalEnumerations.LoadDialogType.CREATE_STAGING_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.ACTIVITY_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SCANNER_LIST_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.INVENTORY_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SCANNER_LIST_REPORT_ONLINE:
                        ShowReport(new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.ONLINE_INVENTORY_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SCANNER_LIST_REPORT_OFFLINE:
                        ShowReport(new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.OFFLINE_INVENTORY_REPORT));
                        break;
                    #endregion

                    #region Print_Report_Of_Defaut_Configuration
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Default_Configuration:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog4 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.DefaultConfiguration);
                        TempDialog4.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog4.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog4);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Configuration
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Configuration:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog5 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.ConfigurationOfScanner);
                        TempDialog5.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog5.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog5);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Configuration_BT
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Configuration_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog6 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.ConfigurationOfScannerBT);
                        TempDialog6.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog6.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog6);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Configuration_By_Scanner
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Configuration_By_Scanner:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog7 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.ConfigurationOfCurrentScanner);
                        TempDialog7.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog7.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog7);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Configuration_By_Scanner_BT
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Configuration_By_Scanner_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog8 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.ConfigurationOfCurrentScannerBT);
                        TempDialog8.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog8.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog8);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Rules_By_Scanner
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Rules_By_Scanner:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog9 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.RuleOfCurrentScanner);
                        TempDialog9.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog9.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog9);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Rules_By_Scanner_BT
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Rules_By_Scanner_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog10 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.RuleOfCurrentScannerBT);
                        TempDialog10.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog10.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog10);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Input_By_Scanner
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Input_By_Scanner:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog11 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.InputOfCurrentScanner);
                        TempDialog11.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog11.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog11);
                        break;
                    #endregion

                    #region Print_Report_Of_Current_Input_By_Scanner_BT
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Input_By_Scanner_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog12 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.InputOfCurrentScannerBT);
                        TempDialog12.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog12.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog12);
                        break;
                    #endregion

                    #region Print_Report_Of_Manufactural_Default_Configuration_
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Manufactural_Default_Configuration_:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog15 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.ManufacturalDefaultConfigurationOfScanner);
                        TempDialog15.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog15.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog15);
                        break;
                    #endregion

                    #region Print_Report_Of_Manufactural_Default_Configuration_BT
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Manufactural_Default_Configuration_BT:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);//bt
                        BarCodePrintoutContent TempDialog16 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.ManufacturalDefaultConfigurationOfScannerBT);
                        TempDialog16.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog16.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog16);
                        break;
                    #endregion

                    #region Print_Report_Of_Configuration_File
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_Configuration_File:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Configurations_0);
                        BarCodePrintoutContent TempDialogPFConfig = new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.PrintReportOfConfigFile);
                        TempDialogPFConfig.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialogPFConfig.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialogPFConfig);
                        break;
                    #endregion

                    #region Print_Report_Of_IDT_Configuration
                    // Of the four IDT reports, only the by-scanner configuration report sets its
                    // own help state; the others keep Print_Scanner_Info_0.
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_IDT_Configuration:
                        BarCodePrintoutContent TempDialog23 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.IDT_ConfigurationOfScanner);
                        TempDialog23.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog23.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog23);
                        break;
                    #endregion

                    #region Print_Report_Of_IDT_Configuration_By_Scanner
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_IDT_Configuration_By_Scanner:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog24 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.IDT_ConfigurationOfCurrentScanner);
                        TempDialog24.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog24.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog24);
                        break;
                    #endregion

                    #region Print_Report_Of_IDT_Rules_By_Scanner
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_IDT_Rules_By_Scanner:
                        BarCodePrintoutContent TempDialog25 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.IDT_RuleOfCurrentScanner);
                        TempDialog25.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog25.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog25);
                        break;
                    #endregion

                    #region Print_Report_Of_IDT_Input_By_Scanner
                    case GlobalEnumerations.LoadDialogType.Print_Report_Of_IDT_Input_By_Scanner:
                        BarCodePrintoutContent TempDialog26 = new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.IDT_InputOfCurrentScanner);
                        TempDialog26.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog26.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog26);
                        break;
                    #endregion

                    #region Print_Diagnosis_Report

                    case GlobalEnumerations.LoadDialogType.Print_Diagnosis_Report:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Diagnostics_0);
                        BarCodePrintoutContent TempDialogDiagnosis = new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.DiagnosisRulesReport);
                        TempDialogDiagnosis.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialogDiagnosis.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialogDiagnosis);
                        break;
                    #endregion
                    #region Additional_Diagnosis_and_Troubleshooting_Print_Report
                    case GlobalEnumerations.LoadDialogType.Print_Diagnosis_Report_StatisticsReport:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Statistics_0);
                        BarCodePrintoutContent TempDialogDiagnosisStats = new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.DiagnosisStatisticsRulesReport);
                        TempDialogDiagnosisStats.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialogDiagnosisStats.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialogDiagnosisStats);
                        break;
                    #endregion

                    #region Print_Statistics_Report

                    case GlobalEnumerations.LoadDialogType.Print_Statistics_Report:
                        // Besides the usual title and close wiring, this report also receives the
                        // window itself through DialogWindowObject.
                        BarCodePrintoutContent BarCodePrintoutContenthandle = new BarCodePrintoutContent(DataObject as StatisticsReportData, GlobalEnumerations.ReportTypes.StatisticsOfScanner);
                        BarCodePrintoutContenthandle.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        BarCodePrintoutContenthandle.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        BarCodePrintoutContenthandle.DialogWindowObject = this;
                        this.gdChildContainer.Children.Add(BarCodePrintoutContenthandle);
                        break;
                    #endregion

                    #region Open_Print_Report_Of_Configuration_File_From_SearchConfig
                    // Opening a configuration file with updates switches the help to the
                    // search-configuration content rather than a print state.
                    case GlobalEnumerations.LoadDialogType.Open_Print_Report_Of_Configuration_File_with_Updates:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.SearchConfigHelp_Content);
                        BarCodePrintoutContent TempDialogOpenConfigFile2 = new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.PrintReportOfOpenConfigFileWithUpdates);
                        TempDialogOpenConfigFile2.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialogOpenConfigFile2.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialogOpenConfigFile2);
                        break;
                    #endregion

                    #region Print_Print_Report_For_Static_HelpContent
                    case GlobalEnumerations.LoadDialogType.Print_Print_Report_For_Static_HelpContent:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        // The static help content and the statistics reports below take their data
                        // as a string; any other type reaches the panel as null.
                        BarCodePrintoutContent TempDialog27 = new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.PrintReportStaticHelpContent);
                        TempDialog27.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog27.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog27);
                        break;
                    #endregion

                    #region Print_Print_Statistics_Report
                    case GlobalEnumerations.LoadDialogType.Print_Print_Statistics_Report:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog28 = new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.PrintStatisticsReport);
                        TempDialog28.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog28.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog28);
                        break;
                    #endregion

                    #region Print_Statistics_Report_LockNote
                    case GlobalEnumerations.LoadDialogType.Print_Statistics_Report_LockNote:
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Print_Scanners_Configurations_0);
                        BarCodePrintoutContent TempDialog29 = new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.PrintStatisticsReportAsLockNote);
                        TempDialog29.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
                        TempDialog29.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
                        this.gdChildContainer.Children.Add(TempDialog29);
                        break;
                        #endregion

                    #region Report dialogs, each with the report type that prints it
                    // These cases go through ShowReport and keep the default Print_Scanner_Info_0
                    // help state.
                    case GlobalEnumerations.LoadDialogType.DL_PRINTREPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.DL_PARSING_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.UDI_PRINTREPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SMS_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as Scanner, GlobalEnumerations.ReportTypes.SMS_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_DATA_VIEW_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as ReportConfigData, GlobalEnumerations.ReportTypes.DATAVIEW_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_ADF_TRAINING_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.ADFTRAINING));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_BLUETOOTH_HOST_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.PAIRING));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_TRIGGER_BARCODE_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.TRIGGER_BAR));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_TRIGGER_BARCODE_MDF_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SELECTION_BARCODE_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_USB_COMM_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_USB_COMM));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_RS232_COMM_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_RS232_COMM));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_BLUETOOTH_HIDP_SLAVE_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_REBOOT_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_REBOOT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SINGLE_BARCODE_SET_DEFAULTS_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_PAIRING_BLUETOOTH_TROUBLESHOOT_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_TROUBLESHOOT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SAMPLE_BARCODE_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SAMPLE_BARCODE_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_MODECHANGE_BARCODE_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_MODECHANGE_BARCODE_REPORT_NONSNAPI:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT_NONSNAPI));
                        break;
                    case GlobalEnumerations.LoadDialogType.CREATE_SMS_LOADING_INSTRUCTION_REPORT:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.SMS_LOADING_INSTRUCTIONS_REPORT));
                        break;
                    case GlobalEnumerations.LoadDialogType.BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST:
                        ShowReport(new BarCodePrintoutContent(DataObject as string, GlobalEnumerations.ReportTypes.BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST));
                        break;
                    #endregion

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows a report panel the way the report cases above do: its title reaches the title
        /// bar and its close ends the dialog.
        /// </summary>
        private void ShowReport(BarCodePrintoutContent report)
        {
            report.LoadDialogTitleValue += new BarCodePrintoutContent.LoadDialogTitleValueDelegate(Dialog_LoadDialogTitleValue);
            report.CloseDialog += new BarCodePrintoutContent.CloseDialogDelegate(Exit);
            this.gdChildContainer.Children.Add(report);
        }

        /// <summary>
        /// Stores the scanner chosen in the SP_Update list without closing; the panel's CloseDialog
        /// closes the window later.
        /// </summary>
        private void UpdateFWforSelectedScanner(RSMScanner SelScanner)
        {
            ReturnDataObject = SelScanner;
        }

        /// <summary>
        /// Stores the scanner chosen in the view-configuration list, also without closing.
        /// </summary>
        private void OpenConfigforSelectedScanner(RSMScanner SelScanner)
        {
            ReturnDataObject = SelScanner;
        }

        /// <summary>
        /// Stores the update info sent by ContinueBgProcess in the two-argument Check_For_Updates
        /// flow, without closing.
        /// </summary>
        private void Dialog_BGProcess(CheckForUpdatesInfo cinfo)
        {
            ReturnDataObject = cinfo;
        }

        #endregion

        #region Dialog Events


        /// <summary>
        /// Shared by every panel's LoadDialogTitleValue. It sets both Window.Title and the title
        /// label, whereas SetDialogTitle sets only the label.
        /// </summary>
        void Dialog_LoadDialogTitleValue(string TitleValue)
        {
            Title = TitleValue;
            labDialogTitle.Content = TitleValue;
        }

        /// <summary>
        /// Handles the routed result event from panels. Whatever the result, the container is
        /// cleared and the window closed at the end, except for the two MDF returns below. That
        /// close skips CloseThisDialog and the help-state restore. Args of another type skip the
        /// result handling but still close.
        /// </summary>
        private void OnDialogAction(object sender, RoutedEventArgs args)
        {
            ZalvoFenRoutedEventArgs es = args as ZalvoFenRoutedEventArgs;
            if (es != null)
            {
                ZalvoFenRoutedEventSource nWorkingObj = es.NGDialogReturnObject;

                // A null result or a Cancel action wipes ReturnDataObject, overwriting anything a
                // panel stored earlier.
                if (nWorkingObj.ReturnObject == null || nWorkingObj.DialogAction == GlobalEnumerations.ConfigDialogAction.Cancel)
                {
                    ReturnDataObject = null;
                }
                else
                {
                    // Switches on the type carried by the event rather than on _DialogType, so the
                    // panel itself states which kind of result it sends.
                    switch (nWorkingObj.DialogType)
                    {
                        case GlobalEnumerations.LoadDialogType.MDF_ModifyActionSelect:
                            // The check compares the ending of the full type name. A class whose
                            // full name ends in MDFAction passes; a subclass with a different name
                            // fails, even though the as cast would succeed.
                            if (nWorkingObj.ReturnObject != null && nWorkingObj.ReturnObject.GetType().ToString().EndsWith("MDFAction"))
                            {
                                // Remove and Edit fall through to the break and then close.
                                // AddAndClose and EditAndClose return here, so the panel stays and
                                // the window stays open after the event is raised. Remove raises
                                // AddMDFActionFromLibary, the same event that AddAndClose raises.
                                if (nWorkingObj.DialogAction == GlobalEnumerations.ConfigDialogAction.Remove)
                                {
                                    this.AddMDFActionFromLibary.Invoke(nWorkingObj.ReturnObject as MDFAction);
                                }
                                else if (nWorkingObj.DialogAction == GlobalEnumerations.ConfigDialogAction.AddAndClose)
                                {
                                    this.AddMDFActionFromLibary.Invoke(nWorkingObj.ReturnObject as MDFAction);
                                    return;
                                }
                                else if (nWorkingObj.DialogAction == GlobalEnumerations.ConfigDialogAction.Edit)
                                {
                                    this.EditMDFActionFromLibary.Invoke(nWorkingObj.ReturnObject as MDFAction);
                                }
                                else if (nWorkingObj.DialogAction == GlobalEnumerations.ConfigDialogAction.EditAndClose)
                                {
                                    this.EditMDFActionFromLibary.Invoke(nWorkingObj.ReturnObject as MDFAction);
                                    return;
                                }
                            }
                            break;

                        case GlobalEnumerations.LoadDialogType.ADF_ModifyActionSelect:
                            // Only an ADF action becomes the result. Any other return object
                            // leaves ReturnDataObject unchanged, and the window still closes.
                            if (nWorkingObj.ReturnObject != null && nWorkingObj.ReturnObject.GetType().ToString().EndsWith("ADFAction"))
                            {
                                ReturnDataObject = nWorkingObj.ReturnObject;
                            }

                            break;

                        // The prefix/suffix key code picked in LoadPrefixSuffixDialog's panel.
                        case GlobalEnumerations.LoadDialogType.MODIFY_DATA_PREFIX_SUFFIX_CODES:
                        case GlobalEnumerations.LoadDialogType.ADF_ModifyCodeSelect:
                            ReturnDataObject = nWorkingObj.ReturnObject;
                            break;
                        case GlobalEnumerations.LoadDialogType.ADF_Root:
                            // The returned list goes to the opener at once through
                            // AddRuleFromLibary rather than through ReturnDataObject.
                            AddRuleFromLibary.Invoke(nWorkingObj.ReturnObject as List<AdfRuleViewModel>);
                            break;
                        case GlobalEnumerations.LoadDialogType.Select_Symbology:
                            ReturnDataObject = nWorkingObj.ReturnObject;
                            break;

                        #region ADD_REMOVE_BARCODE
                        // No entry method here builds View_Barcodes, but a result reported with
                        // this type is accepted from whatever panel raises it.
                        case GlobalEnumerations.LoadDialogType.View_Barcodes:
                            ReturnDataObject = nWorkingObj.ReturnObject;
                            break;
                        case GlobalEnumerations.LoadDialogType.PrefSuffSymbol:
                            break;
                        #endregion

                        case GlobalEnumerations.LoadDialogType.MDF_ModifyCodeSelect:
                            break;
                        case GlobalEnumerations.LoadDialogType.Multicode_Criteria:
                            ReturnDataObject = nWorkingObj.ReturnObject;
                            break;
                        case GlobalEnumerations.LoadDialogType.Select_Multicode:
                            ReturnDataObject = nWorkingObj.ReturnObject;
                            break;

                        default:
                            break;
                    }
                }
            }

            // Clearing before Close detaches the panel, so the Closing handler runs with an empty
            // container.
            this.gdChildContainer.Children.Clear();
            Close();
        }


        /// <summary>
        /// Unpairs and reboots a Bluetooth scanner left over from a firmware flow. Callers start it
        /// with Task.Factory.StartNew and close the window right after, so it reads the child
        /// through the window's Dispatcher, which owns the child list.
        /// </summary>
        private void UnpairBTScanners()
        {
            try
            {
                // Children[0] is read on the UI thread through Dispatcher.Invoke. An empty
                // container throws there, and the catch below swallows that like any other failure
                // in this worker.
                UIElement Child = this.Dispatcher.Invoke(() => this.gdChildContainer.Children[0]);
                // Compares the ending of the full type name, so only the firmware panel leads to
                // an unpair; connection and list panels do nothing here.
                if (Child.GetType().ToString().EndsWith("ZalvoFen.FindScannerFirmwareSingleFound"))
                {
                    RSMScanner Scanner = (Child as FindScannerFirmwareSingleFound).Scanner;
                    if (Scanner.BluetoothState == 3)
                    {
                        // The state request is asynchronous. The one-second Sleep blocks only this
                        // worker thread, and then the unpair and reboot is sent for the scanner's
                        // Id.
                        ApplicationManager.GetManager().SetRSMScannerStateAsync(Scanner, GlobalEnumerations.RSMScannerStates.Connected_To_Host_Via_BT, 500);
                        System.Threading.Thread.Sleep(1000);
                        ApplicationManager.GetManager().RSMControl.UnpairRebootBTScanner(Scanner.Id);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stops whatever listeners the first child owns before the window closes. Children[0] must
        /// exist; an empty container throws ArgumentOutOfRangeException here, and nothing catches
        /// it. For the connection panel, the list listeners stop when a list exists, and an RS232
        /// scanner is released before its listeners stop. For the firmware panel, the listener
        /// stops before the update is cancelled. Other panel types are left alone.
        /// </summary>
        private void RemoveFindScannerHandlers()
        {
            if (this.gdChildContainer.Children[0].GetType().ToString().EndsWith("ZalvoFen.FindScannerSelectConnection"))
            {
                if ((this.gdChildContainer.Children[0] as FindScannerSelectConnection).ScannerList != null)
                {
                    (this.gdChildContainer.Children[0] as FindScannerSelectConnection).ScannerList.StopListners();
                }

                if ((this.gdChildContainer.Children[0] as FindScannerSelectConnection).RS232Scanner != null)
                {
                    (this.gdChildContainer.Children[0] as FindScannerSelectConnection).ReleaseScanner();
                    (this.gdChildContainer.Children[0] as FindScannerSelectConnection).RS232Scanner.StopListners();
                }
            }
            else if (this.gdChildContainer.Children[0].GetType().ToString().EndsWith("ZalvoFen.FindScannerFirmwareSingleFound"))
            {
                (this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).StopListner();
                (this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).CancelUpdate();
            }
        }

        /// <summary>
        /// Handles find-scanner routed events. Args of another type are ignored and the window
        /// stays open. Known actions either close after cleanup or swap the panel, and any other
        /// action closes without cleanup.
        /// </summary>
        private void OnScannerAction(object sender, RoutedEventArgs args)
        {
            NGFindScannerRoutedEventArgs e = args as NGFindScannerRoutedEventArgs;
            if (e != null)
            {
                GlobalEnumerations.FindScannerAction FindScannerAction = e.FindScannerAction;
                switch (FindScannerAction)
                {
                    #region OnClose
                    // Cleanup runs in order: listeners stop, a background unpair starts, then
                    // Close runs without waiting for the unpair.
                    case GlobalEnumerations.FindScannerAction.OnClose:
                        RemoveFindScannerHandlers();
                        Task.Factory.StartNew(() =>
                            {
                                this.UnpairBTScanners();
                            }

                        );

                        Close();
                        break;
                    #endregion

                    #region GoToDSLMode
                    // Returns the DSL token to the opener, with the same cleanup order as OnClose.
                    case GlobalEnumerations.FindScannerAction.GoToDSLMode:
                        string NewText = "DSL";
                        ReturnDataObject = NewText;
                        RemoveFindScannerHandlers();
                        Task.Factory.StartNew(() =>
                            {
                                this.UnpairBTScanners();
                            }

                        );
                        Close();

                        
                        break;
                    #endregion

                    #region Find_Scanner_Success
                    // Clear removes the connection panel without calling
                    // RemoveFindScannerHandlers. From here Children[0] is a FindScannerMulti,
                    // which both RemoveFindScannerHandlers and UnpairBTScanners pass over.
                    case GlobalEnumerations.FindScannerAction.OneScannerFound:
                    case GlobalEnumerations.FindScannerAction.MultipleScannersFound:
                        gdChildContainer.Children.Clear();
                        FindScannerMulti TempDialog2 = new FindScannerMulti();
                        FindScannerFlow AsyncObj = DataObject as FindScannerFlow;
                        if (AsyncObj != null)
                        {
                            // The list gets its file name and scanner first, then the scanner
                            // list, binder, mode and context, and the list view last.
                            TempDialog2.FileName = AsyncObj.ConfigurationFile;
                            // CreateBinder rates each scanner against the configuration's scanner.
                            TempDialog2.SetScanner(AsyncObj.ScannerObject);
                        }
                        TempDialog2.SetScannerList(e.RSMScanners);
                        TempDialog2.CreateBinder();
                        TempDialog2.SetScannerAction(GlobalEnumerations.FindScannerMode.ConfigurationFlow);
                        if (AsyncObj != null)
                        {
                            TempDialog2.SetScannerContext(AsyncObj.Conntext);
                        }
                        TempDialog2.SetListView();
                        gdChildContainer.Children.Add(TempDialog2);
                        break;

                    // The print-from-scanner list gets the file name and context but no scanner
                    // before CreateBinder.
                    case GlobalEnumerations.FindScannerAction.PullReportMultipleScannerFound:
                        gdChildContainer.Children.Clear();
                        FindScannerMulti TempDialog3 = new FindScannerMulti();
                        FindScannerFlow AsyncObj1 = DataObject as FindScannerFlow;
                        if (AsyncObj1 != null)
                        {
                            TempDialog3.FileName = AsyncObj1.ConfigurationFile;
                        }
                        TempDialog3.SetScannerList(e.RSMScanners);
                        TempDialog3.CreateBinder();
                        TempDialog3.SetScannerAction(GlobalEnumerations.FindScannerMode.PrintFromScanner);
                        if (AsyncObj1 != null)
                        {
                            TempDialog3.SetScannerContext(AsyncObj1.Conntext);
                        }
                        TempDialog3.SetListView();
                        gdChildContainer.Children.Add(TempDialog3);
                        break;
                    #endregion
                    #region BackToDialodForDat
                    // The report panel is added after whatever the container already holds, since
                    // the container is not cleared here, so Children[0] stays the earlier panel.
                    // The empty string fails the Scanner cast, so the report receives a null
                    // scanner. The call also resizes the window and sets the print help state.
                    case GlobalEnumerations.FindScannerAction.BackToDialodForDat:
                        SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Rules_By_Scanner, "");
                        break;
                    #endregion

                    #region Firmware_Upgrade
                    // Returns the firmware update data as the result, with the same cleanup order
                    // as OnClose.
                    case GlobalEnumerations.FindScannerAction.ShowFirmwareNewVersion:
                        ReturnDataObject = e.FirmwareUpdateData;
                        RemoveFindScannerHandlers();
                        Task.Factory.StartNew(() =>
                            {
                                this.UnpairBTScanners();
                            }

                        );

                        Close();
                        break;
                    #endregion

                    // Any other action closes without stopping listeners or unpairing.
                    default:
                        Close();
                        break;
                }
            }
        }
        #endregion

        #region Control Events

        #region Close|Back
        /// <summary>
        /// The help state is restored before CloseThisDialog runs, so it is restored even when the
        /// close is vetoed and the window stays open.
        /// </summary>
        private void btnDialogClose_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, PrevScreenState);
            if (CloseThisDialog() == true)
            {
                Close();
            }
        }

        /// <summary>
        /// Cancels the connection only when the first child is the connection panel; Children[0]
        /// must exist.
        /// </summary>
        private void CancelConfigDialog()
        {
            if (this.gdChildContainer.Children[0].GetType().ToString().EndsWith("ZalvoFen.FindScannerSelectConnection"))
            {
                ((FindScannerSelectConnection)this.gdChildContainer.Children[0]).CancelScannerConnection();
            }
        }
        /// <summary>
        /// Returns whether the window may close for the recorded type, running that type's cleanup
        /// or prompt first; false leaves the window open. It is public, so an opener can run the
        /// same check. Types without a case close at once with no cleanup.
        /// </summary>
        public bool CloseThisDialog()
        {

            switch (_DialogType)
            {
                case GlobalEnumerations.LoadDialogType.Config_Find_a_Device_Generic:
                    // While the search is still loading, the user confirms the abort first. "No"
                    // or a dismissed prompt vetoes the close. Once the found scanners' list has
                    // replaced the search panel, no search is loading.
                    if ((this.gdChildContainer.Children[0] as FindScannerSelectConnection)?.IsLoading == true)
                    {
                        //pop verification
                        MessageDialog TempDialog8 = new MessageDialog();
                        // The prompt is owned by the main window. No or a dismissed prompt vetoes
                        // the close, and any other answer starts the background unpair and then
                        // cancels the connection. This branch cancels through CancelConfigDialog
                        // rather than RemoveFindScannerHandlers.
                        TempDialog8.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ClosingCancel_Update68, null);
                        TempDialog8.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                        TempDialog8.ShowDialog();
                        if (TempDialog8.ActionType == GlobalEnumerations.MessageActionType.No || TempDialog8.ActionType == GlobalEnumerations.MessageActionType.Close)
                        {
                            TempDialog8 = null;
                            return false;
                        }
                        else
                        {
                            Task.Factory.StartNew(() =>
                                {
                                    this.UnpairBTScanners();
                                }

                            );
                            CancelConfigDialog();
                        }
                    }
                    else
                    {
                        // When no search is loading, the listeners are stopped before the
                        // background unpair starts.
                        RemoveFindScannerHandlers();
                        Task.Factory.StartNew(() =>
                            {
                                this.UnpairBTScanners();
                            }

                        );
                    }
                    return true;

                // A false from CancelFirmwareUpdate vetoes the close. Otherwise a background
                // unpair starts; if the update was busy during the firmware load,
                // CancelFirmwareUpdate has already started one, so two run.
                case GlobalEnumerations.LoadDialogType.Config_Update_Device_Firmware_1:
                    if (this.CancelFirmwareUpdate() == false)
                    {
                        return false;
                    }

                    Task.Factory.StartNew(() =>
                        {
                            this.UnpairBTScanners();
                        }

                    );
                    return true;

                case GlobalEnumerations.LoadDialogType.Print_Barcode_for_Scanner:
                    // To Close Print Dialog From XSB
                    return true;

                case GlobalEnumerations.LoadDialogType.Preferences:
                    if (this.ExitPreferences() == false)
                        return false;
                    return true;

                // Reverts the criteria edits only on this close-button path; a close through
                // OnDialogAction does not revert them. The is check skips the revert for any other
                // first child, but Children[0] must exist.
                case GlobalEnumerations.LoadDialogType.Multicode_Criteria:
                    if (gdChildContainer.Children[0] is MulticodeCriteriaSelect)
                    {
                        ((MulticodeCriteriaSelect)gdChildContainer.Children[0]).RevertChanges();
                    }
                    return true;
                
                // Uses the panel and the rule kept by the Criteria case.
                case GlobalEnumerations.LoadDialogType.Criteria:
                    AdfCriteriaDialog.UnregisterFromTabDisableEvent(currentRule);
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// An unmodified Preferences panel closes at once. Otherwise the user is asked: Yes returns
        /// SaveChanges' result, so a failed save keeps the window open; No undoes the changes and
        /// closes; any other answer vetoes. The first child must be Preferences, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private bool ExitPreferences()
        {
            if (((Preferences)this.gdChildContainer.Children[0]).IsModified == true)
            {
                MessageDialog TempDialog8 = new MessageDialog();
                TempDialog8.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PrefAbort_Confirm, null);
                TempDialog8.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                TempDialog8.ShowDialog();
                if (TempDialog8.ActionType == GlobalEnumerations.MessageActionType.Yes)
                {
                    return ((Preferences)this.gdChildContainer.Children[0]).SaveChanges();
                }
                else if (TempDialog8.ActionType == GlobalEnumerations.MessageActionType.No)
                {
                    ((Preferences)this.gdChildContainer.Children[0]).UndoChanges();
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Returns true when the close may go on. If the first child is not the firmware panel, it
        /// returns false and vetoes the close. An idle panel stops its listener and closes. A busy
        /// panel asks first, and only Yes closes.
        /// </summary>
        private bool CancelFirmwareUpdate()
        {
            if (this.gdChildContainer.Children[0].GetType().ToString().EndsWith("ZalvoFen.FindScannerFirmwareSingleFound"))
            {
                if ((this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).IsBusy() == true)
                {
                    MessageDialog TempDialog8 = new MessageDialog();
                    TempDialog8.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ClosingCancel_Update68, null);
                    TempDialog8.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                    TempDialog8.ShowDialog();
                    // After Yes, cancelling, stopping the listener and starting the unpair happen
                    // only when the panel is also busy during the firmware load. A Yes while busy
                    // at another stage closes without any of these.
                    if (TempDialog8.ActionType == GlobalEnumerations.MessageActionType.Yes)
                    {
                        if ((this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).IsBusyDuringFWLoad() == true)
                        {
                            // Mouse.OverrideCursor applies to the whole application and stays Wait
                            // until some code sets it back.
                            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                            (this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).CancelUpdate();
                            (this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).StopListner();
                            Task.Factory.StartNew(() =>
                            {
                                this.UnpairBTScanners();
                            }

                            );
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    (this.gdChildContainer.Children[0] as FindScannerFirmwareSingleFound).StopListner();
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// DragMove throws InvalidOperationException unless the left button is down, so the check
        /// comes first.
        /// </summary>
        private void gdDialogMenuBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                DragMove();
        }
        #endregion

        /// <summary>
        /// Target for the panels' CloseDialog events. It closes without CloseThisDialog or the
        /// help-state restore.
        /// </summary>
        private void Exit()
        {
            this.Close();
        }

        /// <summary>
        /// Closing then calls ChkUpdatesDlg.ClosingDialog through the Closing handler, because the
        /// recorded type is Check_For_Updates.
        /// </summary>
        private void CheckForUpdatesExit()
        {
            DataObject = CheckForUpdates.RestartRequired; // return value if restart is required, for changes to take effect

            this.Close();
        }


        /// <summary>
        /// Stores the selected firmware item without closing; the close comes from the panel's
        /// CloseDialog.
        /// </summary>
        private void SetFirmwareUpgradeToVersion(SelectFirmwareItem FirmwareItem)
        {
            ReturnDataObject = FirmwareItem;
        }


        /// <summary>
        /// Sets only the label, leaving Window.Title as it is.
        /// </summary>
        public void SetDialogTitle(string title)
        {
            labDialogTitle.Content = title;
        }

        /// <summary>
        /// Stores the chosen storage type without closing the window.
        /// </summary>
        private void SetStorageDrive(GlobalEnumerations.StagingStorageType SelectedDrive)
        {
            ReturnDataObject = SelectedDrive;
        }

        /// <summary>
        /// Stores the chosen form value without closing the window.
        /// </summary>
        private void SetAppForm(GlobalEnumerations.OpenFileAs SelectedForm)
        {
            ReturnDataObject = SelectedForm;
        }

    }
    #endregion
}
