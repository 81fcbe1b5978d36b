/*
 * Hosts a scanner configuration wizard: a summary menu on the left, a search bar, bottom wizard
 * buttons and a grid, gdParameterEditHolder, that holds the editing screens. Screens are built the
 * first time they are needed, added to the grid, and recorded in LoadedScreens or
 * LoadedDynamicScreens by hash code; ShuffleScreens then shows the matching child and collapses
 * every other one. Parameter edits arrive as bubbling routed events from child panels. They are
 * written into the shared scanner object, spread to dependent "variant" parameters through
 * TriggerParameterSettings, mirrored between the screens and the search results, and end with a
 * REVALIDATE_DEVICE request to the host. Cable, parameter and preferred-symbol backups taken
 * during a visit let Cancel undo the edits. Back and Forward walk the summary's position maps to
 * pick the neighbouring screen.
 */
namespace NGConfigTabContent
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using DorriLia;
    using NGCompositeControls;
    using ZalvoFen;
    using MeltaLor;
    using NGVendor;
    using Properties;

    /// <summary>
    /// Interaction logic for Configuration.xaml
    /// </summary>
    public partial class Configuration : UserControl
    {
        /// <summary>
        /// Signature of the DoNotShowOverView event; the argument says which modify-data help (ADF,
        /// MDF or UDI) the user turned off in its popup.
        /// </summary>
        public delegate void DoNotShowOverViewDelegate(GlobalEnumerations.ModifyDataDoNotShowOverView dataFormattingType);

        /// <summary>
        /// Raised from ShuffleScreens when an overview or help popup returns false, so the host can
        /// keep the choice. It is invoked with ?.Invoke, so having no subscriber does no harm.
        /// </summary>
        public event DoNotShowOverViewDelegate DoNotShowOverView;

        /// <summary>
        ///     Declare the search empty Item
        /// </summary>
        private ConfigSearchItem SearchEmptyWarning;

        /// <summary>
        /// Hidden "no results" entry in the search list. RefreshSearchList shows it and sets its
        /// name to the search text when nothing else matches, which lets it pass UserFilter.
        /// </summary>
        private NGSearchBarNoItem searchEmpty;
        /// <summary>
        /// Help entry whose two identifying strings are both the literal that UserFilter puts in
        /// place of an empty search, so an empty search box matches this entry.
        /// </summary>
        private ConfigSearchHelpText searchHelpText;
        /// <summary>
        /// Current search text. UserFilter overwrites it with the placeholder literal when it is
        /// empty or equals the search bar's default string, so after a refresh it may not hold what
        /// the user typed.
        /// </summary>
        private string SearchString = "";
        /// <summary>
        /// While true, showing the ADF rule screen opens its overview popup. The popup's result
        /// replaces the flag, so declining once stops later popups. The host can also set it
        /// through SetModifyDataOverviewSettings.
        /// </summary>
        private bool ShowAdfOverview = true;
        /// <summary>
        /// Same one-shot rule as ShowAdfOverview, for the MDF help popup; the host sets it through
        /// SetModifyDataOverviewSettingsForMdf.
        /// </summary>
        private bool ShowMdfHelpContent = true;
        /// <summary>
        /// Same one-shot rule for the UDI help popup, which is skipped while the UDI parsing
        /// standard index is 5; the host sets it through SetModifyDataOverviewSettingsForUdi.
        /// </summary>
        private bool ShowUdiHelpContent = true;

        /// <summary>
        /// The default scanner to load.
        /// </summary>
        private const string DEFAULT_SCANNER = "DS3608";

        /// <summary>
        /// Backing field of ConfigView. Writing the field directly does not load a screen; only the
        /// property setter does.
        /// </summary>
        private GlobalEnumerations.ConfigurationGenericActions _ConfigView =
            GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC;

        /// <summary>
        /// Menu code of the selected dynamic (category) screen, taken from the summary's
        /// DynamicContent values or from MenuHashCode in routed events. A value of 0 or below means
        /// "none", and the dynamic-screen code then falls back to SelectedMenuTitle.
        /// </summary>
        private int _SelectedMenuItem = -1;
        private string _SelectedMenuTitle = "";
        private string _ConfigCableTwo = string.Empty;
        private string _ConfigCableThree = string.Empty;
        /// <summary>
        /// Plugin details (name, firmware name, picture) that the constructor passes to the summary
        /// panel.
        /// </summary>
        private MeltaLor.ScannerPlugInVersion DOMPlugin;
        /// <summary>
        /// Scanner object that holds every parameter dictionary. It is passed by ref to the parser
        /// and to each screen, so all of them edit the same instance.
        /// </summary>
        private MeltaLor.Scanner DOMScannerObj;
        /// <summary>
        /// Connected scanner handed to NGDOMParser along with the scanner object.
        /// </summary>
        private MeltaLor.RSMScanner ConnectedScanner;
        /// <summary>
        /// Builds the editing controls from the scanner's parameter groups and owns SearchItems,
        /// the list behind the search bar. Most UI refreshes after an edit go through it.
        /// </summary>
        private NGDOMParser ConfigurationParser;
        /// <summary>
        /// Recomputed for every value-change event. When true, the change came from the search
        /// results and screen controls are refreshed from it; when false, the search results are
        /// refreshed from the screen.
        /// </summary>
        private bool IsFromSearchBar;

        /// <summary>
        /// Maps each screen key to the GetHashCode of the control added to gdParameterEditHolder,
        /// which is how ShuffleScreens finds it. Removing a key does not remove the child; the old
        /// control stays in the grid, collapsed, and a new one is built next time.
        /// </summary>
        private Dictionary<GlobalEnumerations.ConfigurationGenericActions, int> LoadedScreens =
            new Dictionary<GlobalEnumerations.ConfigurationGenericActions, int>();

        /// <summary>
        /// Same idea as LoadedScreens for dynamic category screens, keyed by
        /// _CurrentDynamicScreenTitle.
        /// </summary>
        private Dictionary<string, int> LoadedDynamicScreens = new Dictionary<string, int>();
        /// <summary>
        /// First change event seen for each parameter ID. Later events for that ID are ignored, so
        /// UndoChanges restores the value from before the first edit. ClearConfigurationStack
        /// empties it after each bottom-button action.
        /// </summary>
        private Dictionary<string, NGDynamicRoutedEventArgs> ParameterCategroyBackup = new Dictionary<string, NGDynamicRoutedEventArgs>();
        /// <summary>
        /// Latest preferred-symbol event per parameter ID; each new one replaces the stored entry.
        /// UndoChanges restores PreferredSymbol.IsEnabled from its PreviousValue.
        /// </summary>
        private Dictionary<string, NGDynamicRoutedEventArgs> PreferredSymbolBackup = new Dictionary<string, NGDynamicRoutedEventArgs>();
        /// <summary>
        /// The fields from here to LoadAndPrint point to the most recently built instance of each
        /// screen. They stay null until that screen is first shown, and ClearAdvancedSettings
        /// resets some of them.
        /// </summary>
        private ConfigNameNotesContent NameNotesContent;
        private ConfigCableBasic CableBasicContent;
        private ConfigBarCodesContent BarCodeContent;
        private ProgrammableLabelContent ProgrammableLabel;
        private ConfigModifyDataContent ModifyDataScreen;
        private ConfigModifyDataCardContent ADFRuleScreen;
        private ConfigModifyDataPrefixSuffixContent ADFPrefixSuffix;
        private ConfigMDFContent MDFRuleScreen;
        private UDIConfigContent UDIScreen;
        private ConfigGeneralContent GeneralContent;
        private ConfigPrintOptionsContent PrintOptionsContent;
        private ConfigDynamicContent DynamicContent;
        private ConfigDLContent DLContent;
        private ConfigLoadAndPrint LoadAndPrint;
        /// <summary>
        /// Title of the dynamic screen being shown, and the key ShuffleScreens looks up in
        /// LoadedDynamicScreens.
        /// </summary>
        private string _CurrentDynamicScreenTitle = "";
        /// <summary>
        /// Screen key last passed to ShuffleScreens. It is set even when that call returns false,
        /// and Back/Forward and the bottom buttons read it.
        /// </summary>
        private GlobalEnumerations.ConfigurationGenericActions CurrentScreen;
        /// <summary>
        /// Snapshot of the first four ConfiguredCables entries, taken each time the cable screen is
        /// entered. Null means nothing to undo; UndoCableConfiguration nulls it after restoring.
        /// </summary>
        private SortedDictionary<int, string> _ConfiguredCablesBackup;

        /// <summary>
        /// Scroll viewer inside the summary panel, looked up again at the start of each auto-scroll
        /// call.
        /// </summary>
        private ScrollViewer sc = new ScrollViewer();

        /// <summary>
        /// Number of cable slots backed up and restored. Both loops run only when the collection
        /// holds at least this many entries.
        /// </summary>
        private const short MAX_CABLE_CONFIG_COUNT = 4;

        /// <summary>
        /// Set after the user confirms the warning dialog for parameter 45009. The next 45009 event
        /// then skips the dialog and clears the flag, so the dialog returns on the change after
        /// that.
        /// </summary>
        private bool disableWarningMessageBoxShown = false;

        /// <summary>
        /// Order matters: InitializeComponent must run before the handlers and the ucConfig*
        /// controls are touched. Search items are then built from the scanner groups, the search
        /// list is bound, the summary is filled, and setting ConfigView at the end loads the first
        /// screen. GlobalDOMScannerObj.Family is read before any null check.
        /// </summary>
        public Configuration(GlobalEnumerations.ConfigurationGenericActions InitialiserScreen,
            ref ScannerPlugInVersion GlobalDOMPlugin, ref Scanner GlobalDOMScannerObj, ref RSMScanner ConnectedScanner)
        {
            InitializeComponent();

            // When the vendor flag is on and the scanner family (trimmed) is not in the legacy
            // list, parameter descriptions are refreshed on the scanner object before the parser
            // reads them.
            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.ScanToneUpdateIdsOnScannerLoad) &&
                !ApplicationManager.GetManager().LegacyScannersList.Contains(GlobalDOMScannerObj.Family.Trim()))
            {
                ApplicationManager.GetManager().SetParameterDescriptions(ref GlobalDOMScannerObj,
                    GlobalDOMScannerObj.Family.Trim());
            }

            // Hooks the child-panel routed events and search/summary callbacks; it relies on the
            // XAML children already existing.
            GenerateEventHandlers();
            DOMPlugin = GlobalDOMPlugin;
            DOMScannerObj = GlobalDOMScannerObj;
            this.ConnectedScanner = ConnectedScanner;

            // The parser is created before the search lists because the loops below and the search
            // binding all use it. Its description callback opens a modal detail window.
            ConfigurationParser = new NGDOMParser(DOMScannerObj, this.ConnectedScanner);
            ConfigurationParser.showParameterDescription += new NGDOMParser.ShowParameterDescription(showParameterDescription);

            // Add Search Items
            for (var equation = 0; equation < DOMScannerObj.ScannerParameters.Count; equation++)
            {
                // The as-cast yields null for items that are not parameter groups, so only groups
                // pass. Of those, only groups whose UIType is CATEGORY (any case) add search
                // entries.
                var paragroup = DOMScannerObj.ScannerParameters[equation].Item as ParameterGroup;
                if (paragroup != null && DOMScannerObj.ScannerParameters[equation].Item != null &&
                    paragroup.UIType.ToUpper() == "CATEGORY")
                {
                    this.ConfigurationParser.CreateParamList(paragroup.Items, false, "", "");
                }
            }

            // Every parameter group in ConfigOptions contributes search entries, whatever its
            // UIType.
            for (var equation = 0; equation < DOMScannerObj.ConfigOptions.Count; equation++)
            {
                var paragroup = DOMScannerObj.ConfigOptions[equation].Item as ParameterGroup;
                if (paragroup != null)
                {
                    this.ConfigurationParser.CreateParamList(paragroup.Items, false, "", "");
                }
            }

            // Add Search Items
            searchEmpty = new NGSearchBarNoItem();
            // Stays hidden until RefreshSearchList finds no real match.
            searchEmpty.Visibility = Visibility.Hidden;
            this.ConfigurationParser.SearchItems.Add(new ConfigSearchItem(searchEmpty,
                "EMPTY_FILTER",
                "-1",
                GlobalEnumerations.ConfigurationGenericActions.SEARCH_HELP_TEXT,
                "",
                null,
                "-1",
                ""));

            // Visible help entry that an empty search matches.
            searchHelpText = new ConfigSearchHelpText();
            searchHelpText.Visibility = Visibility.Visible;
            this.ConfigurationParser.SearchItems.Add(new ConfigSearchItem(searchHelpText,
                "@$#%",
                "@$#%",
                GlobalEnumerations.ConfigurationGenericActions.SEARCH_HELP_TEXT,
                "",
                null,
                "-1",
                ""));

            // Binds the parser's SearchItems directly, so items the parser adds later also appear
            // in the list.
            ucConfigSearch.lvSearch.ItemsSource = ConfigurationParser.SearchItems;
            // Results are sorted by ElementNameSort, ascending.
            ucConfigSearch.lvSearch.Items.SortDescriptions.Add(new SortDescription("ElementNameSort",
                ListSortDirection.Ascending));

            // Each Refresh of the default view reruns UserFilter on every item.
            CollectionViewSource.GetDefaultView(ucConfigSearch.lvSearch.ItemsSource).Filter =
                UserFilter;

            // The summary panel gets the scanner by ref plus the plugin's display data before the
            // first screen is chosen.
            ucConfigSummary.SetScanner(ref DOMScannerObj);
            ucConfigSummary.SetPluginName(DOMPlugin.FullName);
            ucConfigSummary.SetPluginVersion(DOMPlugin.FirmwareDisplayName);
            ucConfigSummary.SetPluginImage(DOMPlugin.Picture);
            ucConfigSummary.SetPluginType(DOMPlugin);

            IndentifyOptionalGroups();
            // This also loads the first control screen based upon the value of 'InitialiserScreen'
            this.ConfigView = InitialiserScreen;
        }

        /// <summary>
        /// Callback for the parser's description request: opens a modal parameter-detail dialog
        /// owned by the main window and blocks until it closes.
        /// </summary>
        private void showParameterDescription(Parameter parameter)
        {
            var _paramDescriptionLauncherDialog = new MessageDialog();
            _paramDescriptionLauncherDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ParamDetailWindow, parameter);
            _paramDescriptionLauncherDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            _paramDescriptionLauncherDialog.ShowDialog();
        }

        ///  <summary>
        ///      Generates the local event handlers.
        ///  </summary>
        private void GenerateEventHandlers()
        {
            // Change-item events from the summary, name/notes, cable and parameter panels all end
            // in OnSummaryMenuLeftChangeItemRequest, which just sets ConfigView.
            this.AddHandler(
                ConfigSummary.ChangeItemSelectedEvent,
                new RoutedEventHandler(
                    OnSummaryMenuLeftChangeItemRequest));
            this.AddHandler(
                NGNameAndNotesPanel.ChangeItemSelectedEventNAN,

                new RoutedEventHandler(
                    OnSummaryMenuLeftChangeItemRequest));
            // This will be fired by the cable panel when the tick box is changed, there are so many elements there it is easier to funnel the events back to one place.
            this.AddHandler(
                NGCableConnectionPanel.ChangeItemSelectedEventCCP,
                new RoutedEventHandler(
                    OnSummaryMenuLeftChangeItemRequest));
            this.AddHandler(
                NGScannerParameterPanel.ChangeItemSelectedEventSPP,
                new RoutedEventHandler(
                    OnSummaryMenuLeftChangeItemRequest));
            // The dynamic variant also carries a menu code, which is stored in SelectedMenuItem
            // before the screen is switched.
            this.AddHandler(
                NGScannerParameterPanel.ChangeItemSelectedEventDynamic,
                new RoutedEventHandler(
                    OnSummaryMenuLeftChangeItemRequestDynamic));
            // Every parameter value change from any editing control reaches
            // MasterDynamicEventsPrimaryRoutedEvent through this one routed event.
            this.AddHandler(
                MasterDynamicEvents.PrimaryRoutedEvent,
                new RoutedEventHandler(
                    MasterDynamicEventsPrimaryRoutedEvent));
            // Modify-data changes only trigger revalidation; the modify-data screens write to the
            // scanner object themselves.
            this.AddHandler(
                MasterDynamicEvents.ModifyDataRoutedEvent,
                new RoutedEventHandler(
                    ModifyAndDLDataChangesRoutedEvent));
            // Back, Forward, Cancel and the save buttons all arrive here.
            this.AddHandler(
                ConfigButtons.ConfigBottomMenuRoutedEvent,
                new RoutedEventHandler(
                    ConfigBottomButtonEvent));

            // Typing in the search box updates SearchString and refreshes the filtered list.
            ucConfigSearch.SearchTextChanged += new ConfigurationSearch.TextChangedOnSearchBarDelgate(txtSearchString_TextChanged);

            // Double-clicking a result jumps to the screen and element it belongs to.
            ucConfigSearch.SearchDoubleClicked += new ConfigurationSearch.DoubleClickedOnSearchBarDelgate(ShowConfigItemContentForSearch);

            // Clicks in the summary or on the buttons collapse the search expander, unless the
            // click was inside the search control.
            ucConfigSummary.ControlMouseDown += new ConfigSummary.ControlMouseDownDelegate(SubControls_ControlMouseDown);

            ucConfigButtons.ControlMouseDown += new ConfigButtons.ControlMouseDownDelegate(SubControls_ControlMouseDown);

        }

        #region ScreenProperties

        public GlobalEnumerations.ConfigurationGenericActions ConfigView
        {
            get { return _ConfigView; }
            // The setter calls ShowConfigItemContent on every write, even when the value is
            // unchanged, so assigning the same screen reruns its load and refresh steps.
            set
            {
                _ConfigView = value;

                ShowConfigItemContent(value);
            }
        }

        /// <summary>
        /// Read by the NORMALDYNAMIC branches of ShowConfigItemContent and the wizard moves; set it
        /// before assigning ConfigView for dynamic screens.
        /// </summary>
        public int SelectedMenuItem
        {
            get { return _SelectedMenuItem; }
            set { _SelectedMenuItem = value; }
        }

        public string SelectedMenuTitle
        {
            get { return _SelectedMenuTitle; }
            set { _SelectedMenuTitle = value; }
        }

        /// <summary>
        /// Default is NAME_AND_NOTES_WIZARD. The change callback mirrors the mode onto the bottom
        /// buttons; the summary mode is updated only by the CLR setter below.
        /// </summary>
        public static readonly DependencyProperty CurrentWizardModeProperty =
            DependencyProperty.Register("CurrentWizardMode", typeof(GlobalEnumerations.ConfigWizardMode), typeof(Configuration),
                new FrameworkPropertyMetadata(GlobalEnumerations.ConfigWizardMode.NAME_AND_NOTES_WIZARD,
                    FrameworkPropertyMetadataOptions.None, 
                    new PropertyChangedCallback(CurrentWizardModePropertyChanged)));


        public GlobalEnumerations.ConfigWizardMode CurrentWizardMode
        {
            get { return (GlobalEnumerations.ConfigWizardMode)GetValue(CurrentWizardModeProperty); }
            set
            {
                // Only a write through this property calls SetConfigurationSummaryMode. A SetValue
                // or binding that bypasses the wrapper runs the change callback alone, so the
                // summary keeps its old mode.
                SetValue(CurrentWizardModeProperty, value);
                SetConfigurationSummaryMode();              
            }
        }


        /// <summary>
        /// Static change callback. It does nothing when the target is not a Configuration.
        /// </summary>
        private static void CurrentWizardModePropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            Configuration configuration = depObj as Configuration;

            if (configuration != null)
            {
                // Any mode other than NAME_AND_NOTES_WIZARD is shown on the buttons as FULL.
                if (configuration.CurrentWizardMode == GlobalEnumerations.ConfigWizardMode.NAME_AND_NOTES_WIZARD)
                {
                    configuration.ucConfigButtons.CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.NAME_AND_NOTES_WIZARD;
                }
                else
                {
                    configuration.ucConfigButtons.CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.FULL;
                }
            }
        }

        // this is used for OPOS, to set the preferred cable #2. On initialisation this is used
        public string ConfigCableTwo
        {
            get { return _ConfigCableTwo; }
            set { _ConfigCableTwo = value; }
        }


        // this is used for OPOS, to set the preferred cable #3. On initialisation this is used
        public string ConfigCableThree
        {
            get { return _ConfigCableThree; }
            set { _ConfigCableThree = value; }
        }

        #endregion

        /// <summary>
        ///     Raises the UI change request back to MainWindow.
        /// </summary>
        /// <param name="GlobalAction">The requested action.</param>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            // Builds an NGActionRoutedEvent carrying the requested global action and raises it on
            // this control; the host handles it from there.
            NGGlobalActionsRoutedEventArgs NGGlobalActionsEventArg = new NGGlobalActionsRoutedEventArgs();

            NGGlobalActionsEventArg.ConfigMenuAction = GlobalAction;
            NGGlobalActionsEventArg.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(NGGlobalActionsEventArg);
        }


        private void EventDebugOutput(NGDynamicRoutedEventArgs args)
        {
            string XYZ = args.OriginalSource.ToString() + " EventRaised : NewValue = " + args.NewValue + " : OldValue = " + args.PreviousValue + "  {PARAM - " + args.ParamID + "}";
        }

        /// <summary>
        /// Walks up the visual tree, one parent per recursive call, until it finds a
        /// ConfigurationSearch (true) or runs out of parents (false). A source that is not a
        /// DependencyObject returns false at once, e.g. a checkbox inside a search result gives
        /// true.
        /// </summary>
        private static bool IsFromSearchOption(object obj)
        {
            var dependancyObj = obj as DependencyObject;
            if (dependancyObj == null)
            {
                return false;
            }
            else if (dependancyObj is ConfigurationSearch)
            {
                return true;
            }

            return IsFromSearchOption(System.Windows.Media.VisualTreeHelper.GetParent(dependancyObj));
        }

        #region eventHandlers

        /// <summary>
        /// Modify-data changes need no local bookkeeping; the host only has to revalidate the
        /// device.
        /// </summary>
        private void ModifyAndDLDataChangesRoutedEvent(object sender, RoutedEventArgs args)
        {
            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);
        }

        /// <summary>
        ///     Event handler for text changed (and button click).
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The arguments.</param>
        private void MasterDynamicEventsPrimaryRoutedEvent(object sender, RoutedEventArgs args)
        {
            // Central pipeline for a parameter change. Special UI types branch off early.
            // Otherwise it applies the warning gate for 45009, backs up the value, writes it to
            // the raw dictionary, applies variants and control properties, syncs the search and
            // screen views and the GS1 Digital Link screen, then asks for revalidation.
            // CurrentParameter starts as an empty object, so SetVariants still gets one when the
            // ID is unknown.
            Parameter CurrentParameter = new Parameter();
            // Events of any other argument type are ignored.
            var CastArgs = args as NGDynamicRoutedEventArgs;

            if (CastArgs != null)
            {
                // Default origin is whether the search expander is open. The SCAN-TONE and SDI
                // branches replace this with a visual-tree walk from the event's source.
                if (ucConfigSearch.SearchExp.IsExpanded)
                {
                    IsFromSearchBar = true;
                }
                else
                {
                    IsFromSearchBar = false;
                }

                // Special case for SCAN-TONE - nothing is to get changed, rather there are functional extra steps that we need to take.
                if (CastArgs.UiControlType != null && CastArgs.UiControlType == "SCAN-TONE")
                {
                    // For scan tone, whether the source sits inside the search control decides
                    // which view ConfigurationParser.UpdateScanToneElements treats as the origin.
                    if (IsFromSearchOption(CastArgs.OriginalSource))
                    {
                        IsFromSearchBar = true;
                    }
                    else
                    {
                        IsFromSearchBar = false;
                    }

                    // Scan tone returns here, before the backup, the raw-dictionary write and the
                    // revalidation that the generic path performs.
                    SetCustomScanToneSettings(CastArgs);
                    return;
                }

                if (CastArgs.UiControlType != null)
                {
                    // Preferred-symbol controls with an EnumeratedValue are handled fully by
                    // PreferredSymbolSettings, which also raises revalidation. Without an
                    // EnumeratedValue they fall through to the generic path.
                    if (CastArgs.UiControlType == "PS-CODE-LIST" || CastArgs.UiControlType == "PS-TICK")
                    {
                        if (CastArgs.EnumeratedValue != null)
                        {
                            PreferredSymbolSettings(CastArgs);
                            if (CastArgs.ParamID != null)
                            {
                                // Replacing the entry keeps only the latest event per ID, unlike
                                // ParameterCategroyBackup, which keeps the first.
                                if (PreferredSymbolBackup.ContainsKey(CastArgs.ParamID))
                                {
                                    PreferredSymbolBackup.Remove(CastArgs.ParamID);
                                }

                                PreferredSymbolBackup.Add(CastArgs.ParamID, CastArgs);
                            }

                            return;
                        }
                    }
                }

                // The SDI (slowest decode image) group gets its own code-type dialog. If
                // EnumeratedValue is null it falls through to the generic path, with
                // IsFromSearchBar already recomputed.
                if (CastArgs.UiControlType != null && CastArgs.UiControlType == "SLOWEST-IMAGE-CODE-GROUP")
                {

                    if (IsFromSearchOption(CastArgs.OriginalSource))
                    {
                        IsFromSearchBar = true;
                    }
                    else
                    {
                        IsFromSearchBar = false;
                    }

                    if (CastArgs.EnumeratedValue != null)
                    {
                        SetSDICustomSettings(CastArgs);
                        return;
                    }
                }

                // Gate for this one parameter ID. With the flag clear and a new non-zero value,
                // the warning dialog decides. If the user does not confirm, the source control is
                // redrawn with the old value and nothing is written. If the user confirms, the
                // flag is set and the change proceeds.
                if (CastArgs.ParamID == "45009")
                {
                    if (!disableWarningMessageBoxShown)
                    {
                        // A change to "0", or one that leaves the value as it was, passes without
                        // the dialog.
                        if (CastArgs.NewValue != "0" && CastArgs.NewValue != CastArgs.PreviousValue)
                        {
                            if (!ShowDisable123ScanWarningDialog())
                            {
                                // Only NGCheckBoxExtended and NGRadioList sources are redrawn with
                                // the previous value; any other source keeps showing the rejected
                                // value even though nothing was written.
                                if (CastArgs.OriginalSource is NGCheckBoxExtended)
                                {
                                    (CastArgs.OriginalSource as NGCheckBoxExtended).UpdateDisplayValue(CastArgs.PreviousValue.ToString());
                                }
                                else if (CastArgs.OriginalSource is NGRadioList)
                                {
                                    (CastArgs.OriginalSource as NGRadioList).UpdateDisplayValue(CastArgs.PreviousValue.ToString());
                                }
                                return;
                            }
                            else
                            {
                                disableWarningMessageBoxShown = true;
                            }                           
                        }
                    }
                    else
                    {
                        // Flag was set by the previous confirmed change: this event passes without
                        // a dialog and rearms the warning.
                        disableWarningMessageBoxShown = false;
                    }
                }

                // First-wins backup: repeated edits of one parameter keep the earliest
                // PreviousValue, so undo returns to the value from before the session's first
                // edit.
                if (!ParameterCategroyBackup.ContainsKey(CastArgs.ParamID))
                {
                    ParameterCategroyBackup.Add(CastArgs.ParamID, CastArgs);
                }

                // We change values in the raw collection for everything.
                if (DOMScannerObj.RawParameterDictionary.ContainsKey(CastArgs.ParamID))
                {
                    // Raw parameters are the single source the screens read. An ID not found there
                    // leaves CurrentParameter empty and skips this write.
                    DOMScannerObj.RawParameterDictionary[CastArgs.ParamID].SetCurrentValue(CastArgs.NewValue);
                    CurrentParameter = DOMScannerObj.RawParameterDictionary[CastArgs.ParamID];
                }

                // On the print-options screen, a change that did not come from search is also
                // mirrored into ConfigOptionsDictionary. Search-originated option changes are
                // written by SyncWithSearchBar instead.
                if (ConfigView == GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS &&
                    !IsFromSearchBar)
                {
                    if (DOMScannerObj.ConfigOptionsDictionary.ContainsKey(CastArgs.ParamID))
                    {
                        DOMScannerObj.ConfigOptionsDictionary[CastArgs.ParamID].SetCurrentValue(CastArgs.NewValue);
                    }
                }

                // If any other related settings are changed due to setting a specific value (or needs changing) implement it in the TriggerParameterSettings Dictionary.
                SetVariants(CastArgs, CurrentParameter);

                // If any of the control properties are affected by a parameter change
                SetControlProperties(CastArgs);

                // If mode is from search bar then update the corresponding screens as well before proceeding.
                SyncWithSearchBar(CastArgs);

                // Runs after the generic write so the GS1 Digital Link screen sees the updated
                // category values.
                UpdateGS1DigitalLinkScreen(CastArgs);

                // Every change that reaches the end of the pipeline asks the host to revalidate.
                this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);
            }
        }

        /// <summary>
        /// Handles three parameter IDs. 2373 refreshes the loaded Digital Link screen. 2374 stores
        /// the new value as SelectedDigitalLinkMode, sets SendAllAIs when a ZIFE output field
        /// exists, then refreshes. 2491 stores the new value as SessionTimeOut, then refreshes. Any
        /// exception, such as a non-numeric value in Convert.ToInt32, is swallowed and the
        /// remaining steps are skipped.
        /// </summary>
        private void UpdateGS1DigitalLinkScreen(NGDynamicRoutedEventArgs arguments)
        {
            try
            {
                // The refresh is only attempted when the Digital Link screen has been registered.
                if ((arguments != null) &&
                    arguments.ParamID == "2373" &&
                    IsGS1DigitalLinkScreenLoaded()
                   )
                {
                    UpdateAttributesInLoadedScreen();
                }
                //Update GS1 Digital Link screen based on Parsing mode
                if ((arguments != null) &&
                    arguments.ParamID == "2374")
                {
                    if (DOMScannerObj.UdiParameterCat != null)
                    {
                        // The value is converted to an integer here; a value such as "2" becomes
                        // mode 2.
                        DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode = Convert.ToInt32(arguments.NewValue);
                    }

                    //If zero length inclusion is selected for 'All AIs' then 'All AIs' will also be selected for other mdoes
                    if (DOMScannerObj.UdiParameterCat.OutputFields.Count > 0)
                    {
                        // SendAllAIs is only ever turned on here, never back off.
                        if (DOMScannerObj.UdiParameterCat.OutputFields
                            .Where(x => x.FieldValue.Equals("ZIFE")).FirstOrDefault() != null)
                        {
                            DOMScannerObj.UdiParameterCat.SendAllAIs = true;
                        }
                    }

                    if (IsGS1DigitalLinkScreenLoaded())
                    {
                        UpdateAttributesInLoadedScreen();
                    }
                }

                //To update session timeout update in case of Parsing/Transmission 
                if ((arguments != null)
                    && (arguments.ParamID == "2491"))
                {
                    if (DOMScannerObj.UdiParameterCat != null)
                    {
                        // The value is parsed the same way as the mode, e.g. "30" becomes 30.
                        DOMScannerObj.UdiParameterCat.SessionTimeOut = Convert.ToInt32(arguments.NewValue);
                    }

                    if (IsGS1DigitalLinkScreenLoaded())
                    {
                        UpdateAttributesInLoadedScreen();
                    }
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Update GS1 Digital Link attributes in loaded screen
        /// </summary>
        private void UpdateAttributesInLoadedScreen()
        {
            try
            {
                // Looks up the registered hash code for the Digital Link screen. If that key is
                // missing, the indexer throws and the catch below ends the call.
                var hashCode = LoadedScreens[GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK];

                foreach (var o in gdParameterEditHolder.Children)
                {
                    // Among the grid's children, only the one with the registered hash that is
                    // also a UDIConfigContent gets its Digital Link attributes redrawn.
                    if (o.GetHashCode() == hashCode &&
                        o is UDIConfigContent)
                    {
                        (o as UDIConfigContent).ucConfigHeaderContent.UpdateGS1DigitalLinkAttributesInUI();
                    }
                }
            }
            catch (Exception ex)
            {
                ;
            }
        }

        private bool ShowDisable123ScanWarningDialog()
        {
            // Modal warning shown before accepting a new non-zero value for 45009.
            MessageDialog DialogShowing = new MessageDialog();
            DialogShowing.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Disable123WarningDialog, null);
            DialogShowing.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            DialogShowing.ShowDialog();

            // Only ActionType_HideFromScreen counts as consent; closing the dialog any other way
            // returns false and the caller rolls the control back.
            if (DialogShowing.ActionType == GlobalEnumerations.MessageActionType.ActionType_HideFromScreen)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the SDI custom code type restrictions
        /// </summary>
        /// <param name="arguments"></param>
        private void SetSDICustomSettings(NGDynamicRoutedEventArgs arguments)
        {
            // Updates the SDI control in the parser first so both views agree. A change from
            // search then reopens the search expander.
            ConfigurationParser.UpdateSDIControl(arguments.ParamID, IsFromSearchBar);

            // only collapse if this is coming from the search results.
            if (IsFromSearchBar)
            {
                ucConfigSearch.SetExpander(true);
            }

            MessageDialog messageDialogWindow = new MessageDialog();
            ConfigPopupDialog CodeSelectionDialog = new ConfigPopupDialog();

            // Only the SET_CODETYPE action opens the selection dialog; other SDI actions do
            // nothing beyond the control update above.
            if ((GlobalEnumerations.SlowestDecodeImageConfigFileAction)arguments.EnumeratedValue ==
                GlobalEnumerations.SlowestDecodeImageConfigFileAction.SET_CODETYPE)
            {
                // The dialog works on DecodeImageConfiguration, which FillRestOfCodeTypes then
                // updates from the user's choice.
                CodeSelectionDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.SetDecodeImageSettings, DOMScannerObj.DecodeImageConfiguration);
                CodeSelectionDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                CodeSelectionDialog.SetDialogTitle(NGConfigTabContentRes.SelectSymbologiesFor_Message);
                CodeSelectionDialog.ShowDialog();
                // A null ReturnDataObject means the dialog was dismissed: no write and no
                // revalidation, but the view sync below still runs.
                if (CodeSelectionDialog.ReturnDataObject != null)
                {
                    string finalString = FillRestOfCodeTypes(CodeSelectionDialog);

                    // Parameter 1755 gets the code-type list, trimmed and lower-cased, e.g. "ID1
                    // ID2 " becomes "id1 id2".
                    DOMScannerObj.RawParameterDictionary["1755"].SetCurrentValue(finalString.Trim().ToLower());

                    this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);

                    // Only an NGSDICodeSelectionList source gets its summary text and
                    // changed-from-default marker refreshed.
                    var Source = arguments.OriginalSource as NGCompositeControls.NGSDICodeSelectionList;
                    if (Source != null)
                    {
                        Source.SetCodetypeText(DOMScannerObj.DecodeImageConfiguration.GetStateOfCodeSelection());
                        Source.UpdateDisplayValue(
                            DOMScannerObj.DecodeImageConfiguration
                                .IsSDICodeTypeChanged());
                    }
                }

                // Search-originated: push the raw parameter to the screen controls. Otherwise:
                // push it to the matching search result, if one exists.
                if (this.IsFromSearchBar)
                {
                    if (DOMScannerObj.RawParameterDictionary.ContainsKey(arguments.ParamID))
                    {
                        var VariantsToUpdate = new Dictionary<string, Parameter>();
                        VariantsToUpdate.Add(arguments.ParamID, DOMScannerObj.RawParameterDictionary[arguments.ParamID]);
                        ConfigurationParser.UpdateUIElementsForVariants(VariantsToUpdate);
                        VariantsToUpdate = null;
                    }
                }
                else
                {
                    ConfigSearchItem SearchItem =
                        ConfigurationParser.SearchItems.FirstOrDefault(a => a.ElementID == arguments.ParamID);

                    if (SearchItem != null && DOMScannerObj.RawParameterDictionary.ContainsKey(arguments.ParamID))
                    {
                        ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                    }
                }
            }
        }

        /// <summary>
        /// Concats the rest of the code types to the defaults string, 
        /// if number of ntoifications needed is less than total allowed code types.
        /// </summary>
        /// <param name="DialogShowing">DialogShowing.</param>
        /// <returns>Final string.</returns>
        private string FillRestOfCodeTypes(ConfigPopupDialog DialogShowing)
        {
            // Builds the space-separated code-type list and pads it to MaxAllowedCodeTypes with a
            // fixed filler pair. With a maximum of 5 and 2 chosen codes, 3 fillers are appended
            // after the 2 IDs. If the result is not a List<string>, no padding is computed and
            // SetSelectedBarcodes receives null.
            var NumberOfNotificationsNeeded = 0;
            var finalString = new System.Text.StringBuilder();

            var newSelectedSDICodes = DialogShowing.ReturnDataObject as List<string>;

            if (newSelectedSDICodes != null)
            {
                // No padding is added when the choice already fills or exceeds the maximum.
                if (newSelectedSDICodes.Count < DOMScannerObj.DecodeImageConfiguration.MaxAllowedCodeTypes)
                {
                    NumberOfNotificationsNeeded = DOMScannerObj.DecodeImageConfiguration.MaxAllowedCodeTypes - newSelectedSDICodes.Count;
                }
            }

            // The scanner's selection is replaced first; the IDs below are read back from
            // SelectedDecodeImageCodes, not taken straight from the dialog's list.
            DOMScannerObj.DecodeImageConfiguration.SetSelectedBarcodes(newSelectedSDICodes);

            foreach (var individualCodeTypeAndLength in DOMScannerObj.DecodeImageConfiguration.SelectedDecodeImageCodes)
            {
                finalString.Append(individualCodeTypeAndLength.ID).Append(" ");
            }

            /* Fill up empty values in the notification.  */
            if (NumberOfNotificationsNeeded > 0)
            {
                // Appends the same filler pair once per missing slot, each followed by a space,
                // e.g. 3 missing slots give 3 pairs.
                for (var i = 1; i <= NumberOfNotificationsNeeded; i++)
                {
                    finalString.Append("0x1f 0x4e ");
                }
            }

            return finalString.ToString();
        }

        /// <summary>
        /// Keeps the search results and the category screens showing the same value. From search,
        /// the raw or config-option parameter is pushed to the screens, and cable tabs may be
        /// opened. From a screen, the matching search result is refreshed, or code-length updates
        /// are checked when there is no search result.
        /// </summary>
        private void SyncWithSearchBar(NGDynamicRoutedEventArgs arguments)
        {
            if (IsFromSearchBar)
            {
                // Raw parameters take priority; an ID found only in ConfigOptionsDictionary is
                // handled in the else-if below.
                if (DOMScannerObj.RawParameterDictionary.ContainsKey(arguments.ParamID))
                {
                    var VariantsToUpdate = new Dictionary<string, Parameter>();
                    VariantsToUpdate.Add(arguments.ParamID, DOMScannerObj.RawParameterDictionary[arguments.ParamID]);
                    ConfigurationParser.UpdateUIElementsForVariants(VariantsToUpdate);

                    // On the barcodes screen, the symbology list also needs its caret marker
                    // updated and the matching symbology brought into view.
                    if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.BARCODES)
                    {
                        BarCodeContent.UpdateSymbologyCaretSymbol();

                        // Make sure that the search result match is on screen
                        BarCodeContent.SetSymbologySelection(arguments.UiControlName);
                    }

                    // Only a value that now differs from its default can require a cable tab.
                    if (DOMScannerObj.RawParameterDictionary[arguments.ParamID].CurrentValue !=
                        DOMScannerObj.RawParameterDictionary[arguments.ParamID].DefaultValue)
                    {
                        // Add a cable tab if needed.
                        var ConfiguredCable = ConfigurationParser.AddCableTab(arguments.ParamID);

                        // AddCableTab returns at least two entries when the parameter belongs to a
                        // cable: the first two are passed as the cable and tab to select.
                        if (ConfiguredCable != null && ConfiguredCable.Count >= 2)
                        {
                            // The cable screen is built without being shown. It is added to the
                            // grid visible, so ShuffleScreens(CurrentScreen) runs straight after
                            // to collapse it again and keep the current screen in front.
                            if (IsCableScreenLoaded() == false)
                            {
                                ShowCableBasicSettings(false);

                                // Get round the ordering issue.
                                this.ShuffleScreens(CurrentScreen);
                            }

                            // Selects the cable tab for this parameter; the third argument is true
                            // on this search path and false on the double-click path.
                            CableBasicContent.ucCableSelector.ucNGCableCombo_SelectCable(
                                ConfiguredCable[0], ConfiguredCable[1], true);

                            // When all tabs are used and the flag is not yet set: set the flag,
                            // restore PreviousValue, redraw the control and search result, and
                            // stop. When the flag is already set, the change is kept: the flag is
                            // cleared and the tab is disabled.
                            if (CableBasicContent.ucCableSelector.MaxTabsReached && CableBasicContent.ucCableSelector.GetSearchMaxTabStatus() == false)
                            {
                                CableBasicContent.ucCableSelector.SetSearchMaxTabStatus(true);

                                DOMScannerObj.RawParameterDictionary[arguments.ParamID]
                                    .SetCurrentValue(
                                        arguments
                                            .PreviousValue);
                                VariantsToUpdate = new Dictionary<string, Parameter>();
                                VariantsToUpdate.Add(arguments.ParamID,
                                    this.DOMScannerObj.RawParameterDictionary[arguments.ParamID]);
                                this.ConfigurationParser.UpdateUIElementsForVariants(VariantsToUpdate);

                                ConfigSearchItem SearchItem =
                                    this.ConfigurationParser.SearchItems.FirstOrDefault(
                                        a => a.ElementID == arguments.ParamID);
                                if (SearchItem != null)
                                {
                                    this.ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                                }
                                return;
                            }

                            // Clearing the flag lets the next max-tabs case be rejected again.
                            CableBasicContent.ucCableSelector.SetSearchMaxTabStatus(false);
                            CableBasicContent.ucCableSelector.DisableSelectedCableTabInternal(
                                ConfiguredCable[1]);
                        }
                    }

                   

                    VariantsToUpdate = null;
                }
                else if (DOMScannerObj.ConfigOptionsDictionary.ContainsKey(arguments.ParamID))
                {
                    // Config-option parameters live outside the raw dictionary, so the search path
                    // writes them here; MasterDynamicEventsPrimaryRoutedEvent writes them only for
                    // non-search changes on the print-options screen.
                    DOMScannerObj.ConfigOptionsDictionary[arguments.ParamID].SetCurrentValue(arguments.NewValue);

                    var VariantsToUpdate = new Dictionary<string, Parameter>();
                    VariantsToUpdate.Add(arguments.ParamID,
                        this.DOMScannerObj.ConfigOptionsDictionary[arguments.ParamID]);
                    ConfigurationParser.UpdateUIElementsForVariants(VariantsToUpdate);
                    VariantsToUpdate = null;
                }
            }
            else
            {
                // Change came from a screen: find the search result for this ID to refresh it.
                ConfigSearchItem SearchItem = ConfigurationParser.SearchItems.FirstOrDefault(a => a.ElementID == arguments.ParamID);

                if (SearchItem != null)
                {
                    // The second argument to UpdateUIElementsForSearch is false for raw parameters
                    // and true for config options.
                    if (DOMScannerObj.RawParameterDictionary.ContainsKey(arguments.ParamID))
                    {
                        ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                    }
                    else if (DOMScannerObj.ConfigOptionsDictionary.ContainsKey(arguments.ParamID))
                    {
                        ConfigurationParser.UpdateUIElementsForSearch(SearchItem, true);
                    }
                }
                else
                {
                    // With no matching search result, only raw parameters are checked for
                    // code-length updates.
                    if (DOMScannerObj.RawParameterDictionary.ContainsKey(arguments.ParamID))
                    {
                        this.ConfigurationParser.CheckForCodeLengthUpdates(arguments.ParamID);
                    }
                }
            }
        }

        private void SetControlProperties(NGDynamicRoutedEventArgs arguments)
        {
            try
            {
                // The table returns the control properties (for example enabled or visible states)
                // that this parameter value affects, or null when there are none.
                var ControlProperties = new Dictionary<string, GlobalEnumerations.ConfigurablePropertySettings>();
                ControlProperties = TriggerParameterSettings.SetControlProperties(arguments.ParamID, arguments.NewValue,
                    ref DOMScannerObj);

                if (ControlProperties != null)
                {
                    // The same property changes are applied to the category screens and to the
                    // search results.
                    ConfigurationParser.UpdateProperties(ControlProperties);
                    ConfigurationParser.UpdatePropertiesForSearch(ControlProperties);
                }
            }
            catch (Exception ex)
            {
                ;
            }
        }

        /// <summary>
        /// Two passes over the trigger table. The first undoes the effects tied to PreviousValue
        /// and refreshes the affected controls quietly. The second applies the effects tied to
        /// NewValue and refreshes both views. When any parameter changed and the value really
        /// differs, it shows a dialog listing them.
        /// </summary>
        private void SetVariants(NGDynamicRoutedEventArgs arguments, Parameter CurrentParameter)
        {
            // This is a run through of the Parameter Trigger To Variants table.
            // RULE :
            //      You MOST first Undo all Prev Values FIRST!
            //      This will reset everything that is not default, back to the default where its Defined.. 
            //      Otherwise you will get unexpected results.
            var VariantItemsToUpdate = new Dictionary<string, Parameter>();

            // Undo must run before the new-value pass; otherwise values forced by the old setting
            // would stay in place, and the new pass would start from them.
            VariantItemsToUpdate = TriggerParameterSettings.SetParamValues_PrevValue(arguments.ParamID, arguments.PreviousValue, ref DOMScannerObj);
            if (VariantItemsToUpdate != null)
            {
                ConfigurationParser.UpdateUIElementsForVariants(VariantItemsToUpdate);

                foreach (KeyValuePair<string, Parameter> VariantItem in VariantItemsToUpdate)
                {
                    // Results are matched by the variant parameter's own ID, not by the dictionary
                    // key.
                    ConfigSearchItem SearchItem = ConfigurationParser.SearchItems.FirstOrDefault(a => a.ElementID == VariantItem.Value.ID);
                    if (SearchItem != null)
                    {
                        ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                    }
                }
            }

            // The same scanner object is passed by ref, so variants are written straight into it.
            VariantItemsToUpdate = TriggerParameterSettings.SetParamValues_NewValue(arguments.ParamID, arguments.NewValue, ref DOMScannerObj);
            // An empty result means no other parameter depends on this value, so nothing is
            // refreshed and no dialog is shown.
            if (VariantItemsToUpdate != null && VariantItemsToUpdate.Count > 0)
            {
                // Are we going to show conflicts via search bar or mod data?
                if (IsFromSearchBar)
                {
                    ConfigurationParser.UpdateUIElementsForVariants(VariantItemsToUpdate);

                    foreach (KeyValuePair<string, Parameter> VariantItem in VariantItemsToUpdate)
                    {
                        ConfigSearchItem SearchItem = ConfigurationParser.SearchItems.FirstOrDefault(a => a.ElementID == VariantItem.Value.ID);
                        if (SearchItem != null)
                        {
                            ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                        }
                    }


                    // Reselecting the same value refreshes the views but shows no dialog.
                    if (arguments.NewValue != arguments.PreviousValue)
                    {
                        MessageDialog ShowVariantChangesDialog = new MessageDialog();
                        ShowVariantChangesDialog.SetMessageDialogType(
                            GlobalEnumerations.MessageDialogType.VariantSettingsChangedOnScreen,
                            CurrentParameter, VariantItemsToUpdate);
                        ShowVariantChangesDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        ShowVariantChangesDialog.ShowDialog();
                    }
                }
                else
                {
                    ConfigurationParser.UpdateUIElementsForVariants(VariantItemsToUpdate);

                    foreach (KeyValuePair<string, Parameter> VariantItem in VariantItemsToUpdate)
                    {
                        ConfigSearchItem SearchItem = ConfigurationParser.SearchItems.FirstOrDefault(a => a.ElementID == VariantItem.Value.ID);
                        if (SearchItem != null)
                        {
                            ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                        }
                    }

                    if (arguments.NewValue != arguments.PreviousValue)
                    {
                        MessageDialog ShowVariantChangesDialog = new MessageDialog();
                        ShowVariantChangesDialog.SetMessageDialogType(
                            GlobalEnumerations.MessageDialogType.VariantSettingsChangedOnScreen,
                            CurrentParameter, VariantItemsToUpdate);
                        ShowVariantChangesDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        ShowVariantChangesDialog.ShowDialog();
                    }
                }                             
            }

            VariantItemsToUpdate = null;
        }

        /// <summary>
        /// Updates the Scan-Tone UI based on the dependency param value; for instance if we enable SCAN-TONE, we may need to  
        /// forcefully set EAS to active, as SCAN-TONE needs EAS dependency.  EAS may be forcefully set also. 
        /// </summary>
        /// <param name="arguments">the parameter CHANGE object containing the new value, and
        /// that values dependency parameter value.</param>
        private void SetCustomScanToneSettings(NGDynamicRoutedEventArgs arguments)
        {
            // Updates the scan-tone controls in the parser before any dialog so both views match.
            // A change from search reopens the search expander.
            ConfigurationParser.UpdateScanToneElements(arguments.ParamID, IsFromSearchBar);

            if (IsFromSearchBar)
            {
                ucConfigSearch.SetExpander(true);
            }

            // A non-null EnumeratedValue carries the scan-tone state; a null one means the Show
            // link was clicked.
            if (arguments.EnumeratedValue != null)
            {
                var scanToneState = (GlobalEnumerations.ScanToneStates)arguments.EnumeratedValue;

                switch (scanToneState)
                {
                    // Volume-reset pending needs no extra step here.
                    case GlobalEnumerations.ScanToneStates.PENDING_VOLUME_RESET:
                        //nothing to do
                        break;

                    // Activation needs the dependency parameter at the value named in
                    // DependencyParameterVal (both trimmed). If it differs, the user is asked
                    // whether to set the dependents.
                    case GlobalEnumerations.ScanToneStates.PENDING_ACTIVATION:
                        if (DOMScannerObj.RawParameterDictionary[arguments.DependencyParameter].CurrentValue.Value.Trim() !=
                            arguments.DependencyParameterVal.Trim())
                        {
                            MessageDialog PopupToAction = new MessageDialog();
                            PopupToAction.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ScanToneErrorDialog,
                                arguments.ErrorTitle, arguments.ErrorText);
                            PopupToAction.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            PopupToAction.ShowDialog();

                            // Only an explicit Yes lets the scan-tone manager set the dependent
                            // parameters.
                            if (PopupToAction.ActionType == GlobalEnumerations.MessageActionType.ActionType_Yes)
                            {
                                // The dependency's UI is refreshed only when the manager still
                                // reports PENDING_ACTIVATION after setting the dependents.
                                if (ApplicationManager.GetManager().ScanTone.SetDependentParametersForScanTone(arguments.ParamGroup, DOMScannerObj) ==
                                    GlobalEnumerations.ScanToneStates.PENDING_ACTIVATION)
                                {
                                    var dependancyParameter = arguments.DependencyParameter;
                                    /*based on dependancy we need to update eas/advacned eas settings.*/
                                    if (!String.IsNullOrEmpty(dependancyParameter) &&
                                        DOMScannerObj.RawParameterDictionary.ContainsKey(dependancyParameter))
                                    {
                                        // Pushes the dependency parameter to the screen controls
                                        // and its search result so they show the value the manager
                                        // just set.
                                        var VariantsItemsToUpdate = new Dictionary<string, Parameter>();

                                        VariantsItemsToUpdate.Add(
                                            DOMScannerObj.RawParameterDictionary[dependancyParameter].ID,
                                            DOMScannerObj.RawParameterDictionary[dependancyParameter]);

                                        ConfigurationParser.UpdateUIElementsForVariants(VariantsItemsToUpdate);

                                        var SearchItem = ConfigurationParser.SearchItems.FirstOrDefault(
                                            a => a.ElementID == DOMScannerObj.RawParameterDictionary[dependancyParameter].ID);
                                        if (SearchItem != null)
                                        {
                                            ConfigurationParser.UpdateUIElementsForSearch(SearchItem, false);
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    // Every other state shows the error text carried in the event.
                    default:
                        ShowScanToneError(arguments.ErrorTitle, arguments.ErrorText);
                        break;
                }
            }
            else
            {
                if (arguments.ErrorTitle != String.Empty && arguments.ErrorText != String.Empty)
                {
                    //  Show was clicked.
                    ShowScanToneError(arguments.ErrorTitle, arguments.ErrorText);
                }
            }
        }

        /// <summary>
        /// Modal feedback dialog with the given title and text, owned by the main window.
        /// </summary>
        private void ShowScanToneError(string title, string text)
        {
            MessageDialog ErrorMessage = new MessageDialog();
            ErrorMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ScanToneFeedbackDialog, title, text);
            ErrorMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrorMessage.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Handles preferred-symbol actions, each of which either opens a dialog or writes to the
        /// MDF category, then refreshes the source control and the barcode combo's default-status
        /// marker. Without an MDF category it returns before doing anything, including
        /// revalidation.
        /// </summary>
        private void PreferredSymbolSettings(NGDynamicRoutedEventArgs arguments)
        {
            MessageDialog messageDialogWindow = new MessageDialog();
            ConfigPopupDialog CodeSelectionDialog = new ConfigPopupDialog();

            if (DOMScannerObj.MDFParameterCat == null)
            {
                return;
            }

            switch ((GlobalEnumerations.PreferredSymbolActions)arguments.EnumeratedValue)
            {
                // Selecting code types: the dialog edits the MDF category's preferred-symbol list.
                case GlobalEnumerations.PreferredSymbolActions.SINGLE_CODE_TYPE:
                    #region Select Codetypes

                    CodeSelectionDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.SetPreferredSymbolCodeType, DOMScannerObj.MDFParameterCat);
                    CodeSelectionDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    CodeSelectionDialog.SetDialogTitle(NGConfigTabContentRes.SelectCodeTypesForPr_Message);
                    CodeSelectionDialog.ShowDialog();

                    if (CodeSelectionDialog.ReturnDataObject != null)
                    {
                        // Records whether any barcodes were selected before this change, for the
                        // multicode toggle below.
                        var updateStatus = false;

                        if (DOMScannerObj.MDFParameterCat.PreferredSymbol.SelectedBarcodes.Any())
                        {
                            updateStatus = true;
                        }

                        //do the updates in the dll
                        var SelectedBarcodes = CodeSelectionDialog.ReturnDataObject as List<string>;

                        // On MEMORY_EXCEED the new list is not shown; the user gets the memory
                        // dialog and the UI keeps its old state.
                        if (DOMScannerObj.MDFParameterCat.SetPreferredSymbolBarcodes(SelectedBarcodes) ==
                            GlobalEnumerations.MDFReturnCodes.MEMORY_EXCEED)
                        {
                            ShowPSMemoryExceedDialog(DOMScannerObj.MDFParameterCat.GlobalData);
                        }
                        else
                        {
                            //update the UI
                            var Source = arguments.OriginalSource as NGCodeTypeList;
                            // Only an NGCodeTypeList source gets its text and changed-from-default
                            // marker refreshed.
                            if (Source != null)
                            {
                                Source.SetCodetypeText(DOMScannerObj.MDFParameterCat.SetPreferredSymbolSelection());
                                Source.UpdateDisplayValue(
                                    DOMScannerObj.MDFParameterCat
                                        .IsPSCodeTypeChanged());
                                // toggle multi-code override
                                if (!updateStatus || !(DOMScannerObj.MDFParameterCat.PreferredSymbol.SelectedBarcodes
                                         .Any()))
                                {
                                    // Toggles the multicode override when the list goes from empty
                                    // to non-empty (toggle true) or from non-empty to empty
                                    // (toggle false). Going from non-empty to non-empty leaves it
                                    // alone.
                                    Source.ToggleMulticodeOverride(DOMScannerObj.MDFParameterCat.PreferredSymbol.SelectedBarcodes
                                        .Any());
                                }
                            }

                            if (BarCodeContent != null)
                            {
                                // The barcode combo marks preferred symbol as changed, and as
                                // non-default, using the MDF category's current state.
                                BarCodeContent.ucNGVisualComboBox.UpdateDefaultStatusForPreferredSymbol(DOMScannerObj.MDFParameterCat.IsPSSettingChanged(),
                                    !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                            }
                        }
                    }

                    #endregion
                    break;

                case GlobalEnumerations.PreferredSymbolActions.CRITERIA:
                    #region Preferred Symnbol Criteria

                    // The criteria dialog gets the whole scanner object; a null ReturnDataObject
                    // means cancel and nothing is refreshed.
                    CodeSelectionDialog.SetDialogDisplayType(
                        GlobalEnumerations.LoadDialogType.SetPreferredSymbolCodeTypeCriteria,
                        DOMScannerObj, null);
                    CodeSelectionDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    CodeSelectionDialog.ShowDialog();

                    if (CodeSelectionDialog.ReturnDataObject != null)
                    {
                        var Source = arguments.OriginalSource as NGLinkItem;
                        if (Source != null)
                        {
                            Source.UpdateDisplayValue(
                                DOMScannerObj.MDFParameterCat.IsPSCriteriaChanged());
                        }

                        if (BarCodeContent != null)
                        {
                            BarCodeContent.ucNGVisualComboBox.UpdateDefaultStatusForPreferredSymbol(DOMScannerObj.MDFParameterCat.IsPSSettingChanged(),
                                !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                        }
                    }

                    #endregion
                    break;

                case GlobalEnumerations.PreferredSymbolActions.PRIORITIZATION:
                    #region Prioritization
                    // Prioritization only opens an informational dialog with the new value; no
                    // setting is written.
                    messageDialogWindow.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PreferredSymbolPsScreen,
                        arguments.NewValue, NGConfigTabContentRes.PreferredSymbolPrio_Message);
                    messageDialogWindow.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialogWindow.ShowDialog();

                    #endregion
                    break;
                case GlobalEnumerations.PreferredSymbolActions.PRIORITIZATION_TIME:
                    #region Prioritization Max Time

                    // The time is applied only on SUCCESS; on any other return code neither the
                    // range box nor the combo is updated.
                    if (DOMScannerObj.MDFParameterCat.SetPSPrioritizationTime(arguments.NewValue) ==
                        GlobalEnumerations.MDFReturnCodes.SUCCESS)
                    {
                        var Source = arguments.OriginalSource as NGRangeBox;
                        if (Source != null)
                        {
                            Source.UpdateDisplayValue(arguments.NewValue);
                        }

                        if (BarCodeContent != null)
                        {
                            BarCodeContent.ucNGVisualComboBox.UpdateDefaultStatusForPreferredSymbol(DOMScannerObj.MDFParameterCat.IsPSSettingChanged(),
                                !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                        }
                    }

                    #endregion
                    break;
                // Both actions open the same informational dialog, titled with the source
                // control's name.
                case GlobalEnumerations.PreferredSymbolActions.ONLY_IF_CONTAINING_PS:
                case GlobalEnumerations.PreferredSymbolActions.PS_INFO:
                    #region Only if containing Preferred Symbol

                    messageDialogWindow.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PreferredSymbolPsScreen,
                        arguments.NewValue, arguments.UiControlName);
                    messageDialogWindow.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialogWindow.ShowDialog();


                    #endregion
                    break;
                case GlobalEnumerations.PreferredSymbolActions.MULTICODE_OVERRIDE:
                    // The override selection is written from the raw NewValue string, then the
                    // link checkbox shows whether it differs from default.
                    DOMScannerObj.MDFParameterCat.SetMulticodeOverrideSelection(arguments.NewValue);
                    var SourceML = arguments.OriginalSource as NGLinkCheckBox;
                    if (SourceML != null)
                    {
                        SourceML.UpdateDisplayValue(
                            DOMScannerObj.MDFParameterCat.IsMDFOverrideChanged());
                    }

                    if (BarCodeContent != null)
                    {
                        BarCodeContent.ucNGVisualComboBox.UpdateDefaultStatusForPreferredSymbol(DOMScannerObj.MDFParameterCat.IsPSSettingChanged(),
                            !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                    }

                    break;
                case GlobalEnumerations.PreferredSymbolActions.PREF_SY_AS_DEFAULT:
                    // Writes the preferred-symbol setting from NewValue; the checkbox then shows
                    // IsPSSettingChanged.
                    DOMScannerObj.MDFParameterCat.SetPreferredSymbol(arguments.NewValue);

                    var SourcePS = arguments.OriginalSource as NGLinkCheckBox;
                    if (SourcePS != null)
                    {
                        SourcePS.UpdateDisplayValue(
                            DOMScannerObj.MDFParameterCat.IsPSSettingChanged());
                    }

                    if (BarCodeContent != null)
                    {
                        BarCodeContent.ucNGVisualComboBox.UpdateDefaultStatusForPreferredSymbol(DOMScannerObj.MDFParameterCat.IsPSSettingChanged(),
                            !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                    }

                    break;
            }

            // Revalidation runs after every action, including those where a dialog was cancelled.
            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);
        }

        private void ShowPSMemoryExceedDialog(MDFGlobalData globalData)
        {
            MessageDialog LimitExceedMessage = new MessageDialog();
            // The dialog reports the MDF category's Memory value.
            LimitExceedMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PSMemoryExceeded,
                DOMScannerObj.MDFParameterCat.Memory.ToString());
            LimitExceedMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            LimitExceedMessage.ShowDialog();
        }

        /// <summary>
        /// Restores the state from before pending edits. Order: cable slots, preferred-symbol
        /// enabled flag, raw parameter values, then the name/notes boxes are reloaded from the
        /// scanner. Modify-data state is restored only when the current screen is one of the three
        /// modify-data screens.
        /// </summary>
        private void UndoChanges()
        {
            if (_ConfiguredCablesBackup != null)
            {
                UndoCableConfiguration();
            }

            foreach (NGDynamicRoutedEventArgs rs in PreferredSymbolBackup.Values)
            {
                if (DOMScannerObj.RawParameterDictionary.ContainsKey(rs.ParamID) &&
                    DOMScannerObj.MDFParameterCat != null)
                {
                    // Enabled when the stored previous value is "1" or "true" in any case; any
                    // other value disables it.
                    DOMScannerObj.MDFParameterCat.PreferredSymbol.IsEnabled =
                        (rs.PreviousValue == "1" || rs.PreviousValue.ToLower() == "true");
                }
            }

            foreach (NGDynamicRoutedEventArgs rs in ParameterCategroyBackup.Values)
            {
                if (DOMScannerObj.RawParameterDictionary.ContainsKey(rs.ParamID))
                {
                    // Each raw parameter goes back to the PreviousValue of its first edit in this
                    // stack.
                    DOMScannerObj.RawParameterDictionary[rs.ParamID].SetCurrentValue(rs.PreviousValue);
                }
            }

            // Reloads the text boxes from the scanner, discarding typed but unsaved name, notes
            // and version.
            SetNameNotesValues();

            if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA ||
                CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX ||
                CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET)
            {
                UndoModifyDataConfiguration();
            }
        }

        private void UndoModifyDataConfiguration()
        {
            if (DOMScannerObj.ADFParameterCat != null)
            {
                // Restores what BackupModifyDataState saved when a modify-data screen was entered.
                DOMScannerObj.ADFParameterCat.RestoreModifyDataState();
            }
        }

        private void UndoCableConfiguration()
        {
            // The loop runs only when the snapshot holds at least four slots; a snapshot taken
            // from fewer cables is empty and restores nothing.
            for (var x = 0; x < MAX_CABLE_CONFIG_COUNT && _ConfiguredCablesBackup.Count >= MAX_CABLE_CONFIG_COUNT; x++)
            {
                // A slot that was blank before has its current cable group reset to defaults
                // before the blank is written back, so the cable's settings are not left behind.
                if (_ConfiguredCablesBackup[x].Trim().Equals(""))
                {
                    DOMScannerObj.SetGroupSettingsToDefault(DOMScannerObj.ConfiguredCables[x]);
                }

                DOMScannerObj.ConfiguredCables[x] = _ConfiguredCablesBackup[x];
            }

            // When the cable screen exists, it reloads the restored slots and the reboot default
            // cable.
            if (CableBasicContent != null)
            {
                CableBasicContent.ucCableSelector.SetPreviousRebootDefaultCable();
                CableBasicContent.ucCableSelector.LoadConfiguredCableSettings();
            }

            // Dropping the snapshot makes a second undo do nothing until the cable screen is
            // entered again.
            _ConfiguredCablesBackup = null;
        }

        /// <summary>
        /// Lets the host commit the name-and-notes text boxes to the scanner; does nothing if that
        /// screen was never built.
        /// </summary>
        public void SaveNameAndNotes()
        {
            if (NameNotesContent != null)
            {
                GetNameNotesValues();
            }
        }

        public void SetModifyDataOverviewSettings(bool adfOverview)
        {
            ShowAdfOverview = adfOverview;
        }

        public void SetModifyDataOverviewSettingsForMdf(bool mdfHelpContent)
        {
            ShowMdfHelpContent = mdfHelpContent;
        }

        public void SetModifyDataOverviewSettingsForUdi(bool udiHelpContent)
        {
            ShowUdiHelpContent = udiHelpContent;
        }

        /// <summary>
        /// Clears only the first-edit parameter backups; the preferred-symbol backups and the cable
        /// snapshot are kept.
        /// </summary>
        public void ClearConfigurationStack()
        {
            ParameterCategroyBackup.Clear();
        }

        #region Config Screens

        #region Search Screen

        /// <summary>
        /// Stores the text before refreshing, because UserFilter reads SearchString.
        /// </summary>
        private void txtSearchString_TextChanged(string text)
        {
            SearchString = text;
            RefreshSearchList();
        }

        /// <summary>
        /// Case-insensitive substring test on ElementName. Empty or default text is first replaced
        /// in SearchString by the placeholder literal, so only items containing that literal pass,
        /// e.g. "beep" matches "Beeper Volume".
        /// </summary>
        private bool UserFilter(object item)
        {
            if (String.IsNullOrEmpty(SearchString) || SearchString == GlobalConstants.SEARCH_BAR_DEFAULT_STRING)
            {
                SearchString = "@$#%";
            }

            return (item as ConfigSearchItem).ElementName.IndexOf(SearchString, StringComparison.OrdinalIgnoreCase) >=
                   0;
        }

        /// <summary>
        /// Refreshes the filtered view and manages the "no results" entry. When nothing real
        /// matches, that entry's name is set to the search text so it passes the filter, and it is
        /// shown. Otherwise its name is cleared so it drops out, and the permanent help is shown
        /// only for real search text.
        /// </summary>
        private void RefreshSearchList()
        {
            var NoItemFound = false;
            var _collectionView = CollectionViewSource.GetDefaultView(ucConfigSearch.lvSearch.ItemsSource);

            _collectionView.Refresh();

            var myCollectionView = (CollectionView)_collectionView;

            // Count after filtering, including any sentinel entries that still match.
            var _count = myCollectionView.Count;

            // A single remaining item that is the empty entry also counts as "nothing found". E.g.
            // after "zzz" set its name, backspacing to "zz" still matches only it.
            if (_count == 1)
            {
                foreach (ConfigSearchItem myItem in myCollectionView)
                {
                    if (myItem.ElementID == "EMPTY_FILTER")
                    {
                        NoItemFound = true;
                    }
                }
            }

            // The empty entry is looked up once and cached.
            if (SearchEmptyWarning == null)
            {
                SearchEmptyWarning =
                    ((IEnumerable)ucConfigSearch.lvSearch.ItemsSource).Cast<ConfigSearchItem>()
                        .Where(
                            item =>
                                item.ElementID == "EMPTY_FILTER")
                        .FirstOrDefault();
            }

            if (_count == 0 || NoItemFound)
            {
                if (SearchEmptyWarning != null)
                {
                    // Naming the entry after the search text makes it pass UserFilter on the
                    // Refresh below, e.g. text "zzz" gives an entry named "zzz".
                    SearchEmptyWarning.ElementName = SearchString;
                    searchEmpty.Visibility = Visibility.Visible;

                    ucConfigSearch.PermHelp(false);
                }

                // A second Refresh is needed because the name changed after the first one.
                _collectionView.Refresh();
                return;
            }
            else
            {
                if (SearchEmptyWarning != null)
                {
                    // Clearing the name makes the entry fail the filter for any non-empty search
                    // text.
                    SearchEmptyWarning.ElementName = "";
                    searchEmpty.Visibility = Visibility.Hidden;

                    // The placeholder check catches the value UserFilter wrote during the Refresh
                    // above.
                    if (String.IsNullOrEmpty(SearchString) || SearchString == "@$#%")
                    {
                        ucConfigSearch.PermHelp(false);
                    }
                    else
                    {
                        ucConfigSearch.PermHelp(true);
                    }
                }
            }

            _collectionView.Refresh();
        }

        #endregion

        #region ConfigScreenToLoad

        /// <summary>
        ///     Shows the config item content.
        /// </summary>
        /// <param name="ConfigScreenToShow">The config screen to show</param>
        private void ShowConfigItemContentForSearch(GlobalEnumerations.ConfigurationGenericActions ConfigScreenToShow,
            String ConfigElementTypeToShow, String elementID, String elementSubCat, String elementMainCat)
        {
            // Jumps to a double-clicked result. It raises a summary category click (which ends up
            // setting ConfigView) and then points the loaded screen at the element. Screen types
            // not listed here do nothing.
            ucConfigButtons.IsWizardStart = false;
            ucConfigButtons.IsWizardEnd = false;

            switch (ConfigScreenToShow)
            {
                case GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC:

                    // For cable parameters, a result with at least two entries gives the cable and
                    // tab to open; otherwise no navigation happens.
                    var ConfiguredCable = ConfigurationParser.AddCableTab(elementID);

                    if (ConfiguredCable != null && ConfiguredCable.Count >= 2)
                    {
                        ucConfigSummary.RaiseCategoryClickEvent(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC,
                            elementMainCat);
                    }

                    // The category click has built or shown the cable screen by now, so the tab
                    // can be selected, with false as the third argument, and the element scrolled
                    // into view.
                    if (ConfiguredCable != null && ConfiguredCable.Count >= 2 && CableBasicContent != null)
                    {
                        CableBasicContent.ucCableSelector.ucNGCableCombo_SelectCable(
                            ConfiguredCable[0], ConfiguredCable[1], false);
                        CableBasicContent.ucCableSelector.BringElementToView(ConfigElementTypeToShow, elementID);
                    }

                    break;
                case GlobalEnumerations.ConfigurationGenericActions.BARCODES:
                    ucConfigSummary.RaiseCategoryClickEvent(GlobalEnumerations.ConfigurationGenericActions.BARCODES,
                        elementMainCat);
                    

                    // Null-checks remain in these cases because the screen exists only if the
                    // category click created it.
                    if (BarCodeContent != null)
                    {
                        BarCodeContent.ucNGVisualComboBox.SetSelection(elementSubCat);
                    }

                    break;
                case GlobalEnumerations.ConfigurationGenericActions.GENERAL:
                    ucConfigSummary.RaiseCategoryClickEvent(GlobalEnumerations.ConfigurationGenericActions.GENERAL,
                        elementMainCat);
                    if (GeneralContent != null)
                    {
                        // The sub-category picks the master list entry; the element type and ID
                        // locate the control inside it.
                        GeneralContent.ucNGMasterDetail.SetComboSelection(elementSubCat, ConfigElementTypeToShow,elementID);
                    }

                    break;
                case GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS:
                    ucConfigSummary.RaiseCategoryClickEvent(GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS,
                        elementMainCat);
                    if (PrintOptionsContent != null)
                    {
                        PrintOptionsContent.ucNGMasterDetail.SetComboSelection(elementSubCat, ConfigElementTypeToShow,elementID);
                    }

                    break;
                case GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC:
                    ucConfigSummary.RaiseCategoryClickEvent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC,
                        elementMainCat);
                    if (DynamicContent != null)
                    {
                        DynamicContent.ucNGMasterDetail.SetComboSelection(elementSubCat, ConfigElementTypeToShow,elementID);
                    }

                    break;
            }
        }

        #endregion

        /// <summary>
        /// Shows a screen by key. Leaving NAME_AND_NOTES first saves the fields and checks the
        /// name. Each case marks the summary menu, then calls ShuffleScreens and builds the screen
        /// only when it returns false. The modify-data cases also set the category's mode before
        /// the mode-specific selector picks the screen.
        /// </summary>
        private void ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions ConfigScreenToShow)
        {
            ucConfigButtons.IsWizardStart = false;
            ucConfigButtons.IsWizardEnd = false;

            // CurrentScreen still holds the screen being left at this point.
            if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES)
            {
                GetNameNotesValues();
                RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DATA_CHANGED);
                // A false result means the user accepted resetting a prohibited name. Navigation
                // stops on the name screen, with the Back button state restored.
                if (SendProhibitedNameError() == false) //send error when null is present, dont go on and break next screen.
                {
                    ucConfigButtons.IsWizardStart = true;
                    return;
                }
            }

            switch (ConfigScreenToShow)
            {
                #region Cable Setup Screen

                #region Name and Notes

                case GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES:

                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES,
                        SelectedMenuItem);
                    ucConfigButtons.IsWizardStart = true;

                    // Build only when not already registered; the Show* methods add the control
                    // and call ShuffleScreens themselves.
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        if (DOMScannerObj != null)
                        {
                            ShowNameNoteSettings(DOMScannerObj.Family);
                        }
                        else
                        {
                            ShowNameNoteSettings(DEFAULT_SCANNER);
                        }
                    }
                   
                    // Runs on every visit, so the boxes always reflect the scanner object.
                    SetNameNotesValues();
                    break;

                #endregion

                #region Cable Basic

                case GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC:
                    // Every entry to the cable screen retakes the snapshot, so Cancel returns to
                    // the state at the latest entry.
                    BackCableSettings();

                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC,
                        SelectedMenuItem);
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowCableBasicSettings(true);
                    }
                    break;

                #endregion

                #endregion

                #region Scanner Settings

                #region Bar Codes

                case GlobalEnumerations.ConfigurationGenericActions.BARCODES:
                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.BARCODES,
                        SelectedMenuItem);
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowBarCodes();
                    }
                    // BarCodeContent is set by either path above, so the status sign can be
                    // refreshed without a null check.
                    BarCodeContent.UpdateStatusSign();
                    break;

                #endregion

                #region Label IDs

                case GlobalEnumerations.ConfigurationGenericActions.LABEL:
                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.LABEL,
                        SelectedMenuItem);
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowLabelIdentifiers();
                    }
                    break;

                #endregion

                #endregion

                #region Data Radio buttons

                // Plain mode: clears prefix/suffix and advanced formatting, unregisters the
                // complex modify-data screens and resets the landing page choices. No screen is
                // shown.
                case GlobalEnumerations.ConfigurationGenericActions.BASIC:
                    DOMScannerObj.ClearPrefixSuffixSettings();
                    DOMScannerObj.ClearAdvancedFormattingSettings();
                    RemoveComplexScreens();
                    UpdateLandingPageStates();
                    break;

                #region 3. Modify Data
                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA:
                    // && binds tighter than ||, so Digital Link counts only when its category
                    // exists and is supported; ADF or MDF count whenever their category exists.
                    if (DOMScannerObj.ADFParameterCat != null ||
                        DOMScannerObj.DLParsingParameterCat != null && DOMScannerObj.DLParsingParameterCat.IsSupported ||
                        DOMScannerObj.MDFParameterCat != null)
                    {
                        ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA,
                            SelectedMenuItem);

                        // We need to remember the state for the Data Formatting Settings.
                        if (DOMScannerObj.ADFParameterCat != null && DOMScannerObj.IsADFSupported)
                        {
                            // Backups are taken on entry so UndoModifyDataConfiguration (ADF) can
                            // restore them on Cancel.
                            DOMScannerObj.ADFParameterCat.BackupModifyDataState();
                        }

                        if (DOMScannerObj.MDFParameterCat != null && DOMScannerObj.IsMDFSupported)
                        {
                            DOMScannerObj.MDFParameterCat.BackupMDFDataState();
                        }

                        // The basic modify-data screen is used here whatever ADFSetting holds.
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }

                        // / This has to happen after we have selected the screen because its new.
                        UpdateLandingPageStates();
                    }
                    break;

                #endregion

                #region 3a. Advanced Format Rule Sets
                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET:
                    if (DOMScannerObj.ADFParameterCat != null)
                    {
                        // We need to remember the state for the Data Formatting Settings.
                        DOMScannerObj.ADFParameterCat.BackupModifyDataState();

                        ucConfigSummary.SetCurrentMenu(
                            GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET,
                            SelectedMenuItem);
                        // ADFSetting must be set before SetModifyDataMode, which reads it;
                        // RULESET_SINGLE selects the rule-set screen.
                        DOMScannerObj.ADFParameterCat.ADFSetting =
                            GlobalEnumerations.DataFormattingSettings.RULESET_SINGLE;

                        // Clear ADF Prefix Suffix
                        DOMScannerObj.ClearPrefixSuffixSettings();

                        SetModifyDataMode();
                        UpdateLandingPageStates();
                    }

                    break;
                #endregion

                #region 3b Advanced Format Rule Set Operators
                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET_OPERATORS:
                    if (DOMScannerObj.ADFParameterCat != null)
                    {
                        ucConfigSummary.SetCurrentMenu(
                            GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA, SelectedMenuItem);

                        // We need to remember the state for the Data Formatting Settings.
                        DOMScannerObj.ADFParameterCat.BackupModifyDataState();

                        // Sets MDFPARSING and then unregisters the rule-set and basic screens, so
                        // SetModifyDataMode finds no MODIFY_DATA entry and ShowADFBasic builds a
                        // new basic screen.
                        DOMScannerObj.ADFParameterCat.ADFSetting =
                            GlobalEnumerations.DataFormattingSettings.MDFPARSING;

                        // Make sure we ask to clear any other settings available
                        ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET);
                        ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA);

                        SetModifyDataMode();
                        UpdateLandingPageStates();
                    }

                    break;

                // Same setting as the operators case but without unregistering screens, so an
                // already loaded basic screen is reused.
                case GlobalEnumerations.ConfigurationGenericActions.MDFPARSING:
                    if (DOMScannerObj.ADFParameterCat != null)
                    {
                        ucConfigSummary.SetCurrentMenu(
                            GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA, SelectedMenuItem);

                        // We need to remember the state for the Data Formatting Settings.
                        DOMScannerObj.ADFParameterCat.BackupModifyDataState();

                        DOMScannerObj.ADFParameterCat.ADFSetting =
                            GlobalEnumerations.DataFormattingSettings.MDFPARSING;

                        SetModifyDataMode();
                        UpdateLandingPageStates();
                    }

                    break;

                #endregion
                #region 3c. Data formatting Prefix Suffix
                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX:
                    if (DOMScannerObj.ADFParameterCat != null)
                    {
                        // We need to remember the state for the Data Formatting Settings.
                        DOMScannerObj.ADFParameterCat.BackupModifyDataState();

                        ucConfigSummary.SetCurrentMenu(
                            GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX,
                            SelectedMenuItem);
                        // PREFIX_SUFFIX_ADF makes SetModifyDataMode pick the prefix/suffix screen.
                        DOMScannerObj.ADFParameterCat.ADFSetting =
                            GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX_ADF;

                        // Make sure we ask to clear any other settings available
                        DOMScannerObj.ClearAdvancedFormattingSettings();
                        // When ADF is supported this also unregisters the prefix/suffix screen, so
                        // the one shown next is always newly built.
                        RemoveComplexScreens();

                        SetModifyDataMode();
                        UpdateLandingPageStates();
                    }
                    break;
                #endregion

                #region 3d. Data formatting UPC EAN Settings

                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_UPC_EAN_SETTINGS:
                    if (DOMScannerObj.ADFParameterCat != null)
                    {
                        // We need to remember the state for the Data Formatting Settings.
                        DOMScannerObj.ADFParameterCat.BackupModifyDataState();

                        ucConfigSummary.SetCurrentMenu(
                            GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_UPC_EAN_SETTINGS,
                            SelectedMenuItem);
                        // SetModifyDataMode maps UPCEAN_ADF to the basic modify-data screen.
                        DOMScannerObj.ADFParameterCat.ADFSetting = GlobalEnumerations.DataFormattingSettings.UPCEAN_ADF;

                        SetModifyDataMode();
                        UpdateLandingPageStates();
                    }
                    break;

                #endregion
                #region 3e. Modify Data - MDF - Parsing rules
                case GlobalEnumerations.ConfigurationGenericActions.MDF:
                    // MDF screens need a valid MDF category; otherwise the case does nothing.
                    if (DOMScannerObj.MDFParameterCat != null && DOMScannerObj.MDFParameterCat.IsValid)
                    {
                        {
                            // The wait cursor covers backup, clearing and screen build, and is set
                            // back to Arrow at the end of the block.
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                            DOMScannerObj.MDFParameterCat.BackupMDFDataState();

                            ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.MDF,
                                SelectedMenuItem);

                            // MDFPARSING_RULESET makes SetModifyDataMDFMode pick the MDF rule
                            // screen.
                            DOMScannerObj.MDFParameterCat.MDFSetting =
                                GlobalEnumerations.DataFormattingSettings.MDFPARSING_RULESET;

                            // Clear ADF Prefix Suffix
                            DOMScannerObj.ClearPrefixSuffixSettings();

                            //Clear script config
                            DOMScannerObj.ClearScriptingCapabilities(GlobalEnumerations.ConfigurationGenericActions.MDF);

                            SetModifyDataMDFMode();
                            UpdateLandingPageStates();
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                        }
                    }

                    break;
                #endregion

                #region 3f. Modify Data - MDF - Transmission
                case GlobalEnumerations.ConfigurationGenericActions.MDFTRANSMISSION:
                    if (DOMScannerObj.MDFParameterCat != null && DOMScannerObj.MDFParameterCat.IsValid)
                    {
                        // We need to remember the state for the Data Formatting Settings.
                        DOMScannerObj.MDFParameterCat.BackupMDFDataState();

                        // The summary highlights the MDF entry for transmission too;
                        // SetModifyDataMDFMode maps MDFTRANSMISSION to the basic screen.
                        ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.MDF,
                            SelectedMenuItem);

                        DOMScannerObj.MDFParameterCat.MDFSetting =
                            GlobalEnumerations.DataFormattingSettings.MDFTRANSMISSION;

                        SetModifyDataMDFMode();
                        UpdateLandingPageStates();
                    }


                    break;
                #endregion

                #region 3a. Modify Data - UDI - Transmission
                case GlobalEnumerations.ConfigurationGenericActions.UDITRANSMISSION:
                    if (DOMScannerObj.UdiParameterCat != null && DOMScannerObj.UdiParameterCat.IsSupported)
                    {
                        ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.UDITRANSMISSION,
                            SelectedMenuItem);
                        // UDI_DEFAULT makes SetUDIParsingMode fall back to the basic modify-data
                        // screen.
                        DOMScannerObj.UdiParameterCat.UDISetting =
                            GlobalEnumerations.DataFormattingSettings.UDI_DEFAULT;

                        SetUDIParsingMode();
                        UpdateLandingPageStates();
                    }

                    break;
                #endregion

                #region 3b, Modify Data - UDI - Parsing
                // The four parsing variants share one path. UDISetting is not changed here, so
                // SetUDIParsingMode picks the screen from whatever the UDI category already holds.
                case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING:
                case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH:
                case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV:
                case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK:
                    if (DOMScannerObj.UdiParameterCat != null && DOMScannerObj.UdiParameterCat.IsSupported)
                    {
                        {
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                            ucConfigSummary.SetCurrentMenu(ConfigScreenToShow, SelectedMenuItem);

                            //Clear prefix/suffix carry over settings..
                            DOMScannerObj.ClearPrefixSuffixSettings();

                            //Clear the scripting configurations carried over from previous session....
                            DOMScannerObj.ClearScriptingCapabilities(ConfigScreenToShow);

                            // Preferred-symbol settings are reset after the UDI screen is
                            // selected, which also raises revalidation when they were not at
                            // default.
                            SetUDIParsingMode();
                            UpdateLandingPageStates();

                            ClearPreferredSymbolSettings();
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                        }
                    }

                    break;
                #endregion

                #region 3c. Modify Data - Digital Link - Parsing
                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING:
                    if (DOMScannerObj.DLParsingParameterCat != null &&
                        DOMScannerObj.DLParsingParameterCat.IsSupported)
                    {
                        ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING,
                            SelectedMenuItem);
                        // DLPARSING makes SetDLDataMode pick the Digital Link rule screen.
                        DOMScannerObj.DLParsingParameterCat.DLSetting =
                            GlobalEnumerations.DataFormattingSettings.DLPARSING;

                        DOMScannerObj.ClearPrefixSuffixSettings();

                        // DLTRANSMISSION, set in the next case, maps to the basic screen instead.
                        SetDLDataMode();
                        UpdateLandingPageStates();
                    }

                    break;
                #endregion

                #region 3d. Modify Data - Digital Link - Transmission                
                case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_TRANSMISSION:
                    if (DOMScannerObj.DLParsingParameterCat != null &&
                        DOMScannerObj.DLParsingParameterCat.IsSupported)
                    {
                        ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_TRANSMISSION,
                            SelectedMenuItem);
                        DOMScannerObj.DLParsingParameterCat.DLSetting =
                            GlobalEnumerations.DataFormattingSettings.DLTRANSMISSION;

                        SetDLDataMode();
                        UpdateLandingPageStates();
                    }

                    break;
                #endregion

                #endregion

                #region Other Options

                #region General

                case GlobalEnumerations.ConfigurationGenericActions.GENERAL:
                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.GENERAL,
                        SelectedMenuItem);

                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowGeneralSettings();
                    }
                    break;

                #endregion

                #region PrintOptions

                case GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS:
                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS,
                        SelectedMenuItem);
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowPrintOptionsSettings();
                    }
                    break;

                #endregion

                #region 4. Load & Print

                case GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT:
                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT,
                        SelectedMenuItem);
                    // Marks the last wizard step for the bottom buttons.
                    ucConfigButtons.IsWizardEnd = true;
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowLoadPrintSettings();
                    }
                    break;

                #endregion

                // Exit shows no screen; it only asks for revalidation.
                case GlobalEnumerations.ConfigurationGenericActions.EXIT:
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);
                    break;

                #region Dynamic centering Screens

                case GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC:
                    // Without a menu code, the stored title names the screen and is pushed to the
                    // summary. With a code, the summary supplies the title for it.
                    if (SelectedMenuItem <= 0)
                    {
                        _CurrentDynamicScreenTitle = SelectedMenuTitle;

                        ucConfigSummary.SelectedItemTitle = SelectedMenuTitle;
                    }
                    else
                    {
                        _CurrentDynamicScreenTitle = ucConfigSummary.GetItemTitle(_SelectedMenuItem);
                    }

                    // The title must be set before ShuffleScreens, which looks it up in
                    // LoadedDynamicScreens.
                    ucConfigSummary.SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC,
                        SelectedMenuItem);
                    if (ShuffleScreens(ConfigScreenToShow) == false)
                    {
                        ShowDynamicScreen(_CurrentDynamicScreenTitle);
                    }
                    break;

                #endregion

                #endregion
            }
        }

        #endregion

        private void ConfigBottomButtonEvent(object sender, RoutedEventArgs e)
        {
            // Bottom-button actions. Every path except the early name-error return ends by
            // clearing the parameter backup stack.
            var ConfigButtonEvent = e as NGConfigBottomMenuRoutedEventArgs;

            if (ConfigButtonEvent != null)
            {
                switch (ConfigButtonEvent.ConfigButtonAction)
                {
                    case GlobalEnumerations.ConfigurationBottomMenu.BACK:
                    {
                        // Back saves the name/notes fields before leaving the name screen.
                        if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES)
                        {
                            GetNameNotesValues();
                        }

                        WizardMoveBack();
                        break;
                    }
                    case GlobalEnumerations.ConfigurationBottomMenu.CANCEL:
                    {
                        // Cancel: unregister the DL parsing events, undo all pending edits, drop
                        // the DL screen reference, and have the host reload the configuration
                        // file.
                        if (DLContent != null)
                        {
                            DLContent.ucDLParsing.UnregisterEvents();
                        }

                        // Remove any pending edits.
                        UndoChanges();
                        DLContent = null;
                        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.RELOAD_CONFIG_FILE_AFTER_CANCEL);
                        break;
                    }
                    // Behaves the same as Cancel, including the undo.
                    case GlobalEnumerations.ConfigurationBottomMenu.SAVE_CLOSE_WITHOUT_SEND:
                    {
                        if (DLContent != null)
                        {
                            DLContent.ucDLParsing.UnregisterEvents();
                        }

                        // Remove any pending edits.
                        UndoChanges();
                        DLContent = null;
                        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.RELOAD_CONFIG_FILE_AFTER_CANCEL);
                        break;
                    }
                    // Saves the name/notes fields if on that screen, detaches the DL screen, and
                    // asks the host to save and close without a name check.
                    case GlobalEnumerations.ConfigurationBottomMenu.SAVE_WITHOUT_CLOSING:
                    {
                        if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES)
                        {
                            GetNameNotesValues();
                        }

                        //  We always unregister the events coming from this control due to the fact that its new and we would get double event when we shuffle back to here.
                        if (DLContent != null)
                        {
                            DLContent.ucDLParsing.UnregisterEvents();

                            DLContent = null;
                        }

                        this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SAVE_AND_CLOSE);
                        break;
                    }
                    // Same as above, but a prohibited-name reset stops the save.
                    case GlobalEnumerations.ConfigurationBottomMenu.SAVE_CLOSE_AND_SEND:
                    {
                        // What screen are we on? Need to grab the data from the text box.

                        if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES)
                        {
                            GetNameNotesValues();
                        }

                        //  We always unregister the events coming from this control due to the fact that its new and we would get double event when we shuffle back to here.
                        if (DLContent != null)
                        {
                            DLContent.ucDLParsing.UnregisterEvents();

                            DLContent = null;
                        }

                        // If the name is null then there is an error.. send error
                        if (SendProhibitedNameError() == false)
                        {
                            // This return also skips ClearConfigurationStack below, so the
                            // parameter backups survive.
                            return;
                        }
                        this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SAVE_AND_CLOSE);
                        break;
                    }
                    case GlobalEnumerations.ConfigurationBottomMenu.FORWARD:
                    {
                        // The move runs first. When leaving the name screen, ShowConfigItemContent
                        // already saved the fields. The check below saves them only when the move
                        // was blocked and the name screen is still current.
                        WizardMoveNext();
                        if (CurrentScreen == GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES)
                        {
                            GetNameNotesValues();
                        }

                        break;
                    }
                    // Any other action reloads the configuration file.
                    default:
                    {
                        // In this instance we have to reload a configuration file... so we just load the control the user has requested...
                        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.RELOAD_CONFIG_FILE_AFTER_CANCEL);
                        break;
                    }
                }
            }

            // Clear Pending changes when Changing screens.
            ClearConfigurationStack();
        }

        /// <summary>
        /// Forward navigation. FullContent maps screen keys to summary positions, and
        /// DynamicContent maps positions to dynamic menu codes. The next screen is whichever entry
        /// has the current position plus one. E.g. FullContent {CABLE_BASIC:1, BARCODES:2,
        /// MODIFY_DATA:3, GENERAL:6} and DynamicContent {4:a, 5:b}: from BARCODES go to
        /// MODIFY_DATA, from MODIFY_DATA to a, from a to b, from b to GENERAL. Exceptions are
        /// swallowed.
        /// </summary>
        private void WizardMoveNext()
        {
            try
            {
                int itemCount = 0;
                var itemType = CurrentScreen;

                switch (itemType)
                {
                    case GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES))
                        {
                            // Position of the name screen plus one; FirstOrDefault then picks the
                            // key at that position.
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES] + 1;

                            if (NextItemIndex >= 0)
                            {
                                var TypeToShow = ucConfigSummary.FullContent.FirstOrDefault(
                                    x => x.Value == NextItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                // Tells the host the data changed, since the name fields were
                                // saved while leaving.
                                RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DATA_CHANGED);

                                ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC))
                        {
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC] + 1;

                            if (NextItemIndex >= 0)
                            {
                                // When no fixed screen follows the cable screen, the first dynamic
                                // category is shown instead, if any.
                                if (ucConfigSummary.FullContent.ContainsValue(NextItemIndex))
                                {
                                    var TypeToShow = ucConfigSummary.FullContent.FirstOrDefault(
                                            x => x.Value == NextItemIndex).Key;
                                    ShowConfigItemContent(TypeToShow);

                                    ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                }
                                else
                                {
                                    if (ucConfigSummary.DynamicContent.Count != 0)
                                    {
                                        var itemPair = ucConfigSummary.DynamicContent.FirstOrDefault();
                                        SelectedMenuItem = itemPair.Value;

                                        ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);

                                        ForwardAutoScrolling(itemPair.Key);
                                    }
                                }
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.BARCODES:
                    // Label shares Barcodes' position, so Forward from either goes to the entry
                    // after Barcodes.
                    case GlobalEnumerations.ConfigurationGenericActions.LABEL:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.BARCODES))
                        {
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.BARCODES] + 1;

                            if (NextItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == NextItemIndex).Key;

                                // Lets go and see what the user had last time, and we will show that..
                                if (TypeToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA)
                                {
                                    // Modify Data resolves to the screen of the last ADF mode
                                    // (rule set, prefix/suffix or basic).
                                    ShowConfigItemContent(ChooseModifyDataTargetScreen());

                                    ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                }
                                else
                                {
                                    ShowConfigItemContent(TypeToShow);

                                    ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                }
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA:
                        // Spit this out to dynamic content/step 3a.
                        if (ucConfigSummary.DynamicContent.Count != 0)
                        {
                            // Dynamic categories come right after Modify Data when any exist.
                            var itemPair = ucConfigSummary.DynamicContent.FirstOrDefault();
                            SelectedMenuItem = itemPair.Value;

                            ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);

                            ForwardAutoScrolling(itemPair.Key);
                        }
                        else if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA))
                        {
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA] + 1;

                            if (NextItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == NextItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    // After any advanced modify-data screen, Forward goes to the first dynamic
                    // category, or else to the entry after Modify Data.
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING:
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET:
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX:
                    case GlobalEnumerations.ConfigurationGenericActions.MDF:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK:
                        // After the Advanced Modify Data Wizard, lets show 3a Dynamic Console.
                        if (ucConfigSummary.DynamicContent.Count != 0)
                        {
                            var item = ucConfigSummary.DynamicContent.FirstOrDefault();
                            SelectedMenuItem = item.Value;

                            ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);

                            ForwardAutoScrolling(item.Key);
                        }
                        else if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA))
                        {
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA] + 1;

                            if (NextItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == NextItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }
                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC:
                        // Without a menu code, the code is found by matching titles. If no title
                        // matches, the first dynamic entry is used. First() throws on an empty
                        // map, and the catch returns.
                        if (SelectedMenuItem <= 0)
                        {
                            try
                            {
                                foreach (KeyValuePair<int, int> dynamicitem in ucConfigSummary.DynamicContent)
                                {
                                    if (ucConfigSummary.GetItemTitle(dynamicitem.Value) == SelectedMenuTitle)
                                    {
                                        SelectedMenuItem = dynamicitem.Value;
                                        break;
                                    }
                                }

                                // iterate through first value in dic since assumption are its not in order.
                                if (SelectedMenuItem <= 0)
                                {
                                    SelectedMenuItem = ucConfigSummary.DynamicContent.First().Value;
                                }
                            }
                            catch { return; } // There is no dynamic content to show.
                        }

                        foreach (KeyValuePair<int, int> dynamicitem in ucConfigSummary.DynamicContent)
                        {
                            // Counts entries up to the match, to detect whether it is the last
                            // dynamic one.
                            itemCount++;
                            if (dynamicitem.Value == SelectedMenuItem && itemCount != ucConfigSummary.DynamicContent.Count)
                            {
                                // Assumes dynamic positions are consecutive: position + 1 must be
                                // a key, e.g. from position 4 the next code is read at key 5.
                                var nextItem = dynamicitem.Key + 1;
                                SelectedMenuItem = ucConfigSummary.DynamicContent[nextItem];
                                ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);

                                ForwardAutoScrolling(dynamicitem.Key);
                                break;
                            }
                            else if (dynamicitem.Value == SelectedMenuItem &&
                                     itemCount == ucConfigSummary.DynamicContent.Count &&
                                     ucConfigSummary.FullContent.ContainsValue(dynamicitem.Key + 1))
                            {
                                // The last dynamic entry moves on to the fixed screen at the next
                                // position, if there is one.
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(
                                        x => x.Value == dynamicitem.Key + 1).Key;
                                ShowConfigItemContent(TypeToShow);

                                ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    // Load & Print and screens not listed have no case, so Forward there does
                    // nothing.
                    case GlobalEnumerations.ConfigurationGenericActions.GENERAL:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.GENERAL))
                        {
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.GENERAL] + 1;

                            if (NextItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == NextItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS))
                        {
                            var NextItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS] + 1;

                            if (NextItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == NextItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                ForwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                ;
            }
        }

        private void ForwardAutoScrolling(int index)
        {
            // Re-finds the summary's ScrollViewer each time, since the summary may have rebuilt
            // its template.
            sc = Utilities.FindChild<ScrollViewer>(ucConfigSummary);

            // Bounds of the summary item at this index, in the scroll viewer's coordinates.
            Rect ItemToFind =
                    ucConfigSummary.spList.Children[index].TransformToAncestor(sc)
                        .TransformBounds(
                            new Rect(new Point(0, 0),
                                ucConfigSummary.spList.Children[index].RenderSize));

            // The visible band leaves 20 px at top and bottom. Outside it: an item at or below
            // ViewportHeight - 20 scrolls to ViewportHeight - VerticalOffset, and one above
            // scrolls to the top. Inside it: scroll down 45 px. E.g. viewport 400, offset 0, item
            // at Y 500 scrolls to 400.
            if (Rect.Intersect(
                new Rect(new Point(0, 0 + 20),
                    new Point(sc.ViewportWidth, sc.ViewportHeight - 20)), ItemToFind) == Rect.Empty)
            {
                if (ItemToFind.Y >= sc.ViewportHeight - 20)
                    sc.ScrollToVerticalOffset(sc.ViewportHeight - sc.VerticalOffset);
                else
                    sc.ScrollToVerticalOffset(0);
            }

            else
            {
                sc.ScrollToVerticalOffset(sc.VerticalOffset + 45);
            }
        }

        private void BackwardAutoScrolling(int index)
        {
            // Same lookup as forward, but bounds are taken relative to spList, i.e. in content
            // coordinates, not viewport ones.
            sc = Utilities.FindChild<ScrollViewer>(ucConfigSummary);

            Rect ItemToFind =
                    ucConfigSummary.spList.Children[index].TransformToAncestor(ucConfigSummary.spList)
                        .TransformBounds(new Rect(new Point(0, 0),
                            ucConfigSummary.spList.Children[index].RenderSize));

            // The band here is 20 px at the top and 40 px at the bottom. Outside it, the view
            // jumps to ViewportHeight - VerticalOffset.
            if (Rect.Intersect(
                new Rect(new Point(0, 0 + 20),
                    new Point(sc.ViewportWidth, sc.ViewportHeight - 40)), ItemToFind) == Rect.Empty)
            {
                sc.ScrollToVerticalOffset(sc.ViewportHeight - sc.VerticalOffset);
            }
            else
            {
                // Inside the band: an item at or above ViewportHeight - VerticalOffset sends the
                // view to the top; otherwise it scrolls up 45 px. E.g. viewport 400, offset 100,
                // item at Y 250 sends it to the top.
                if (ItemToFind.Y <= sc.ViewportHeight - sc.VerticalOffset)
                {
                    sc.ScrollToVerticalOffset(0);
                }
                else
                {
                    sc.ScrollToVerticalOffset(sc.VerticalOffset - 45);
                }
            }
        }

        /// <summary>
        /// Maps the ADF setting to its screen: RULESET_SINGLE to rule sets, PREFIX_SUFFIX_ADF to
        /// prefix/suffix. Any other setting, or no ADF category, gives the basic Modify Data
        /// screen.
        /// </summary>
        private GlobalEnumerations.ConfigurationGenericActions ChooseModifyDataTargetScreen()
        {
            if (DOMScannerObj.ADFParameterCat != null)
            {
                switch (DOMScannerObj.ADFParameterCat.ADFSetting)
                {
                    case GlobalEnumerations.DataFormattingSettings.RULESET_SINGLE:
                        return GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET;
                    case GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX_ADF:
                        return GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX;
                }
            }

            return GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA;
        }

        /// <summary>
        /// Back navigation, mirroring WizardMoveNext with position minus one; a position below zero
        /// stops the move. NAME_AND_NOTES has no case, so Back from the first screen does nothing.
        /// Exceptions are swallowed.
        /// </summary>
        private void WizardMoveBack()
        {
            try
            {
                int itemCount = 0;
                var itemType = CurrentScreen;

                switch (itemType)
                {
                    case GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    // Label again uses Barcodes' position.
                    case GlobalEnumerations.ConfigurationGenericActions.BARCODES:
                    case GlobalEnumerations.ConfigurationGenericActions.LABEL:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.BARCODES))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.BARCODES] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    // Prefix/suffix and the advanced screens below all step back from Modify
                    // Data's position, not their own.
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);
                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET:
                    case GlobalEnumerations.ConfigurationGenericActions.MDF:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV:
                    case GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK:
                    case GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);
                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    // Menu code recovery works as in WizardMoveNext; an empty map ends the move in
                    // the catch.
                    case GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC:
                        if (SelectedMenuItem <= 0)
                        {
                            try
                            {
                                foreach (KeyValuePair<int, int> dynamicitem in ucConfigSummary.DynamicContent)
                                {
                                    if (ucConfigSummary.GetItemTitle(dynamicitem.Value) == SelectedMenuTitle)
                                    {
                                        SelectedMenuItem = dynamicitem.Value;
                                        break;
                                    }
                                }

                                // iterate through first value in dic since assumption are its not in order.
                                if (SelectedMenuItem <= 0)
                                {
                                    SelectedMenuItem = ucConfigSummary.DynamicContent.First().Value;
                                }
                            }
                            catch { return; } // There is no dynamic content to show.
                        }

                        foreach (KeyValuePair<int, int> dynamicitem in ucConfigSummary.DynamicContent)
                        {
                            // itemCount is the number of entries before the match; 0 means the
                            // selected category is the first dynamic one, so Back leaves the
                            // dynamic group.
                            if (dynamicitem.Value == SelectedMenuItem && itemCount == 0)
                            {
                                // Moves to the fixed screen at the position before the first
                                // dynamic entry, resolving Modify Data to its active mode screen.
                                if (ucConfigSummary.FullContent.ContainsValue(dynamicitem.Key - 1))
                                {
                                    var TypeToShow =
                                        ucConfigSummary.FullContent.FirstOrDefault(
                                            x => x.Value == dynamicitem.Key - 1).Key;

                                    // Check to see which screen we need to show, if these are Modify Data we need to check 
                                    // and see what its setting is and then show the correct screen.
                                    if (TypeToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA)
                                    {
                                        ShowConfigItemContent(ChooseModifyDataTargetScreen());

                                        BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                    }
                                    else
                                    {
                                        ShowConfigItemContent(TypeToShow);
                                        BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                    }
                                }

                                break;
                            }
                            else if (dynamicitem.Value == SelectedMenuItem && itemCount != 0)
                            {
                                // Assumes consecutive positions: the previous code is read at key
                                // - 1.
                                var prevItem = dynamicitem.Key - 1;

                                SelectedMenuItem = ucConfigSummary.DynamicContent[prevItem];
                                ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);

                                BackwardAutoScrolling(dynamicitem.Key);
                                break;
                            }

                            itemCount++;
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.GENERAL:
                        // Back from General goes to the last dynamic category when any exist; the
                        // loop leaves the last pair in SelectedMenuItem and key.
                        if (ucConfigSummary.DynamicContent.Count != 0)
                        {
                            int key = 0;
                            foreach (KeyValuePair<int, int> dynamicitem in ucConfigSummary.DynamicContent)
                            {
                                SelectedMenuItem = dynamicitem.Value;
                                key = dynamicitem.Key;
                            }


                            ShowConfigItemContent(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);

                            BackwardAutoScrolling(key);
                        }
                        else if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.GENERAL))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.GENERAL] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;

                                // Check to see which screen we need to show, if these are Modify Data we need to check 
                                // and see what its setting is and then show the correct screen.
                                if (TypeToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA)
                                {
                                    ShowConfigItemContent(ChooseModifyDataTargetScreen());

                                    BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                }
                                else
                                {
                                    ShowConfigItemContent(TypeToShow);
                                    BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                                }
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                    case GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT:
                        if (ucConfigSummary.FullContent.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT))
                        {
                            var PrevItemIndex =
                                ucConfigSummary.FullContent[GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT] - 1;

                            if (PrevItemIndex >= 0)
                            {
                                var TypeToShow =
                                    ucConfigSummary.FullContent.FirstOrDefault(x => x.Value == PrevItemIndex).Key;
                                ShowConfigItemContent(TypeToShow);

                                BackwardAutoScrolling(ucConfigSummary.FullContent[TypeToShow]);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                ;
            }
        }

        private void IndentifyOptionalGroups()
        {
            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                var temp = (DOMScannerObj.ScannerParameters[i].Item as ParameterGroup);

                if (temp != null)
                {
                    if (temp.Name.ToUpper() == "IMAGING")
                    {
                    }

                    if (temp.Name.ToUpper() == "BLUETOOTH")
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Any change-item event just sets ConfigView, which loads or shows the requested screen.
        /// </summary>
        private void OnSummaryMenuLeftChangeItemRequest(object sender, System.Windows.RoutedEventArgs e)
        {
            var Data = e as NGConfigChangeItemRoutedEventArgs;
            if (Data != null)
            {
                this.ConfigView = Data.ChangeItem;
            }
        }

        private void OnSummaryMenuLeftChangeItemRequestDynamic(object sender, System.Windows.RoutedEventArgs e)
        {
            var Data = e as NGConfigChangeItemDynamicRoutedEventArgs;
            if (Data != null)
            {
                // The menu code is stored first because the NORMALDYNAMIC branch reads it while
                // loading.
                this.SelectedMenuItem = Data.MenuHashCode;
                this.ConfigView = Data.ChangeItem;
            }
        }


        #region Section - Screens
        #region CONFIGURATION ENGINE

        private bool IsCableScreenLoaded()
        {
            // True once the cable screen is registered; ClearAdvancedSettings never removes this
            // key.
            if (!LoadedScreens.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks whether GS1 screen is loaded or not.
        /// </summary>
        /// <returns>True if the screen is loaded else returns false</returns>
        private bool IsGS1DigitalLinkScreenLoaded()
        {
            // True while the Digital Link parsing screen is registered. The key is removed when
            // UDI screens are cleared or rebuilt.
            if (!LoadedScreens.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a registered screen and collapses every other child of the grid. Returns false
        /// when the key (or dynamic title) is not registered, which tells the caller to build the
        /// screen. Any exception also returns false. The barcodes screen and the help popups get
        /// extra refresh work when shown.
        /// </summary>
        private bool ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions ConfigScreenToShow)
        {
            try
            {
                // Set before the lookup, so CurrentScreen changes even when the screen still has
                // to be built.
                CurrentScreen = ConfigScreenToShow;
                int hashCode = 0;

                if (ConfigScreenToShow != GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC)
                {
                    if (LoadedScreens.ContainsKey(ConfigScreenToShow) == false)
                    {
                        return false;
                    }

                    hashCode = LoadedScreens[ConfigScreenToShow];
                }
                else
                {
                    // Dynamic screens are keyed by the current title, so
                    // _CurrentDynamicScreenTitle must be set before this call.
                    if (LoadedDynamicScreens.ContainsKey(_CurrentDynamicScreenTitle) == false)
                    {
                        return false;
                    }

                    hashCode = LoadedDynamicScreens[_CurrentDynamicScreenTitle];
                }

                foreach (UIElement o in gdParameterEditHolder.Children)
                {
                    // The registered hash identifies which child to show; every non-matching child
                    // is collapsed.
                    if (o.GetHashCode() == hashCode)
                    {
                        if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.BARCODES)
                        {
                            // On each return to barcodes, the symbology combos are rebuilt and the
                            // preferred-symbol marker is refreshed, since other screens may have
                            // changed both.
                            foreach (var combo in FindLogicalChildren<NGVisualComboBox>(o))
                            {
                                combo.RefreshSymbologyComboList();

                                if ((DOMScannerObj.MDFParameterCat != null) && DOMScannerObj.IsMDFSupported)
                                {
                                    combo.UpdateDefaultStatusForPreferredSymbol(DOMScannerObj.MDFParameterCat.IsPSSettingChanged(),
                                        !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                                }
                            }

                            // Each code-length box gets its selection rebuilt from the current
                            // values of its nested range boxes.
                            foreach (var codeLegnth in FindLogicalChildren<NGCodeLengthBox>(o))
                            {
                                var selectedItems = new List<string>();
                                foreach (var tree in FindLogicalChildren<NGRangeBox>(codeLegnth))
                                {
                                    selectedItems.Add(tree.CurrentObject.CurrentValue.Value);
                                }

                                codeLegnth.SetSelectionForVariants(selectedItems);
                            }

                            // With parsing standard index 5 and the Digital Link screen loaded,
                            // the three Digital Link controls on the barcodes screen are resynced
                            // from the UDI category.
                            if (DOMScannerObj.UdiParameterCat != null &&
                                DOMScannerObj.UdiParameterCat.SelectedParsingStandard.Index == 5
                                && IsGS1DigitalLinkScreenLoaded()
                               )
                            {
                                foreach (var tree in FindLogicalChildren<NGCheckBoxExtended>(o))
                                {
                                    if (tree.CurrentObject.ID == "2373")
                                    {
                                        bool IsDLRuleContainsParsingFields = DOMScannerObj.RawParameterDictionary["2373"].CurrentValue.Value == "1" ? true : false;
                                        // The checkbox shows "1" when the parsing standard is
                                        // enabled or parameter 2373 is "1", and "0" otherwise.
                                        tree.UpdateDisplayValue(DOMScannerObj.UdiParameterCat.SelectedParsingStandard.IsEnabled || IsDLRuleContainsParsingFields ? "1" : "0");
                                        break;
                                    }
                                }

                                foreach (var tree in FindLogicalChildren<NGComboBox>(o))
                                {
                                    if (tree.CurrentObject.ID == "2374")
                                    {
                                        // The combo's display value is the position of the stored
                                        // mode among ParaValues keys, or -1 if absent. E.g. keys
                                        // ["0","1","2"] with mode 1 give "1".
                                        int index = (tree.CurrentObject.ParaValues.Keys.ToList<string>()
                                            .IndexOf(DOMScannerObj.UdiParameterCat.SelectedDigitalLinkMode.ToString()));
                                        tree.UpdateDisplayValue(index.ToString());
                                        break;
                                    }
                                }
                                foreach (var tree in FindLogicalChildren<NGRangeBox>(o))
                                {
                                    if (tree.CurrentObject.ID == "2491")
                                    {
                                        var currRuleValue = DOMScannerObj.RawParameterDictionary["2491"].CurrentValue.Value;
                                        tree.UpdateDisplayValue(currRuleValue);
                                        break;
                                    }
                                }
                            }
                        }

                        o.Visibility = Visibility.Visible;

                        if (o is ConfigModifyDataCardContent)
                        {
                            // The popup's return value becomes the new flag, so it keeps showing
                            // only while the user leaves it on.
                            if (ShowAdfOverview)
                            {
                                ShowAdfOverview =
                                    (o as ConfigModifyDataCardContent).ucConfigModifyDataCardOrganiser
                                        .ShowAdfOverviewPopup(true);

                                // The host is told once, at the moment the flag turns false.
                                if (ShowAdfOverview == false)
                                {
                                    DoNotShowOverView?.Invoke(GlobalEnumerations.ModifyDataDoNotShowOverView.ADF);
                                }
                            }
                        }
                        else if (o is ConfigMDFContent)
                        {
                            if (this.ShowMdfHelpContent)
                            {
                                this.ShowMdfHelpContent =
                                    (o as ConfigMDFContent).ucMDFCardOrganizer
                                        .ShowMdfHelpPopup(true);

                                if (this.ShowMdfHelpContent == false)
                                {
                                    DoNotShowOverView?.Invoke(GlobalEnumerations.ModifyDataDoNotShowOverView.MDF);
                                }
                            }
                        }
                        else if (o is UDIConfigContent && ShowUdiHelpContent)
                        {
                            // The UDI help popup is skipped for parsing standard index 5; with the
                            // flag still true, nothing is raised.
                            if (DOMScannerObj != null && DOMScannerObj.UdiParameterCat.SelectedParsingStandardIndex != 5)
                            {
                                this.ShowUdiHelpContent =
                                    (o as UDIConfigContent).ucConfigRuleOrganizer.ShowUdiHelpPopup();
                            }
                            if (ShowUdiHelpContent == false)
                            {
                                DoNotShowOverView?.Invoke(GlobalEnumerations.ModifyDataDoNotShowOverView.UDI);
                            }
                        }
                    }
                    else
                    {
                        o.Visibility = Visibility.Collapsed;
                    }
                }

                // True means an existing screen was shown, so the caller skips building one.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        ///     Gets the logical children of a given dependency object.
        /// </summary>
        /// <typeparam name="T">The type of the child we are trying to fetch.</typeparam>
        /// <param name="depObj">The dependency object to get children from</param>
        /// <returns>List of children.</returns>
        public static IEnumerable<T> FindLogicalChildren<T>(DependencyObject depObj)
            where T : DependencyObject
        {
            // Depth-first, lazy walk of the logical tree. A null root yields nothing.
            if (depObj != null)
            {
                foreach (object rawChild in LogicalTreeHelper.GetChildren(depObj))
                {
                    // A match is yielded before its own children are searched, so matches nested
                    // inside matches are returned too.
                    if (rawChild != null && rawChild is T)
                    {
                        yield return (T)rawChild;
                    }

                    // Only DependencyObject children are searched further; plain content such as
                    // strings is skipped.
                    if (rawChild is DependencyObject)
                    {
                        foreach (T child in FindLogicalChildren<T>((DependencyObject)rawChild))
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        private void SetConfigurationSummaryMode()
        {
            // The summary's mode is true only for FULL.
            ucConfigSummary.SetMode(CurrentWizardMode == GlobalEnumerations.ConfigWizardMode.FULL ? true : false);
        }

        /// <summary>
        /// Same build pattern as the other Show* methods: new control, stretched to fill, NaN width
        /// and height for automatic sizing, a 15/5 margin, added to the grid, registered by hash
        /// code, then shown. Callers reach it only after ShuffleScreens found no entry, because Add
        /// rejects an existing key.
        /// </summary>
        private void ShowNameNoteSettings(string scannerFamily)
        {
            NameNotesContent = new ConfigNameNotesContent(scannerFamily);

            NameNotesContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            NameNotesContent.VerticalAlignment = VerticalAlignment.Stretch;

            NameNotesContent.Width = Double.NaN;
            NameNotesContent.Height = Double.NaN;

            NameNotesContent.Margin = new Thickness(15, 5, 0, 0);

            gdParameterEditHolder.Children.Add(NameNotesContent);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES,
                NameNotesContent.GetHashCode());

            ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES);
        }

        private void SetNameNotesValues()
        {
            if (NameNotesContent != null)
            {
                NameNotesContent.txtName.Text = DOMScannerObj.ConfigName;
                NameNotesContent.txtNotes.Text = DOMScannerObj.Notes;

                // The version box shows at most the first three characters, e.g. "1.25" shows as
                // "1.2".
                if (DOMScannerObj.ConfigFileVersion.Length > 3)
                {
                    NameNotesContent.txtVersion.Text = DOMScannerObj.ConfigFileVersion.Substring(0, 3);
                }
                else
                {
                    NameNotesContent.txtVersion.Text = DOMScannerObj.ConfigFileVersion;
                }

                NameNotesContent.ConfigurationName = DOMScannerObj.ConfigName;
            }
        }

        private void GetNameNotesValues()
        {
            if (NameNotesContent != null)
            {
                // A blank or whitespace-only name is not copied, so the scanner keeps its previous
                // name.
                if (NameNotesContent.txtName.Text.Trim().Length > 0)
                {
                    DOMScannerObj.ConfigName = NameNotesContent.txtName.Text;
                }

                // Notes are trimmed; the version text is copied as typed.
                DOMScannerObj.Notes = NameNotesContent.txtNotes.Text.Trim();
                DOMScannerObj.ConfigFileVersion = NameNotesContent.txtVersion.Text;
            }
        }

        public bool SendProhibitedNameError()
        {
            bool AbortSave = true;

            // A true result from ValidateConfigurationName is what opens the prohibited-name
            // dialog. Otherwise the method returns true at once and callers proceed.
            if (ApplicationManager.GetManager().ValidateConfigurationName(DOMScannerObj))
            {
                MessageDialog ConfigName = new MessageDialog();
                ConfigName.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProhibitedConfigName,
                    DOMScannerObj.ConfigName);
                ConfigName.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                ConfigName.ShowDialog();

                if (ConfigName.ActionType == GlobalEnumerations.MessageActionType.ActionType_Yes ||
                    ConfigName.ActionType == GlobalEnumerations.MessageActionType.ActionType_Blank)
                {
                    // On Yes or a blank result, the name is reset to the resource default, the box
                    // is updated and the host is told the data changed. The method then returns
                    // false, which callers read as "do not proceed". Any other dialog result
                    // returns true.
                    AbortSave = false;

                    DOMScannerObj.ConfigName = NGConfigTabContentRes.DefaultConfigName;
                    if (NameNotesContent != null)
                    {
                        NameNotesContent.txtName.Text = DOMScannerObj.ConfigName;
                    }
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DATA_CHANGED);
                }
            }

            // True means "go on"; false means the name was reset and the caller should stop.
            return AbortSave;
        }

        /// <summary>
        /// Builds the cable screen from the scanner's CABLE category. showScreenAfterLoad is false
        /// when SyncWithSearchBar needs the screen to exist without switching to it.
        /// </summary>
        private void ShowCableBasicSettings(bool showScreenAfterLoad)
        {
            CableBasicContent = new ConfigCableBasic();

            CableBasicContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            CableBasicContent.VerticalAlignment = VerticalAlignment.Stretch;

            CableBasicContent.Width = Double.NaN;
            CableBasicContent.Height = Double.NaN;

            CableBasicContent.Margin = new Thickness(15, 5, 0, 0);

            CableBasicContent.ucCableSelector.SetScanner(ref DOMScannerObj);
            // Closing a tab asks for confirmation first; see ucCableSelector_CloseCableTab.
            CableBasicContent.ucCableSelector.CloseCableTab += ucCableSelector_CloseCableTab;

            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                var temp = (DOMScannerObj.ScannerParameters[i].Item as ParameterGroup);
                // Only groups named CABLE with UIType CATEGORY (any case) are parsed into the
                // selector.
                if (temp != null && temp.Name.ToUpper() == "CABLE" && temp.UIType.ToUpper() == "CATEGORY")
                {
                    ConfigurationParser.DOMParser(temp.Items, ref CableBasicContent.ucCableSelector);

                    // For programmable cables, the selector's warning message is hidden.
                    if (DOMScannerObj.IsCableProgrammable)
                    {
                        CableBasicContent.ShowWarningMessage(false);
                    }
                }
            }

            // After - just to populate the UI with the previous Setting.
            CableBasicContent.ucCableSelector.LoadConfiguredCableSettings();

            // Added after LoadConfiguredCableSettings so the selector already shows the saved
            // cables.
            gdParameterEditHolder.Children.Add(CableBasicContent);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC,
                CableBasicContent.GetHashCode());

            // When false, the control is added without ShuffleScreens, so the caller must
            // reshuffle to keep its own screen in front.
            if (showScreenAfterLoad)
            {
                ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC);
            }
        }

        private void ucCableSelector_CloseCableTab(int index, string tag)
        {
            MessageDialog RemoveCableConfirmation = new MessageDialog();
            RemoveCableConfirmation.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RemoveCableConfig, null);
            RemoveCableConfirmation.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            RemoveCableConfirmation.ShowDialog();
            // Only an explicit Yes removes the tab.
            if (RemoveCableConfirmation.ActionType == GlobalEnumerations.MessageActionType.ActionType_Yes)
            {
                if (CableBasicContent != null)
                {
                    CableBasicContent.ucCableSelector.RemoveCableTab(index, tag);
                }
            }
        }

        private void BackCableSettings()
        {
            // The snapshot object is reused, and cleared on each entry.
            if (_ConfiguredCablesBackup == null)
            {
                _ConfiguredCablesBackup = new SortedDictionary<int, string>();
            }

            _ConfiguredCablesBackup.Clear();
            // Copies slots 0-3 only when at least four cables exist; otherwise the snapshot stays
            // empty.
            for (var x = 0; x < MAX_CABLE_CONFIG_COUNT && DOMScannerObj.ConfiguredCables.Count >= MAX_CABLE_CONFIG_COUNT; x++)
            {
                _ConfiguredCablesBackup.Add(x, DOMScannerObj.ConfiguredCables[x]);
            }
        }

        private void ShowBarCodes()
        {
            BarCodeContent = new ConfigBarCodesContent();

            BarCodeContent.Name = "BARCODES";

            BarCodeContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            BarCodeContent.VerticalAlignment = VerticalAlignment.Stretch;

            BarCodeContent.Width = Double.NaN;
            BarCodeContent.Height = Double.NaN;

            BarCodeContent.Margin = new Thickness(15, 5, 0, 0);

            // Decides from the scanner whether the programmable label part of this screen is
            // shown.
            BarCodeContent.SetProgrammableLabelVisibility(ref DOMScannerObj);

            // Every SYMBOLOGIES category group is parsed into the visual combo box.
            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                var temp = (DOMScannerObj.ScannerParameters[i].Item as ParameterGroup);
                if (temp != null && temp.Name.ToUpper() == "SYMBOLOGIES" && temp.UIType.ToUpper() == "CATEGORY")
                {
                    ConfigurationParser.DOMParser(temp.Items, ref BarCodeContent.ucNGVisualComboBox);
                }
            }

            gdParameterEditHolder.Children.Add(BarCodeContent);

            // Registers the hash only if no BARCODES entry exists.
            if (LoadedScreens.ContainsKey(GlobalEnumerations.ConfigurationGenericActions.BARCODES) == false)
            {
                LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.BARCODES,
                    BarCodeContent.GetHashCode());
            }

            ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.BARCODES);
        }

        private void ShowLabelIdentifiers()
        {
            ProgrammableLabel = new ProgrammableLabelContent();

            ProgrammableLabel.HorizontalAlignment = HorizontalAlignment.Stretch;
            ProgrammableLabel.VerticalAlignment = VerticalAlignment.Stretch;

            ProgrammableLabel.Width = Double.NaN;
            ProgrammableLabel.Height = Double.NaN;

            ProgrammableLabel.Margin = new Thickness(15, 5, 0, 0);

            ProgrammableLabel.Name = "PROGRAMMABLELABEL";

            // The label screen reads and writes the shared scanner object directly.
            ProgrammableLabel.SetGlobalScanner(ref DOMScannerObj);

            gdParameterEditHolder.Children.Add(ProgrammableLabel);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.LABEL,
                ProgrammableLabel.GetHashCode());

            ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.LABEL);
        }

        /// <summary>
        /// Builds a category screen for a title. Imaging and Bluetooth are matched through
        /// localized resource titles. Any other CATEGORY group matches when its Title contains the
        /// requested title, and the key then becomes the group's full Title. The first match wins.
        /// With no match, an empty screen is registered under the title already set.
        /// </summary>
        private void ShowDynamicScreen(string title)
        {
            DynamicContent = new ConfigDynamicContent();

            DynamicContent.Name = "DYNAMIC";

            DynamicContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            DynamicContent.VerticalAlignment = VerticalAlignment.Stretch;

            DynamicContent.Width = Double.NaN;
            DynamicContent.Height = Double.NaN;

            DynamicContent.Margin = new Thickness(15, 5, 0, 0);

            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                var temp = (DOMScannerObj.ScannerParameters[i].Item as ParameterGroup);

                if (temp != null)
                {
                    // The check is on the requested title containing the localized Imaging text,
                    // together with the group's name and type.
                    if (title.Contains(NGConfigTabContentRes.Imaging) &&
                        temp.Name.ToUpper() == "IMAGING" && temp.UIType.ToUpper() == "CATEGORY")
                    {
                        DynamicContent.tbkDynamicTitle.Text = NGConfigTabContentRes.ChangeImageSettings;
                        DynamicContent.tbkDynamicDescription.Text = NGConfigTabContentRes.TheParametersBelowPe_Message + "\n" +
                                                                    NGConfigTabContentRes.ClickOnBlueLinksBelo_Message;
                        _CurrentDynamicScreenTitle = title;
                        ConfigurationParser.DOMParser(temp.Items, ref DynamicContent.ucNGMasterDetail);

                        break;
                    }
                    else if (title.Contains(NGConfigTabContentRes.WirelessBluetooth) &&
                             temp.Name.ToUpper() == "BLUETOOTH" && temp.UIType.ToUpper() == "CATEGORY")
                    {
                        DynamicContent.tbkDynamicTitle.Text = NGConfigTabContentRes.Wireless;
                        DynamicContent.tbkDynamicDescription.Text = NGConfigTabContentRes.TheParametersBelowAr_Message1 + "\n" +
                                                                    NGConfigTabContentRes.ClickOnBlueLinksBelo_Message;
                        _CurrentDynamicScreenTitle = title;
                        ConfigurationParser.DOMParser(temp.Items, ref DynamicContent.ucNGMasterDetail);
                        break;
                    }
                    else if (temp.UIType.ToUpper() == "CATEGORY" && temp.Title.Contains(title))
                    {
                        DynamicContent.tbkDynamicTitle.Text = title;
                        DynamicContent.tbkDynamicDescription.Text = temp.Description;
                        // The stored key is the group's full Title, which may be longer than the
                        // requested one.
                        _CurrentDynamicScreenTitle = temp.Title;
                        ConfigurationParser.DOMParser(temp.Items, ref DynamicContent.ucNGMasterDetail);
                        break;
                    }
                }
            }

            gdParameterEditHolder.Children.Add(DynamicContent);

            // Registered by title, so ShuffleScreens can find it through
            // _CurrentDynamicScreenTitle.
            LoadedDynamicScreens.Add(_CurrentDynamicScreenTitle, DynamicContent.GetHashCode());

            ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.NORMALDYNAMIC);
        }

        private void SetModifyDataMode()
        {
            if (DOMScannerObj.ADFParameterCat != null)
            {
                // Maps ADFSetting to a screen: RULESET_SINGLE to the rule-set screen,
                // PREFIX_SUFFIX_ADF to prefix/suffix, every other value to the basic screen.
                // Nothing happens without an ADF category.
                switch (DOMScannerObj.ADFParameterCat.ADFSetting)
                {
                    case GlobalEnumerations.DataFormattingSettings.STANDARD_DATA:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                    case GlobalEnumerations.DataFormattingSettings.B2C_MODE:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                    case GlobalEnumerations.DataFormattingSettings.EMPTY:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                    case GlobalEnumerations.DataFormattingSettings.RULESET_SINGLE:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET) ==
                            false)
                        {
                            ShowADFRule();
                        }
                        break;
                    case GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX_ADF:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX) ==
                            false)
                        {
                            ShowADFPrefixSuffix();
                        }
                        break;
                    // UPC/EAN and both MDF settings also use the basic screen.
                    case GlobalEnumerations.DataFormattingSettings.UPCEAN_ADF:
                    case GlobalEnumerations.DataFormattingSettings.MDFPARSING:
                    case GlobalEnumerations.DataFormattingSettings.MDFTRANSMISSION:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                    default:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Unregisters one screen key and nulls its field so the next visit builds a fresh control.
        /// The old control stays in the grid and is collapsed by the next shuffle. A key that is
        /// not registered leaves the field untouched.
        /// </summary>
        private void ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions ConfigScreenToShow)
        {
            if (LoadedScreens.ContainsKey(ConfigScreenToShow))
            {
                LoadedScreens.Remove(ConfigScreenToShow);

                // Set up the null's.
                if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA)
                {
                    ModifyDataScreen = null;
                }

                if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET)
                {
                    ADFRuleScreen = null;
                }

                if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX)
                {
                    ADFPrefixSuffix = null;
                }

                if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.MDF)
                {
                    MDFRuleScreen = null;
                }

                // All four UDI parsing keys share the single UDIScreen field.
                if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.UDIPARSING ||
                    ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH ||
                    ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV ||
                    ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK)
                {
                    UDIScreen = null;
                }

                if (ConfigScreenToShow == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING)
                {
                    DLContent = null;
                }
            }
        }

        /// <summary>
        ///     This resets the choice on the landing page for Modify Data, don't need to reset DL/MDF
        /// </summary>
        private void UpdateLandingPageStates()
        {
            // Does nothing until the basic modify-data screen has been built.
            if (ModifyDataScreen != null)
            {
                ModifyDataScreen.UpdateComplexFormattingStates();
            }
        }

        private void ShowADFBasic()
        {
            // The rule-set and prefix/suffix screens are unregistered first, so going back to them
            // later builds new controls.
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET);
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX);

            // A missing scanner object throws here, before any control is built.
            if (DOMScannerObj == null)
            {
                throw new ApplicationException("Scanner object DOM error");
            }

            ModifyDataScreen = new ConfigModifyDataContent();

            ModifyDataScreen.Name = "BASICADF";

            ModifyDataScreen.HorizontalAlignment = HorizontalAlignment.Stretch;
            ModifyDataScreen.VerticalAlignment = VerticalAlignment.Stretch;

            ModifyDataScreen.Width = Double.NaN;
            ModifyDataScreen.Height = Double.NaN;

            ModifyDataScreen.Margin = new Thickness(15, 5, 0, 0);

            // The basic screen is the only one whose SetGlobalScanner call gets a second argument,
            // true.
            ModifyDataScreen.SetGlobalScanner(ref DOMScannerObj, true);

            gdParameterEditHolder.Children.Add(ModifyDataScreen);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA,
                ModifyDataScreen.GetHashCode());

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA);
        }

        private void ShowADFPrefixSuffix()
        {
            // Prefix/suffix unregisters the rule-set, MDF and Digital Link screens before
            // building.
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET);
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MDF);
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING);

            if (DOMScannerObj == null)
            {
                throw new ApplicationException("Scanner object DOM error");
            }
            ADFPrefixSuffix = new ConfigModifyDataPrefixSuffixContent();

            ADFPrefixSuffix.Name = "ADFPREFIXSUFFIX";

            ADFPrefixSuffix.HorizontalAlignment = HorizontalAlignment.Stretch;
            ADFPrefixSuffix.VerticalAlignment = VerticalAlignment.Stretch;

            ADFPrefixSuffix.Width = Double.NaN;
            ADFPrefixSuffix.Height = Double.NaN;

            ADFPrefixSuffix.Margin = new Thickness(15, 5, 0, 0);

            ADFPrefixSuffix.SetGlobalScanner(ref DOMScannerObj);

            gdParameterEditHolder.Children.Add(ADFPrefixSuffix);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX,
                ADFPrefixSuffix.GetHashCode());

            ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX);
        }

        private void ShowADFRule()
        {
            // Unregisters prefix/suffix so that it is rebuilt if chosen again.
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX);

            if (DOMScannerObj == null)
            {
                throw new ApplicationException("Scanner object DOM error");
            }

            ADFRuleScreen = new ConfigModifyDataCardContent();

            ADFRuleScreen.Name = "ADFRULES";

            ADFRuleScreen.HorizontalAlignment = HorizontalAlignment.Stretch;
            ADFRuleScreen.VerticalAlignment = VerticalAlignment.Stretch;

            ADFRuleScreen.Width = Double.NaN;
            ADFRuleScreen.Height = Double.NaN;

            ADFRuleScreen.Margin = new Thickness(15, 5, 0, 0);

            ADFRuleScreen.SetGlobalScanner(ref DOMScannerObj);

            // Starts on rule set 0.
            ADFRuleScreen.SetDefaultRuleSet(0);

            gdParameterEditHolder.Children.Add(ADFRuleScreen);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET,
                ADFRuleScreen.GetHashCode());

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET);
        }

        private void SetModifyDataMDFMode()
        {
            if (DOMScannerObj.MDFParameterCat != null)
            {
                // MDFPARSING_RULESET goes to the MDF rule screen; STANDARD_DATA and
                // MDFTRANSMISSION go to the basic screen; any other value does nothing.
                switch (DOMScannerObj.MDFParameterCat.MDFSetting)
                {
                    case GlobalEnumerations.DataFormattingSettings.STANDARD_DATA:
                        if (this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            this.ShowADFBasic();
                        }

                        break;
                    case GlobalEnumerations.DataFormattingSettings.MDFPARSING_RULESET:
                        if (this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MDF) == false)
                        {
                            this.ShowMDFRule();
                        }

                        break;
                    case GlobalEnumerations.DataFormattingSettings.MDFTRANSMISSION:
                        if (this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            this.ShowADFBasic();
                        }

                        break;
                }
            }
        }

        private void ShowMDFRule()
        {
            // Prefix/suffix is unregistered before the MDF rule screen is built.
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX);

            if (DOMScannerObj == null)
            {
                throw new ApplicationException("Scanner object DOM error");
            }

            MDFRuleScreen = new ConfigMDFContent();

            MDFRuleScreen.Name = "MDFFRULES";

            MDFRuleScreen.HorizontalAlignment = HorizontalAlignment.Stretch;
            MDFRuleScreen.VerticalAlignment = VerticalAlignment.Stretch;

            MDFRuleScreen.Width = double.NaN;
            MDFRuleScreen.Height = Double.NaN;

            MDFRuleScreen.Margin = new Thickness(15, 5, 0, 0);

            MDFRuleScreen.SetGlobalScanner(ref DOMScannerObj);

            // Starts on rule set 0.
            MDFRuleScreen.SetDefaultRuleSet(0);

            gdParameterEditHolder.Children.Add(MDFRuleScreen);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.MDF,
                MDFRuleScreen.GetHashCode());

            // Clear 4. UDI Parse.
            if (UDIScreen != null)
            {
                // Building the MDF screen unregisters all four UDI parsing keys; SwitchUDIScreen
                // does the reverse for MDF.
                LoadedScreens.Remove(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING);
                LoadedScreens.Remove(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH);
                LoadedScreens.Remove(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK);
                LoadedScreens.Remove(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV);
                UDIScreen = null;
            }

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MDF);
        }

        public void UpdateRuleView()
        {
            // Lets the host redraw the MDF rules when that screen exists.
            if (MDFRuleScreen != null)
            {
                MDFRuleScreen.UpdateMDFRuleView();
            }
        }

        private void ClearPreferredSymbolSettings()
        {
            try
            {
                // Acts only when an MDF category exists and its preferred symbol is not at
                // default: revert, refresh the controls, request revalidation. Exceptions are
                // swallowed.
                if ((DOMScannerObj.MDFParameterCat != null) && (!DOMScannerObj.MDFParameterCat.IsPSDefault()))
                {
                    if (DOMScannerObj != null)
                    {
                        DOMScannerObj.MDFParameterCat.RevertPreferredSymbolSettingsToDefault();
                    }

                    ConfigurationParser.UpdatePreferredSymbolToDefault();
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);
                }
            }
            catch (Exception ex)
            {
                ;
            }
        }

        #region  UDI 

        private void SetUDIParsingMode()
        {
            if ((DOMScannerObj.UdiParameterCat != null) && DOMScannerObj.UdiParameterCat.IsSupported)
            {
                // Maps UDISetting to a screen: STANDARD_DATA and UDI_DEFAULT go to the basic
                // screen; each parsing setting goes to its own UDI key.
                switch (DOMScannerObj.UdiParameterCat.UDISetting)
                {
                    case GlobalEnumerations.DataFormattingSettings.STANDARD_DATA:
                    case GlobalEnumerations.DataFormattingSettings.UDI_DEFAULT:
                        // We don't need to do anything if it's 4 transmission (UDI Transmission)
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;

                    case GlobalEnumerations.DataFormattingSettings.UDIPARSING_AIMFIXED:
                        // After a switch between UDI rules, the key is unregistered and the screen
                        // rebuilt, instead of reusing the one registered under that key.
                        if (DOMScannerObj.UdiParameterCat.IsSwitchedBetweenUDIRules)
                        {
                            ShowUDIScreenInternalSwitching(GlobalEnumerations.ConfigurationGenericActions
                                .UDIPARSING);
                        }
                        else
                        {
                            if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING) ==
                                false)
                            {
                                ShowUDIScreen(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING);
                            }
                        }
                        break;

                    case GlobalEnumerations.DataFormattingSettings.UDIPARSING_AIMFIXEDLENGTH:
                        if (DOMScannerObj.UdiParameterCat.IsSwitchedBetweenUDIRules)
                        {
                            ShowUDIScreenInternalSwitching(GlobalEnumerations.ConfigurationGenericActions
                                .UDIPARSING_FIXEDLENGTH);
                        }
                        else
                        {
                            if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH) ==
                                false)
                            {
                                ShowUDIScreen(GlobalEnumerations.ConfigurationGenericActions
                                    .UDIPARSING_FIXEDLENGTH);
                            }
                        }
                        break;

                    case GlobalEnumerations.DataFormattingSettings.UDIPARSING_AIMTLV:
                        if (DOMScannerObj.UdiParameterCat.IsSwitchedBetweenUDIRules)
                        {
                            ShowUDIScreenInternalSwitching(GlobalEnumerations.ConfigurationGenericActions
                                .UDIPARSING_TLV);
                        }
                        else
                        {
                            if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV) == false)
                            {
                                ShowUDIScreen(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV);
                            }
                        }
                        break;

                    case GlobalEnumerations.DataFormattingSettings.UDIPARSING_DIGITALLINK:
                        if (DOMScannerObj.UdiParameterCat.IsSwitchedBetweenUDIRules)
                        {
                            ShowUDIScreenInternalSwitching(GlobalEnumerations.ConfigurationGenericActions
                                .UDIPARSING_DIGITALLINK);
                        }
                        else
                        {
                            if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK) ==
                                false)
                            {
                                ShowUDIScreen(GlobalEnumerations.ConfigurationGenericActions
                                    .UDIPARSING_DIGITALLINK);
                            }
                        }
                        break;
                }
            }
        }

        private void ShowUDIScreen(GlobalEnumerations.ConfigurationGenericActions uiScreen)
        {
            // A first UDI screen also unregisters prefix/suffix.
            ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX);
            SwitchUDIScreen(uiScreen);
        }

        private void ShowUDIScreenInternalSwitching(GlobalEnumerations.ConfigurationGenericActions uiScreen)
        {
            // Forces a rebuild for this key even though it was registered.
            if (LoadedScreens.ContainsKey(uiScreen))
            {
                LoadedScreens.Remove(uiScreen);
            }
            SwitchUDIScreen(uiScreen);
        }

        /// <summary>
        /// Unregisters the MDF screen, builds a new UDI screen, registers it under the requested
        /// key and shows it. Only the latest UDI control is kept in UDIScreen.
        /// </summary>
        private void SwitchUDIScreen(GlobalEnumerations.ConfigurationGenericActions uiScreen)
        {
            // Clear 5. MDF Parse.
            if ((MDFRuleScreen != null) && LoadedScreens.ContainsKey(GlobalEnumerations
                    .ConfigurationGenericActions.MDF))
            {
                LoadedScreens.Remove(GlobalEnumerations.ConfigurationGenericActions.MDF);
                MDFRuleScreen = null;
            }

            UDIScreen = new UDIConfigContent();

            UDIScreen.HorizontalAlignment = HorizontalAlignment.Stretch;
            UDIScreen.VerticalAlignment = VerticalAlignment.Stretch;

            UDIScreen.Width = Double.NaN;
            UDIScreen.Height = Double.NaN;

            UDIScreen.Margin = new Thickness(15, 5, 0, 0);

            UDIScreen.Name = "UDI";

            UDIScreen.SetGlobalScanner(ref DOMScannerObj);

            gdParameterEditHolder.Children.Add(UDIScreen);

            // Callers reach here with the key removed or never added, as Add requires.
            LoadedScreens.Add(uiScreen,
                UDIScreen.GetHashCode());

            ShuffleScreens(uiScreen);
        }

        #endregion


        public void RemoveComplexScreens()
        {
            // Digital Link is unregistered and its category reset to defaults through the
            // application manager.
            if (this.DOMScannerObj.IsDLSupported)
            {
                this.ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING);

                ApplicationManager.GetManager().ResetToDefaults(DOMScannerObj.DLParsingParameterCat);
            }

            if (DOMScannerObj.IsADFSupported)
            {
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET);
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX);
            }

            if (DOMScannerObj.IsMDFSupported)
            {
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.MDF);
            }

            // Each supported feature has its keys unregistered; unsupported features are left
            // alone.
            if (DOMScannerObj.IsUDISupported)
            {
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING);
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_DIGITALLINK);
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_FIXEDLENGTH);
                ClearAdvancedSettings(GlobalEnumerations.ConfigurationGenericActions.UDIPARSING_TLV);
            }
        }

        private void SetDLDataMode()
        {
            if ((DOMScannerObj.DLParsingParameterCat != null) && DOMScannerObj.DLParsingParameterCat.IsSupported)
            {
                // DLPARSING shows the Digital Link rule screen; STANDARD_DATA and DLTRANSMISSION
                // show the basic screen.
                switch (DOMScannerObj.DLParsingParameterCat.DLSetting)
                {
                    case GlobalEnumerations.DataFormattingSettings.STANDARD_DATA:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                    case GlobalEnumerations.DataFormattingSettings.DLPARSING:
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING) ==
                            false)
                        {
                            ShowDLRule();
                        }
                        break;
                    case GlobalEnumerations.DataFormattingSettings.DLTRANSMISSION:
                        // We don't really need to do anything in this instance since its just change of settings
                        if (ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA) == false)
                        {
                            ShowADFBasic();
                        }
                        break;
                }
            }
        }

        private void ShowDLRule()
        {
            DLContent = new ConfigDLContent();

            DLContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            DLContent.VerticalAlignment = VerticalAlignment.Stretch;

            DLContent.Width = Double.NaN;
            DLContent.Height = Double.NaN;

            DLContent.Margin = new Thickness(15, 5, 0, 0);

            DLContent.Name = "DL";

            // The DL parsing control receives the scanner by ref. Its events are unregistered by
            // the bottom buttons and CheckDLParsingDefaults before the reference is dropped.
            DLContent.ucDLParsing.SetScanner(ref DOMScannerObj);

            gdParameterEditHolder.Children.Add(DLContent);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING,
                DLContent.GetHashCode());

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING);
        }

        private void ShowGeneralSettings()
        {
            GeneralContent = new ConfigGeneralContent();

            GeneralContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            GeneralContent.VerticalAlignment = VerticalAlignment.Stretch;

            GeneralContent.Width = Double.NaN;
            GeneralContent.Height = Double.NaN;

            GeneralContent.Margin = new Thickness(15, 5, 0, 0);

            GeneralContent.Name = "GENERAL";

            // Only the first GENERAL category group is parsed.
            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                var temp = (DOMScannerObj.ScannerParameters[i].Item as ParameterGroup);

                if (temp != null && temp.Name.ToUpper() == "GENERAL" && temp.UIType.ToUpper() == "CATEGORY")
                {
                    ConfigurationParser.DOMParser(temp.Items, ref GeneralContent.ucNGMasterDetail);

                    break;
                }
            }

            gdParameterEditHolder.Children.Add(GeneralContent);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.GENERAL,
                GeneralContent.GetHashCode());

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.GENERAL);
        }

        private void ShowPrintOptionsSettings()
        {
            PrintOptionsContent = new ConfigPrintOptionsContent();

            PrintOptionsContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            PrintOptionsContent.VerticalAlignment = VerticalAlignment.Stretch;

            PrintOptionsContent.Width = Double.NaN;
            PrintOptionsContent.Height = Double.NaN;

            PrintOptionsContent.Margin = new Thickness(15, 5, 0, 0);

            PrintOptionsContent.Name = "PRINTOPTIONS";

            // Every config-option group is parsed into the same master-detail control.
            for (int i = 0; i < DOMScannerObj.ConfigOptions.Count; i++)
            {
                var temp = (DOMScannerObj.ConfigOptions[i].Item as ParameterGroup);

                if (temp != null)
                {
                    ConfigurationParser.DOMParser(temp.Items, ref PrintOptionsContent.ucNGMasterDetail);
                }
            }

            gdParameterEditHolder.Children.Add(PrintOptionsContent);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS,
                PrintOptionsContent.GetHashCode());

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS);
        }

        private void ShowLoadPrintSettings()
        {
            // SetButtonAccess decides which load/print buttons the screen removes.
            LoadAndPrint = new ConfigLoadAndPrint(SetButtonAccess());

            LoadAndPrint.HorizontalAlignment = HorizontalAlignment.Stretch;
            LoadAndPrint.VerticalAlignment = VerticalAlignment.Stretch;

            LoadAndPrint.Width = Double.NaN;
            LoadAndPrint.Height = Double.NaN;

            LoadAndPrint.Margin = new Thickness(15, 5, 0, 0);

            //Check if Load and print supports to program protocol, if not hide Load button.
            if (!DOMScannerObj.SupportedEProgrammingProtocols.Contains(GlobalEnumerations.EConfigurationProtocols.EIA232))
            {
                // The load button is hidden unless the scanner supports the EIA232 programming
                // protocol.
                LoadAndPrint.btnLoadConfiguration.Visibility = Visibility.Hidden;
            }

            gdParameterEditHolder.Children.Add(LoadAndPrint);

            LoadedScreens.Add(GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT,
                LoadAndPrint.GetHashCode());

            this.ShuffleScreens(GlobalEnumerations.ConfigurationGenericActions.LOAD_PRINT);
        }

        /// <summary>
        /// No scanner gives NONE. No programming barcode types gives REMOVE_ALL. Types plus 2D
        /// support gives NONE. Types without 2D support gives REMOVE_SET.
        /// </summary>
        private GlobalEnumerations.SetLoadAndPrintAccess SetButtonAccess()
        {
            if (DOMScannerObj != null)
            {
                if (DOMScannerObj.SupportedProgrammingBarcodeTypes.Count > 0)
                {
                    if (ApplicationManager.GetManager().Is2DBarcodeTypeSupported(DOMScannerObj))
                    {
                        return GlobalEnumerations.SetLoadAndPrintAccess.NONE;
                    }
                    else
                    {
                        return GlobalEnumerations.SetLoadAndPrintAccess.REMOVE_SET;
                    }
                }
                else
                {
                    return GlobalEnumerations.SetLoadAndPrintAccess.REMOVE_ALL;
                }
            }
            else
            {
                return GlobalEnumerations.SetLoadAndPrintAccess.NONE;
            }
        }

        public void ScrollItemToView()
        {
            // Scrolls to ViewportHeight - VerticalOffset; skipped if the summary has no
            // ScrollViewer.
            sc = Utilities.FindChild<ScrollViewer>(ucConfigSummary);
            if (sc != null)
                sc.ScrollToVerticalOffset(sc.ViewportHeight - sc.VerticalOffset);
        }

        private void ucConfiguration_Loaded(object sender, RoutedEventArgs e)
        {
            // On load, the summary is scrolled unless the first screen is one of the early steps
            // listed here.
            if (CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.NAME_AND_NOTES &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.CABLE_BASIC &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.BARCODES &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_PREFIX_SUFFIX &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_RULESET &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DL_PARSING &&
                CurrentScreen != GlobalEnumerations.ConfigurationGenericActions.PRINT_OPTIONS)
            {
                // Scroll the length of the screen.. because we load from the end and then slide back up
                ScrollItemToView();
            }
        }

        #endregion

        #endregion

        public void CheckDLParsingDefaults()
        {
            if (DLContent != null)
            {
                // Unregisters the DL parsing events but keeps DLContent; revalidation is requested
                // when the DL category is not at defaults.
                DLContent.ucDLParsing.UnregisterEvents();

                if (DLContent.ucDLParsing.DOMScannerObj.DLParsingParameterCat.IsDefault == false)
                {
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.REVALIDATE_DEVICE);
                }
            }
        }

        /// <summary>
        /// Opens the MDF information dialog.
        /// </summary>
        private void MDFInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageDialog helpWindow = new MessageDialog();
            helpWindow.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFInfoWindow, null);
            helpWindow.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            helpWindow.ShowDialog();
        }

        #region Collapse Search

        public void CollapseSearch(System.Windows.Media.Visual vis)
        {
            // A null visual always collapses; a visual inside the search control leaves the
            // expander as it is.
            if (vis!=null)
            {
                // It is the search control clicked, don't do anything or the expander wont work for teh next click
                if (!vis.IsDescendantOf(ucConfigSearch))
                {
                    ucConfigSearch.SetExpander(false);
                }
            }
            else
            {
                ucConfigSearch.SetExpander(false);
            }

        }          

        /// <summary>
        /// Summary and button clicks use the same collapse rule.
        /// </summary>
        private void SubControls_ControlMouseDown(System.Windows.Media.Visual vis)
        {
            CollapseSearch(vis);
        }

        /// <summary>
        /// Preview events reach this handler before the clicked child handles the click.
        /// </summary>
        private void ucConfiguration_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Media.Visual vis = e.OriginalSource as System.Windows.Media.Visual;
            CollapseSearch(vis);
        }

        /// <summary>
        /// Same collapse rule for clicks in the right-hand frame.
        /// </summary>
        private void gdRightFrame_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Media.Visual vis = e.OriginalSource as System.Windows.Media.Visual;
            CollapseSearch(vis);
        }

        #endregion
    }
}
