/*
 * Builds a vertical menu of category panels inside spList from a Scanner model and keeps each
 * panel's status text, factory-default indicator, enabled state, selection arrow and wizard number
 * in step with that model. SetScanner has to run first: it stores the scanner, creates and inserts
 * the panels (CreateLeftButtonIndex, which calls InitParamMembers), fills the cable title cache
 * and then calls UpdateConfigurationSummary. Most other methods dereference DOMScannerObj,
 * DynamicContent and the fixed panels it creates. Fixed categories are held in fields and indexed
 * in FullContent. Every other parameter group gets a panel whose spList index and hash code are
 * stored in DynamicContent, and later loops find those panels through that map. SetCurrentMenu
 * resets every panel, marks the one for the shown screen and refreshes the summary. Requests leave
 * the control as the bubbling ChangeItemSelected event or as a global action routed event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using NGHelp;
using MeltaLor;
using ZalvoFen;
using DorriLia;
using NGConfigTabContent.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigSummary.xaml
    /// </summary>
    public partial class ConfigSummary : UserControl
    {
        /// <summary>
        /// Bubbling routed event raised by RaiseChangeItemEvent with
        /// NGConfigChangeItemRoutedEventArgs carrying the requested category, so any ancestor that
        /// subscribed can switch the content shown for that category.
        /// </summary>
        public static readonly RoutedEvent ChangeItemSelectedEvent = EventManager.RegisterRoutedEvent("ChangeItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigSummary));
        /// <summary>
        /// Signature for ControlMouseDown; the preview mouse-down handler passes it the element
        /// that received the press, or null when that element is not a Visual.
        /// </summary>
        public delegate void ControlMouseDownDelegate(Visual vis);
        /// <summary>
        /// Scanner model assigned by SetScanner; the summary, cable, notes and modify-data methods
        /// read it without null checks, so none of them may run before SetScanner.
        /// </summary>
        private Scanner DOMScannerObj;
        private Boolean _IsWazardMode = false;
        private String _SelectedItemTitle = "";
        /// <summary>
        /// Maps a cable group Name to its display Title; CasheCableSettings fills it and
        /// ShowCablesNameText resolves slot names through it, throwing when the first slot's name
        /// is missing.
        /// </summary>
        private SortedDictionary<String, String> _ConfiguredCablesCashe;

        /// <summary>
        /// Fixed-category panels. CreateLeftButtonIndex creates the name-and-notes, print-options
        /// and load-and-print panels unconditionally, so code uses them without null checks; cable,
        /// symbologies and general exist only when the scanner has those groups, and modify data
        /// only when a formatting feature is supported.
        /// </summary>
        private NGNameAndNotesPanel _NameAndNotes;
        private NGCableConnectionPanel _CableConn;
        private NGScannerParameterPanel _ScannerParamSymbologies;
        private NGScannerParameterPanel _ScannerParamModifyData;
        private NGScannerParameterPanel _ScannerParamGeneral;
        private NGScannerParameterPanel _ScannerParamPrintOptions;
        private NGScannerParameterPanel _ScannerParamLoadAndPrint;
        /// <summary>
        /// Key is the panel's index in spList.Children, value is that panel's hash code, which
        /// serves as the menu identifier matched by SetCurrentMenu and GetItemTitle.
        /// </summary>
        private Dictionary<Int32, Int32> _DynamicContent;
        /// <summary>
        /// Key is a fixed category, value is the index of its panel in spList.Children, recorded
        /// right after each panel is added.
        /// </summary>
        private Dictionary<GlobalEnumerations.ConfigurationGenericActions, Int32> _FullContent;

        /// <summary>
        /// Raised for every mouse press inside the control from the tunnelling preview handler,
        /// before child controls handle the press.
        /// </summary>
        public event ControlMouseDownDelegate ControlMouseDown;

        ScrollViewer sc = new ScrollViewer();
        private Boolean _DLSetting = false;
        private String ModifyDataLabel = String.Empty;
        /// <summary>
        /// CreateLeftButtonIndex replaces this map on each call; every key must index an
        /// NGScannerParameterPanel in spList, because each loop over it casts spList.Children[key]
        /// to that type.
        /// </summary>
        public Dictionary<Int32, Int32> DynamicContent
        {
            get { return _DynamicContent; }
            set { _DynamicContent = value; }
        }
        public Dictionary<GlobalEnumerations.ConfigurationGenericActions, Int32> FullContent
        {
            get { return _FullContent; }
            set { _FullContent = value; }
        }
        public Boolean DLSetting
        {
            get { return _DLSetting; }
            set { _DLSetting = value; }
        }
        /// <summary>
        /// Compared with each dynamic panel's GetItemName when SetCurrentMenu is called with a
        /// MenuHash of zero or less.
        /// </summary>
        public String SelectedItemTitle
        {
            get { return _SelectedItemTitle; }
            set { _SelectedItemTitle = value; }
        }

        public ConfigSummary()
        {
            this.InitializeComponent();

            // Child parameter panels raise ChangeItemSelectedEventMD and it bubbles up to here;
            // the handler reads DOMScannerObj, so a child raising it before SetScanner would fail.
            this.AddHandler(NGScannerParameterPanel.ChangeItemSelectedEventMD, new RoutedEventHandler(OnSummaryMenuLeftChangeItemRequest));
        }
        // Provide CLR accessors for the event 
        public event RoutedEventHandler ChangeItemSelected
        {
            // Wrapping AddHandler/RemoveHandler lets subscribers use += and -= on the routed event
            // while WPF still routes it by bubbling.
            add { this.AddHandler(ConfigSummary.ChangeItemSelectedEvent, value); }
            remove { this.RemoveHandler(ConfigSummary.ChangeItemSelectedEvent, value); }
        }

        private void OnSummaryMenuLeftChangeItemRequest(object sender, RoutedEventArgs e)
        {
            // The request is forwarded as a ModifyData change only when at least one
            // data-modification category exists: ADF, DL parsing that reports itself supported,
            // MDF or UDI. Otherwise it is dropped without any effect.
            if (DOMScannerObj.ADFParameterCat != null
                || (DOMScannerObj.DLParsingParameterCat != null && DOMScannerObj.DLParsingParameterCat.IsSupported)
                || DOMScannerObj.MDFParameterCat != null
                || DOMScannerObj.UdiParameterCat != null)
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ModifyData);
        }
        /// <summary>
        /// Simulates a click on a category panel. It scans spList in order for a panel of the right
        /// type whose Tag equals MainCatName ignoring case, asks that panel to raise its own event
        /// and stops at the first match. Only the five listed actions are handled. For example
        /// (General, "general") matches the panel tagged "GENERAL"; NameAndNotes and other actions
        /// do nothing.
        /// </summary>
        public void RaiseCategoryClickEvent(GlobalEnumerations.ConfigurationGenericActions screenRequired, String MainCatName)
        {
            switch (screenRequired)
            {
                case GlobalEnumerations.ConfigurationGenericActions.DynamicContent:
                    foreach (UIElement item in spList.Children)
                    {
                        // The type-name check filters out other panel types, so the cast that
                        // follows cannot throw InvalidCastException.
                        if (item.GetType().ToString().Contains("NGScannerParameterPanel"))
                        {
                            if (((NGScannerParameterPanel)item) != null && ((NGScannerParameterPanel)item).Tag.ToString().ToUpper().Equals(MainCatName.ToUpper()))
                            {
                                ((NGScannerParameterPanel)item).RaiseEventCodeBehind(GlobalEnumerations.ConfigurationGenericActions.DynamicContent);
                                // Returning here means that, of several panels sharing a tag, only
                                // the first in spList order is triggered.
                                return;
                            }
                        }
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.PrintOptions:
                    foreach (UIElement item in spList.Children)
                    {
                        if (item.GetType().ToString().Contains("NGScannerParameterPanel"))
                        {
                            if (((NGScannerParameterPanel)item) != null && ((NGScannerParameterPanel)item).Tag.ToString().ToUpper().Equals(MainCatName.ToUpper()))
                            {
                                ((NGScannerParameterPanel)item).RaiseEventCodeBehind(GlobalEnumerations.ConfigurationGenericActions.PrintOptions);
                                return;
                            }
                        }
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Symbologies:
                    foreach (UIElement item in spList.Children)
                    {
                        if (item.GetType().ToString().Contains("NGScannerParameterPanel"))
                        {
                            if (((NGScannerParameterPanel)item) != null && ((NGScannerParameterPanel)item).Tag.ToString().ToUpper().Equals(MainCatName.ToUpper()))
                            {
                                ((NGScannerParameterPanel)item).RaiseEventCodeBehind(GlobalEnumerations.ConfigurationGenericActions.Symbologies);
                                return;
                            }
                        }
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.General:
                    foreach (UIElement item in spList.Children)
                    {
                        if (item.GetType().ToString().Contains("NGScannerParameterPanel"))
                        {
                            if (((NGScannerParameterPanel)item) != null && ((NGScannerParameterPanel)item).Tag.ToString().ToUpper().Equals(MainCatName.ToUpper()))
                            {
                                ((NGScannerParameterPanel)item).RaiseEventCodeBehind(GlobalEnumerations.ConfigurationGenericActions.General);
                                return;
                            }
                        }
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Connections:
                    foreach (UIElement item in spList.Children)
                    {
                        // CreateLeftButtonIndex tags the cable panel "CABLE", so callers must pass
                        // that name in any letter case; the cable panel's RaiseEventCodeBehind
                        // takes no action argument.
                        if (item.GetType().ToString().Contains("NGCableConnectionPanel"))
                        {
                            if (((NGCableConnectionPanel)item) != null && ((NGCableConnectionPanel)item).Tag.ToString().ToUpper().Equals(MainCatName.ToUpper()))
                            {
                                ((NGCableConnectionPanel)item).RaiseEventCodeBehind();
                                return;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Marks the panel for the screen now shown: it enables all panels, hides all arrows and
        /// sets the generic help state, then disables the matching panel, sets the screen-specific
        /// help state and refreshes the summary. Imaging, Wireless, Switches, the formatting
        /// screens, CDT and BT radio all disable the modify-data panel but select different help
        /// screens.
        /// </summary>
        public void SetCurrentMenu(GlobalEnumerations.ConfigurationGenericActions ScreenShown, Int32 MenuHash)
        {
            // Order matters: enabling everything first leaves only the panel disabled below in
            // that state, and the generic help state set by CreateHelpBinder stays in force when
            // no case matches or the optional panel is null.
            EnableAllMenuItems();
            HideaCategoryArrowHeads();
            CreateHelpBinder();
            switch (ScreenShown)
            {
                case GlobalEnumerations.ConfigurationGenericActions.NameAndNotes:
                    _NameAndNotes.EnableItems(false);
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConfigNameNote);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Connections:
                    if (_CableConn != null)
                    {
                        _CableConn.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConfigConnection);
                    }
                    break;
                // The barcode-types screen shares the symbologies panel and help screen.
                case GlobalEnumerations.ConfigurationGenericActions.SymbologiesBarCodeTypes:
                case GlobalEnumerations.ConfigurationGenericActions.Symbologies:
                    if (_ScannerParamSymbologies != null)
                    {
                        _ScannerParamSymbologies.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConfigSymb);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.ModifyData:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConfigModifyData);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Imaging:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.Configurationscreen_Imaging);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Wireless:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.Configurationscreen_BTconfiguration);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.DataReformatting:
                case GlobalEnumerations.ConfigurationGenericActions.DataFormatting:
                case GlobalEnumerations.ConfigurationGenericActions.DecodeIDFormatting:
                case GlobalEnumerations.ConfigurationGenericActions.Triggers:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.Configurationscreen_ModifyData_RulesOfEachCategory);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Switches:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConfigModifyData);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.General:
                    if (_ScannerParamGeneral != null)
                    {
                        _ScannerParamGeneral.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.Configurationscreen_General);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.PrintOptions:
                    // No null check is needed here because CreateLeftButtonIndex always creates
                    // the print-options and load-and-print panels.
                    _ScannerParamPrintOptions.EnableItems(false);
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConfigurationscreenCPreferences);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.CDT:
                case GlobalEnumerations.ConfigurationGenericActions.BTRadioCharacteristics:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.EnableItems(false);
                        NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.Configurationscreen_GeneralByOtherName);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.LoadAndPrint:
                    _ScannerParamLoadAndPrint.EnableItems(false);
                    NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.PrintLoadAndPrint);
                    break;
                // A MenuHash of zero or less selects dynamic panels by title: each one whose
                // GetItemName equals SelectedItemTitle is disabled. A positive MenuHash disables
                // the panel whose stored hash equals it. This branch leaves the generic help state
                // unchanged.
                case GlobalEnumerations.ConfigurationGenericActions.DynamicContent:
                    {
                        foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
                        {
                            if (MenuHash <= 0)
                            {
                                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                                // The cast relies on the invariant that every DynamicContent key
                                // was recorded from an NGScannerParameterPanel added to spList.
                                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                                if ((tempPanel).GetItemName() == SelectedItemTitle)
                                {
                                    tempPanel.EnableItems(false);
                                }
                            }
                            else if (kp.Value == MenuHash)
                            {
                                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                                tempPanel.EnableItems(false);
                            }
                        }
                        break;
                    }
                default:
                    break;

            }
            // The summary is refreshed on every screen change, so status texts and indicators
            // reflect the scanner data at that moment.
            UpdateConfigurationSummary();
        }
        /// <summary>
        /// Clears the selection arrow on every panel; the null checks match which fixed panels are
        /// optional.
        /// </summary>
        private void HideaCategoryArrowHeads()
        {
            _NameAndNotes.ToggleNameAndNotesArrow(false);
            if (_CableConn != null)
                _CableConn.ToggleCableArrow(false);
            if (_ScannerParamGeneral != null)
                _ScannerParamGeneral.ToggleParamArrow(false);
            _ScannerParamPrintOptions.ToggleParamArrow(false);
            _ScannerParamLoadAndPrint.ToggleParamArrow(false);
            if (_ScannerParamModifyData != null)
                _ScannerParamModifyData.ToggleParamArrow(false);
            if (_ScannerParamSymbologies != null)
                _ScannerParamSymbologies.ToggleParamArrow(false);

            foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
            {
                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                tempPanel.ToggleParamArrow(false);
            }
        }
        /// <summary>
        /// Re-enables every panel, using the same null checks as the arrow reset, so SetCurrentMenu
        /// can then disable just one.
        /// </summary>
        private void EnableAllMenuItems()
        {
            _NameAndNotes.EnableItems(true);
            if (_CableConn != null)
                _CableConn.EnableItems(true);
            if (_ScannerParamGeneral != null)
                _ScannerParamGeneral.EnableItems(true);
            _ScannerParamPrintOptions.EnableItems(true);
            _ScannerParamLoadAndPrint.EnableItems(true);
            if (_ScannerParamModifyData != null)
                _ScannerParamModifyData.EnableItems(true);
            if (_ScannerParamSymbologies != null)
                _ScannerParamSymbologies.EnableItems(true);

            foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
            {
                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                tempPanel.EnableItems(true);
            }
        }
        /// <summary>
        /// Calls IsCableSettingFactoryDefault first, which may rewrite ConfiguredCables as a side
        /// effect, and then shows either the default or the configured cable list.
        /// </summary>
        private void UpdateCableSettingsStatus()
        {
            if (IsCableSettingFactoryDefault())
            {
                ShowCablesNameText(DOMScannerObj.DefaultCables);
            }
            else
            {
                ShowCablesNameText(DOMScannerObj.ConfiguredCables);             
            }
        }
        /// <summary>
        /// Treats the cables as factory default when the default and current values of raw
        /// parameter "135" are equal after both pass through FillBuffer. A missing parameter yields
        /// false. When they are equal, ConfiguredCables slots are overwritten in turn with the
        /// names returned by AddDefaultCables, with trailing NUL characters removed.
        /// </summary>
        private Boolean IsCableSettingFactoryDefault()
        {
            bool _DefaultSettings = false;
            if (DOMScannerObj.RawParameterDictionary.ContainsKey("135"))
            {
                String defaultBuffer = DOMScannerObj.RawParameterDictionary["135"].DefaultValue.Value;
                String currentBuffer = DOMScannerObj.RawParameterDictionary["135"].CurrentValue.Value;
                // Both buffers go through the same FillBuffer call, so the equality test compares
                // values in one common form.
                defaultBuffer = ApplicationManager.GetManager().FillBuffer(defaultBuffer);
                currentBuffer = ApplicationManager.GetManager().FillBuffer(currentBuffer);
                Dictionary<String, List<String>> defaultCables = ApplicationManager.GetManager().AddDefaultCables(defaultBuffer, DOMScannerObj);
                _DefaultSettings = (defaultBuffer == currentBuffer);
                if (_DefaultSettings)
                {
                    // The slot number starts at 0 and advances once per default cable name, in the
                    // order the dictionary enumerates them; a slot is written only when
                    // ConfiguredCables already has that key, so no new slots are added.
                    int i = 0;
                    foreach (String key in defaultCables.Keys)
                    {
                        if (DOMScannerObj.ConfiguredCables.ContainsKey(i))
                            DOMScannerObj.ConfiguredCables[i] = key.Trim('\0');
                        i++;
                    }
                }
            }
            return _DefaultSettings;
        }
        /// <summary>
        /// Expects keys 1, 2 and 3 (the indexer throws otherwise) and changes the passed dictionary
        /// in place, which is one of the scanner's own cable maps. Gaps are closed in two steps:
        /// slot 2 moves into an empty slot 1, then slot 3 moves into an empty slot 2. For example
        /// {1:"", 2:"A", 3:"B"} becomes {1:"A", 2:"B", 3:""}; rows 2 and 3 show A and B and row 4
        /// is hidden.
        /// </summary>
        private void ShowCablesNameText(SortedDictionary<Int32, String> cables)
        {
            if (cables[1] == "" && cables[2] != "")
            {
                cables[1] = cables[2];
                cables[2] = "";
            }
            if (cables[2] == "" && cables[3] != "")
            {
                cables[2] = cables[3];
                cables[3] = "";
            }
            // Slots 1–3 map to rows 2–4 of the cable panel. A name equal to RebootDefaultCable is
            // shown with the tbkSetAsRebootDefault label and a trailing " *", and a row with false
            // is hidden. A later slot is shown only when every earlier slot is shown.
            if (cables[1].Trim() != "")
            {
                // A first-slot name that does not appear under the CABLE category raises an
                // Exception, which propagates through UpdateConfigurationSummary to callers of
                // SetScanner and SetCurrentMenu.
                if (!_ConfiguredCablesCashe.ContainsKey(cables[1]))
                    throw new Exception("Cable not found");

                if (cables[1].Trim().Equals(DOMScannerObj.RebootDefaultCable))
                    _CableConn.UpdateCableConnections(this.tbkSetAsRebootDefault.Text, _ConfiguredCablesCashe[cables[1]] + " *", true, 2);
                else
                    _CableConn.UpdateCableConnections(null, _ConfiguredCablesCashe[cables[1]], true, 2);

                if (cables[2].Trim() != "" && _ConfiguredCablesCashe.ContainsKey(cables[2]))
                {
                    if (cables[2].Trim().Equals(DOMScannerObj.RebootDefaultCable))
                        _CableConn.UpdateCableConnections(this.tbkSetAsRebootDefault.Text, _ConfiguredCablesCashe[cables[2]] + " *", true, 3);
                    else
                        _CableConn.UpdateCableConnections(null, _ConfiguredCablesCashe[cables[2]], true, 3);

                    if (cables[3].Trim() != "" && _ConfiguredCablesCashe.ContainsKey(cables[3]))
                    {
                        if (cables[3].Trim().Equals(DOMScannerObj.RebootDefaultCable))
                            _CableConn.UpdateCableConnections(this.tbkSetAsRebootDefault.Text, _ConfiguredCablesCashe[cables[3]] + " *", true, 4);
                        else
                            _CableConn.UpdateCableConnections(null, _ConfiguredCablesCashe[cables[3]], true, 4);
                    }
                    else
                        _CableConn.UpdateCableConnections(null, "", false, 4);
                }
                else
                {
                    _CableConn.UpdateCableConnections(null, "", false, 3);
                    _CableConn.UpdateCableConnections(null, "", false, 4);
                }
            }
            else
            {
                _CableConn.UpdateCableConnections(null, "", false, 2);
                _CableConn.UpdateCableConnections(null, "", false, 3);
                _CableConn.UpdateCableConnections(null, "", false, 4);
            }
        }
        /// <summary>
        /// Walks the top-level parameters for a group named CABLE with UI type CATEGORY, then its
        /// child groups with UI type CABLE, and records each grandchild group's Name and Title. The
        /// first title wins for a duplicate name. The cache is created only once, so a later call
        /// adds entries to it and never clears existing ones.
        /// </summary>
        private void CasheCableSettings()
        {
            if (_ConfiguredCablesCashe == null)
                _ConfiguredCablesCashe = new SortedDictionary<String, String>();

            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                ParameterGroup tempGroup = DOMScannerObj.ScannerParameters[i].Item as ParameterGroup;
                if (tempGroup != null && tempGroup.Name.ToUpper() == "CABLE" && tempGroup.UIType.ToUpper() == "CATEGORY")
                {
                    foreach (ParameterItem tempItem in tempGroup.Items)
                    {
                        if (tempItem.ItemType == GlobalEnumerations.NGItemTypes.Group)
                        {
                            ParameterGroup tempKeyGroup = tempItem.Item as ParameterGroup;
                            if (tempKeyGroup != null && tempKeyGroup.UIType.ToUpper() == "CABLE")
                            {
                                foreach (ParameterItem tempSubItem in (tempItem.Item as ParameterGroup).Items)
                                {
                                    ParameterGroup tempSubItemGroup = tempSubItem.Item as ParameterGroup;
                                    if (tempSubItemGroup != null && !_ConfiguredCablesCashe.ContainsKey(tempSubItemGroup.Name))
                                        _ConfiguredCablesCashe.Add(tempSubItemGroup.Name, tempSubItemGroup.Title);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the configuration name and notes from the scanner into the name-and-notes panel.
        /// </summary>
        private void UpdateNameNotes()
        {
            SetConfigNameText(DOMScannerObj.ConfigName);
            SetNotesText(DOMScannerObj.Notes);
        }
        private void SetConfigNameText(String fileName)
        {
            // The name goes in the first argument; SetNotesText uses the other two, leaving this
            // one empty.
            _NameAndNotes.setText(fileName, "", null);
        }
        /// <summary>
        /// Inserts a line break after 22 characters when the trimmed notes are longer than that and
        /// their first 22 characters hold no space, so a long unbroken word still wraps. A
        /// 30-letter word becomes 22 letters, "\r\n", then 8 letters. The length test is on trimmed
        /// text but the split is on the original string. When the result exceeds 100 characters
        /// (the two inserted characters count), the notes are also passed as the second argument.
        /// </summary>
        private void SetNotesText(String notes)
        {
            Int32 overLimit = 100;
            Int32 notesLenght = notes.Trim().Length;
            Int32 lineLenght = 22;

            if (notesLenght > lineLenght && !notes.Trim().Substring(0, lineLenght).Contains(" "))
                notes = notes.Substring(0, lineLenght) + "\r\n" + notes.Substring(lineLenght);

            if (notes.Length > overLimit)
                _NameAndNotes.setText("", notes, notes);
            else
                _NameAndNotes.setText("", null, notes);
        }
        /// <summary>
        /// Resets the panel to "no rules" with the indicator hidden, then lets the ADF setting
        /// choose the text. Add_Enter and Add_Tab return at once, so DL, MDF and UDI are not
        /// consulted. For those two and NoRules, the indicator shows only when the setting differs
        /// from GetSimpleFormattingDefaultValue. For example, Add_Tab against a default of
        /// Add_Enter shows the tab text with the indicator visible.
        /// </summary>
        private void UpdateModifyData()
        {
            if (_ScannerParamModifyData != null)
            {
                _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.NoRules, "");
                _ScannerParamModifyData.setStatus(Visibility.Collapsed);
                if (DOMScannerObj.ADFParameterCat != null)
                {
                    switch (DOMScannerObj.ADFParameterCat.ADFSetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.NoRules:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.NoRules, "");
                            if (DOMScannerObj.ADFParameterCat.ADFSetting != DOMScannerObj.GetSimpleFormattingDefaultValue())
                                _ScannerParamModifyData.setStatus(Visibility.Visible);
                            else
                                _ScannerParamModifyData.setStatus(Visibility.Collapsed);
                            break;
                        case GlobalEnumerations.DataFormattingSettings.Add_Enter:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.AppendAnEnterKey, "");
                            if (DOMScannerObj.ADFParameterCat.ADFSetting != DOMScannerObj.GetSimpleFormattingDefaultValue())
                                _ScannerParamModifyData.setStatus(Visibility.Visible);
                            else
                                _ScannerParamModifyData.setStatus(Visibility.Collapsed);
                            return;
                        case GlobalEnumerations.DataFormattingSettings.Add_Tab:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.AppendATabKey, "");
                            if (DOMScannerObj.ADFParameterCat.ADFSetting != DOMScannerObj.GetSimpleFormattingDefaultValue())
                                _ScannerParamModifyData.setStatus(Visibility.Visible);
                            else
                                _ScannerParamModifyData.setStatus(Visibility.Collapsed);
                            return;
                        // Any other ADF setting counts as custom and always shows the indicator.
                        default:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.CustomSettings, "");
                            _ScannerParamModifyData.setStatus(Visibility.Visible);
                            break;
                    }
                }
                // The later checks only ever switch the panel to the custom text with a visible
                // indicator when their category is non-default; they never reset it, so one
                // non-default category is enough to show custom.
                if (DOMScannerObj.DLParsingParameterCat != null && DOMScannerObj.DLParsingParameterCat.IsSupported)
                {
                    switch (DOMScannerObj.DLParsingParameterCat.DLSetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.DL_Parsing:
                        case GlobalEnumerations.DataFormattingSettings.DL_Custom:
                            if (!DOMScannerObj.DLParsingParameterCat.IsDefault)
                            {
                                _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.CustomSettings, "");
                                _ScannerParamModifyData.setStatus(Visibility.Visible);
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (DOMScannerObj.MDFParameterCat != null)
                {
                    switch (DOMScannerObj.MDFParameterCat.MDFSetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.MDF_Add_Enter:
                        case GlobalEnumerations.DataFormattingSettings.MDF_Add_Tab:
                        case GlobalEnumerations.DataFormattingSettings.MDF_Custom:
                            if (!DOMScannerObj.MDFParameterCat.IsDefault)
                            {
                                _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.CustomSettings, "");
                                _ScannerParamModifyData.setStatus(Visibility.Visible);
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (DOMScannerObj.UdiParameterCat != null)
                {
                    switch (DOMScannerObj.UdiParameterCat.UDISetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.Custom:
                        case GlobalEnumerations.DataFormattingSettings.UDI_Add_Enter:
                        case GlobalEnumerations.DataFormattingSettings.Append_Criteria:
                        case GlobalEnumerations.DataFormattingSettings.Truncate_AAccordingTo_Length:
                        case GlobalEnumerations.DataFormattingSettings.Truncate_AAccordingTo_Length_And_Append:                        
                            if (!DOMScannerObj.UdiParameterCat.IsDefault)
                            {
                                _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.CustomSettings, "");
                                _ScannerParamModifyData.setStatus(Visibility.Visible);
                            }
                            break;
                        default:
                            break;
                    }
                }
                
            }
        }
        /// <summary>
        /// Builds "N rule(s) Fb of T" plus the available suffix, where F = Memory − MemoryUtilized.
        /// For example, 3 rules, Memory 512 and 100 used gives "3 rule(s) 412b of 512". With no ADF
        /// category or an empty rule list, the "no rules" text is returned.
        /// </summary>
        private String GetRuleSetSummary()
        {
            String sumaryText = NGConfigTabContentRes.NoRules;
            if (DOMScannerObj.ADFParameterCat != null && DOMScannerObj.ADFParameterCat.RuleList.Count > 0)
                sumaryText = DOMScannerObj.ADFParameterCat.RuleList.Count.ToString() + " rule(s) " + (DOMScannerObj.ADFParameterCat.Memory - DOMScannerObj.ADFParameterCat.MemoryUtilized).ToString() + "b of " + DOMScannerObj.ADFParameterCat.Memory.ToString() + NGConfigTabContentRes.BAvailable;
            return sumaryText;
        }
        /// <summary>
        /// Switches the cable panel's header text to its custom form; the panel decides the wording
        /// from the false flag.
        /// </summary>
        public void ChangeCableToCustomSettings()
        {
            if (_CableConn != null)
                _CableConn.setText(false);
        }
        /// <summary>
        /// The opposite of ChangeCableToCustomSettings, passing true to the panel.
        /// </summary>
        public void ChangeCableToDefaultSettings()
        {
            if (_CableConn != null)
                _CableConn.setText(true);
        }
        /// <summary>
        /// Clears the cable panel's sub-items with a null item and false, then appends one
        /// left-aligned TextBlock per string, in list order.
        /// </summary>
        public void SetCableConnectionSubItems(List<String> Items, Int32 DefaultItem)
        {
            if (_CableConn != null)
            {
                Int32 i = 0;
                _CableConn.subItems(null, false);

                foreach (String ssItem in Items)
                {
                    TextBlock tempTB = new TextBlock();
                    // NaN width and height let WPF size each TextBlock automatically (Auto).
                    tempTB.Width = Double.NaN;
                    tempTB.Height = Double.NaN;
                    tempTB.HorizontalAlignment = HorizontalAlignment.Left;
                    tempTB.HorizontalAlignment = HorizontalAlignment.Stretch;
                    tempTB.Margin = new Thickness(0);
                    tempTB.Text = (String)ssItem;
                    _CableConn.subItems(tempTB, true);
                    i++;
                }
            }
        }

        /// <summary>
        /// Both modify-data setting methods only flip the panel's custom flag; the status text is
        /// set separately by SetModifyDataItems or UpdateModifyData.
        /// </summary>
        public void ChangeModifyDataToCustomSettings()
        {
            if (_ScannerParamModifyData != null)
                _ScannerParamModifyData.CustomSettings(true);
        }
        public void ChangeModifyDataToDefaultSettings()
        {
            if (_ScannerParamModifyData != null)
                _ScannerParamModifyData.CustomSettings(false);
        }
        /// <summary>
        /// Values chosen by the caller to pick the modify-data status text in SetModifyDataItems.
        /// </summary>
        public enum ModifyDataSettings { None = 0, Add_Enter = 1, Add_Tab = 2, Custom = 3 }
        /// <summary>
        /// Custom shows memoryString when it is not empty and the generic custom text otherwise.
        /// Add_Enter and Add_Tab use their resource texts, and None shows the literal "None".
        /// </summary>
        public void SetModifyDataItems(ModifyDataSettings displayItem, String memoryString)
        {
            if (_ScannerParamModifyData != null)
            {
                switch (displayItem)
                {
                    case ModifyDataSettings.None:
                        _ScannerParamModifyData.SetTextValues("", "None", "");
                        break;
                    case ModifyDataSettings.Add_Enter:
                        _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.AddEnter, "");
                        break;
                    case ModifyDataSettings.Add_Tab:
                        _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.AddTab, "");
                        break;
                    case ModifyDataSettings.Custom:
                        if (memoryString != String.Empty)
                            _ScannerParamModifyData.SetTextValues("", memoryString, "");
                        else
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContentRes.CustomSettings, "");
                        break;
                    default:
                        break;
                }
            }
        }
        public void SetPluginName(String name)
        {
            // Replaces the plugin header name text outright, unlike SetPluginVersion.
            tbkPluginHeaderName.Text = name;
        }
        public void SetPluginVersion(String version)
        {
            // Appends to the current text, so the text already on the version TextBlock acts as a
            // prefix for the version number.
            tbkPluginHeaderVersion.Text = tbkPluginHeaderVersion.Text + version;
        }
        /// <summary>
        /// Sets one fixed ARGB colour for InstallDelete plugins and another for Enable/Disable
        /// ones. A null plugin, InstallOnly and DeleteOnly leave the current foreground unchanged.
        /// </summary>
        public void SetPluginType(ScannerPlugInVersion pluginVersion)
        {
            if (pluginVersion != null)
                switch (pluginVersion.Type)
                {
                    case GlobalEnumerations.NGPluginTypes.DeleteOnly:
                    case GlobalEnumerations.NGPluginTypes.InstallOnly:
                        break;
                    case GlobalEnumerations.NGPluginTypes.InstallDelete:
                        tbkPluginHeaderName.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF7FBF29");
                        break;
                    case GlobalEnumerations.NGPluginTypes.Enable:
                    case GlobalEnumerations.NGPluginTypes.Disable:
                        tbkPluginHeaderName.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF973535");
                        break;
                    default:
                        break;
                }
        }
        /// <summary>
        /// UriSource has to be set between BeginInit and EndInit for BitmapImage to load it. The
        /// string must be an absolute URI, because new Uri(string) throws UriFormatException on a
        /// relative path.
        /// </summary>
        public void SetPluginImage(String picture)
        {
            BitmapImage src = new BitmapImage();
            src.BeginInit();
            src.UriSource = new Uri(picture);
            src.EndInit();
            imgScannerFamilyImage.Source = src;
        }
        private void btnShowModelList_Click(object sender, RoutedEventArgs e)
        {
            // Asks an ancestor, through the global action routed event, to show the model list
            // selection dialog; no data is attached.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DisplayModelListSelectionDialog, null);
        }
        /// <summary>
        /// Wizard mode numbers every menu entry and shows the load-and-print panel; normal mode
        /// removes the numbers and collapses it. This reads panels created in SetScanner, so it
        /// must be called after it.
        /// </summary>
        public void SetMode(Boolean isWizard)
        {
            this._IsWazardMode = isWizard;
            if (this._IsWazardMode)
                ShowIndexes();
            else
                HideIndexes();
        }
        public void SetScanner(ref Scanner scanner)
        {            
            // The order matters: panels must exist before the summary touches them, and the cable
            // cache must be filled before UpdateConfigurationSummary reaches ShowCablesNameText.
            DOMScannerObj = scanner;
            CreateLeftButtonIndex();
            CasheCableSettings();
            UpdateConfigurationSummary();
        }
        /// <summary>
        /// A factory-default category collapses the panel's indicator and anything else makes it
        /// visible. Symbologies, General, PrintOptions and dynamic panels also get the
        /// factory-default or custom status text. ModifyData, Wireless and Switches change only the
        /// indicator on the modify-data panel. Other actions do nothing.
        /// </summary>
        public void SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions CategoryModified, Boolean isFactoryDefault, String title)
        {
            Visibility showFactoryDefaultsButton = Visibility.Visible;
            if (isFactoryDefault)
                showFactoryDefaultsButton = Visibility.Collapsed;

            switch (CategoryModified)
            {
                case GlobalEnumerations.ConfigurationGenericActions.NameAndNotes:
                    _NameAndNotes.setStatus(showFactoryDefaultsButton);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Connections:
                    if (_CableConn != null)
                    {
                        _CableConn.setStatus(showFactoryDefaultsButton);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Symbologies:
                    if (_ScannerParamSymbologies != null)
                    {
                        _ScannerParamSymbologies.setStatus(showFactoryDefaultsButton);
                        _ScannerParamSymbologies.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.ModifyData:
                    _ScannerParamModifyData.setStatus(showFactoryDefaultsButton);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Wireless:
                    _ScannerParamModifyData.setStatus(showFactoryDefaultsButton);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Switches:
                    _ScannerParamModifyData.setStatus(showFactoryDefaultsButton);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.General:
                    if (_ScannerParamGeneral != null)
                    {
                        _ScannerParamGeneral.setStatus(showFactoryDefaultsButton);
                        _ScannerParamGeneral.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.PrintOptions:
                    _ScannerParamPrintOptions.setStatus(showFactoryDefaultsButton);
                    _ScannerParamPrintOptions.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.DynamicContent:
                    {
                        foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
                        {
                            // GetItemTitle maps the stored hash back to the same panel's name, so
                            // this compares each dynamic panel's GetItemName with title, and every
                            // panel with that title is updated.
                            if (GetItemTitle(kp.Value) == title)
                            {
                                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                                tempPanel.setStatus(showFactoryDefaultsButton);
                                tempPanel.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Chooses the status text that SetFactoryDefaultsState shows: the factory-default message
        /// when true, the custom-settings message otherwise.
        /// </summary>
        private String UpdateCategoryStatusDescription(Boolean isFactoryDefault)
        {
            if (isFactoryDefault)
                return NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message;
            else
                return NGConfigTabContent.Properties.NGConfigTabContentRes.CustomSettings;
        }
        /// <summary>
        /// Folds the MDF preferred-symbol state into the SYMBOLOGIES group's variation count.
        /// ChangedByPS records whether this method added to the count, so it adds at most once and
        /// removes only its own contribution. For example, count 0 and a non-default preferred
        /// symbol give count 1 with the flag set; back at default, count 1 with the flag returns to
        /// 0. A count already above 0 from other changes is left as it is, with the flag false.
        /// </summary>
        private void UpdatePSVariationFromDefault()
        {
            if (DOMScannerObj.MDFParameterCat != null && DOMScannerObj.MDFParameterCat.IsValid)
            {
                if (DOMScannerObj.MDFParameterCat.PreferredSymbol != null)
                {
                    if (DOMScannerObj.RawParameterGroups.ContainsKey("SYMBOLOGIES"))
                    {
                        RawParameterGroup rpg = DOMScannerObj.RawParameterGroups["SYMBOLOGIES"];
                        if (rpg != null)
                        {
                            if (!DOMScannerObj.MDFParameterCat.IsPSDefault())
                            {
                                if (rpg.VariationFromDefault == 0)
                                {
                                    rpg.VariationFromDefault += 1;
                                    rpg.ChangedByPS = true;
                                }
                            }
                            else if (rpg.VariationFromDefault > 0 && rpg.ChangedByPS)
                            {
                                rpg.VariationFromDefault -= 1;
                                rpg.ChangedByPS = false;
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// The method Updates the scanner configuration summary according to the current data on scanner.
        /// </summary>
        private void UpdateConfigurationSummary()
        {            
            // A group counts as factory default exactly when its VariationFromDefault is 0.
            // IMAGING and BLUETOOTH are matched by the resource titles that CreateLeftButtonIndex
            // gave their panels, and other groups by their own Title, which is also what their
            // panels were given. A group with no matching panel, such as HIDDEN, updates nothing.
            foreach (RawParameterGroup tempRawParameterGroup in DOMScannerObj.RawParameterGroups.Values)
            {
                if (tempRawParameterGroup.CategoryName.ToUpper() == "CABLE")
                {
                    // Connections count as default only when the configured cable map equals the
                    // default map and the CABLE group shows no variation; any difference in the
                    // maps marks them custom.
                    if (DOMScannerObj.ConfiguredCables.EqualSortedDict<Int32, String>(DOMScannerObj.DefaultCables))
                        SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.Connections, tempRawParameterGroup.VariationFromDefault == 0 ? true : false, tempRawParameterGroup.Title);
                    else
                        SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.Connections, false, tempRawParameterGroup.Title);
                }
                else if (tempRawParameterGroup.CategoryName.ToUpper() == "SYMBOLOGIES")
                {
                    // Both adjustments must run before the next line reads VariationFromDefault,
                    // because they can change it for preferred-symbol and programmable-label
                    // settings.
                    UpdatePSVariationFromDefault();
                    ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref this.DOMScannerObj);
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.Symbologies, tempRawParameterGroup.VariationFromDefault == 0 ? true : false, tempRawParameterGroup.Title);
                }
                else if (tempRawParameterGroup.CategoryName.ToUpper() == "GENERAL")
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.General, tempRawParameterGroup.VariationFromDefault == 0 ? true : false, tempRawParameterGroup.Title);
                }
                else if (tempRawParameterGroup.CategoryName.ToUpper() == "IMAGING")
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.DynamicContent, tempRawParameterGroup.VariationFromDefault == 0 ? true : false, NGConfigTabContent.Properties.NGConfigTabContentRes.Imaging);
                }
                else if (tempRawParameterGroup.CategoryName.ToUpper() == "BLUETOOTH")
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.DynamicContent, tempRawParameterGroup.VariationFromDefault == 0 ? true : false, NGConfigTabContent.Properties.NGConfigTabContentRes.WirelessBluetooth);
                }
                else
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.DynamicContent, tempRawParameterGroup.VariationFromDefault == 0 ? true : false, tempRawParameterGroup.Title);
                }
            }
            // Name, notes, cables and modify data are refreshed after the group loop from their
            // own scanner fields; the cable and modify-data steps are skipped when their panels do
            // not exist.
            UpdateNameNotes();
            if (_CableConn != null)
                UpdateCableSettingsStatus();

            if (_ScannerParamModifyData != null)
                UpdateModifyData();

        }
        /// <summary>
        /// The method creates the panels of the fixed categories the scanner supports - e.g. Cables,...
        /// </summary>
        private void InitParamMembers()
        {
            // Creates, but does not insert, the optional fixed panels for top-level SYMBOLOGIES,
            // CABLE and GENERAL groups; CreateLeftButtonIndex then configures them and adds them
            // to spList. An exception ends the scan with no error shown, so panels for groups
            // after that point remain null.
            try
            {
                for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
                {
                    // Only items whose runtime type is exactly ParameterGroup are considered;
                    // other parameter item kinds are skipped.
                    if (DOMScannerObj.ScannerParameters[i].Item.GetType().ToString() == "MeltaLor.ParameterGroup")
                    {
                        ParameterGroup tempGroup = DOMScannerObj.ScannerParameters[i].Item as ParameterGroup;
                        if (tempGroup != null && !tempGroup.Name.ToUpper().Equals("HIDDEN"))
                        {
                            switch (tempGroup.Name.ToUpper())
                            {
                                case "SYMBOLOGIES":
                                    _ScannerParamSymbologies = new NGScannerParameterPanel();
                                    break;
                                case "CABLE":
                                    _CableConn = new NGCableConnectionPanel();
                                    break;
                                case "GENERAL":
                                    _ScannerParamGeneral = new NGScannerParameterPanel();
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// This mehtod creates the left menu side configuration options
        /// </summary>
        private void CreateLeftButtonIndex()
        {
            // The order of Add calls sets the menu order: name and notes, cable, symbologies,
            // modify data, one panel per remaining group in scanner order, general, print options,
            // load and print. Each index is read right after the panel is added, so it equals its
            // position in spList.
            DynamicContent = new Dictionary<int, int>();
            FullContent = new Dictionary<GlobalEnumerations.ConfigurationGenericActions, int>();
            _NameAndNotes = new NGNameAndNotesPanel();
            spList.Children.Add(_NameAndNotes);
            _NameAndNotes.Name = "cnfgtbCtrl_NameAndNotes";
            _NameAndNotes.Tag = "";
            // The name-and-notes entry starts with its arrow shown; SetCurrentMenu clears it
            // through HideaCategoryArrowHeads.
            _NameAndNotes.ToggleNameAndNotesArrow(true);
            FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.NameAndNotes, spList.Children.IndexOf(_NameAndNotes));

            this.InitParamMembers();

            if (this._CableConn != null)
            {
                this._CableConn.Name = "cnfgtbCtrl_CableConnections";
                this._CableConn.Tag = "CABLE";
                spList.Children.Add(this._CableConn);
                FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.Connections, spList.Children.IndexOf(this._CableConn));
            }

            if (_ScannerParamSymbologies != null)
            {
                _ScannerParamSymbologies.Name = "cnfgtbCtrl_Symbologies";
                _ScannerParamSymbologies.btnChangeBarcode.Name = "cnfgbtnCtrl_Symbologies";
                _ScannerParamSymbologies.Tag = "SYMBOLOGIES";
                _ScannerParamSymbologies.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.SymbologiesBarCodeT_Message, NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message, NGConfigTabContent.Properties.NGConfigTabContentRes.EnableDisableTheSca_Message);
                spList.Children.Add(_ScannerParamSymbologies);
                FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.Symbologies, spList.Children.IndexOf(_ScannerParamSymbologies));
            }
            
            // The modify-data panel is not backed by a parameter group; it exists when the scanner
            // supports ADF, DL parsing or MDF, and its Tag "MODIFY DATA" is what
            // RaiseCategoryClickEvent would match.
            if (DOMScannerObj.IsADFSupported || DOMScannerObj.IsDLSupported || DOMScannerObj.IsMDFSupported)
            {
                _ScannerParamModifyData = new NGScannerParameterPanel();
                _ScannerParamModifyData.Name = "cnfgtbCtrl_ModifyData";
                _ScannerParamModifyData.btnChangeBarcode.Name = "cnfgbtnCtrl_ModifyData";
                _ScannerParamModifyData.Tag = "MODIFY DATA";
                _ScannerParamModifyData.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.ModifyData, NGConfigTabContent.Properties.NGConfigTabContentRes.NoRules, NGConfigTabContent.Properties.NGConfigTabContentRes.ForCompatibilityWith_Message);
                spList.Children.Add(_ScannerParamModifyData);
                FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.ModifyData, spList.Children.IndexOf(_ScannerParamModifyData));
            }
            
            // dynamic content            
            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; i++)
            {
                if (DOMScannerObj.ScannerParameters[i].Item.GetType().ToString() == "MeltaLor.ParameterGroup")
                {
                    ParameterGroup tempGroup = DOMScannerObj.ScannerParameters[i].Item as ParameterGroup;
                    if (tempGroup != null && !tempGroup.Name.ToUpper().Equals("HIDDEN") && !tempGroup.Name.ToUpper().Equals("SYMBOLOGIES") && !tempGroup.Name.ToUpper().Equals("GENERAL") && !tempGroup.Name.ToUpper().Equals("CABLE"))
                    {
                        if (tempGroup.Name.ToUpper().Equals("IMAGING"))
                        {
                            NGScannerParameterPanel tempParameterPanel = new NGScannerParameterPanel();
                            tempParameterPanel.Name = "cnfgtbCtrl_Imaging";
                            tempParameterPanel.btnChangeBarcode.Name = "cnfgbtnCtrl_Imaging";
                            tempParameterPanel.Tag = "IMAGING";
                            tempParameterPanel.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.Imaging, NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message, NGConfigTabContent.Properties.NGConfigTabContentRes.ImagingSettingsLikeI_Message);
                            spList.Children.Add(tempParameterPanel);
                            // The panel's hash code becomes its identifier; callers pass it back
                            // as MenuHash to SetCurrentMenu and look titles up with GetItemTitle.
                            DynamicContent.Add(spList.Children.IndexOf(tempParameterPanel), tempParameterPanel.GetHashCode());
                            tempParameterPanel = null;
                        }
                        else if (tempGroup.Name.ToUpper().Equals("BLUETOOTH"))
                        {
                            NGScannerParameterPanel tempParameterPanel = new NGScannerParameterPanel();
                            tempParameterPanel.Name = "cnfgtbCtrl_Wireless";
                            tempParameterPanel.btnChangeBarcode.Name = "cnfgbtnCtrl_Wireless";
                            tempParameterPanel.Tag = "BLUETOOTH"; 
                            tempParameterPanel.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.WirelessBluetooth, NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message, NGConfigTabContent.Properties.NGConfigTabContentRes.SettingsLikeRadioCha_Message);
                            spList.Children.Add(tempParameterPanel);
                            DynamicContent.Add(spList.Children.IndexOf(tempParameterPanel), tempParameterPanel.GetHashCode());
                        }
                        else
                        {
                            NGScannerParameterPanel tempParameterPanel = new NGScannerParameterPanel();
                            tempParameterPanel.Name = "cnfgtbCtrl_FactoryDefault";
                            tempParameterPanel.btnChangeBarcode.Name = "cnfgbtnCtrl_FactoryDefault";
                            tempParameterPanel.Tag = tempGroup.Name;
                            tempParameterPanel.SetTextValues(tempGroup.Title, NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message, tempGroup.Description);
                            spList.Children.Add(tempParameterPanel);
                            DynamicContent.Add(spList.Children.IndexOf(tempParameterPanel), tempParameterPanel.GetHashCode());
                        }
                    }
                }
            }
            
            if (_ScannerParamGeneral != null)
            {
                _ScannerParamGeneral.Name = "cnfgtbCtrl_General";
                _ScannerParamGeneral.btnChangeBarcode.Name = "cnfgbtnCtrl_General";
                _ScannerParamGeneral.Tag = "GENERAL";
                _ScannerParamGeneral.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.General, NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message, NGConfigTabContent.Properties.NGConfigTabContentRes.AdditionalSettingsLi_Message);
                spList.Children.Add(_ScannerParamGeneral);
                FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.General, spList.Children.IndexOf(_ScannerParamGeneral));
            }

            // Print options and load and print are added for every scanner, after all group-based
            // panels; their status line is a single space.
            _ScannerParamPrintOptions = new NGScannerParameterPanel();
            _ScannerParamPrintOptions.Name = "cnfgtbCtrl_PrintOptions";
            _ScannerParamPrintOptions.btnChangeBarcode.Name = "cnfgbtnCtrl_PrintOptions";
            _ScannerParamPrintOptions.Tag = "CONFIG PREFERENCES";
            _ScannerParamPrintOptions.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.PrintingOptions, " ", NGConfigTabContent.Properties.NGConfigTabContentRes.ConfigurationAndPrinting_Message);
            spList.Children.Add(_ScannerParamPrintOptions);
            FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.PrintOptions, spList.Children.IndexOf(_ScannerParamPrintOptions));

            _ScannerParamLoadAndPrint = new NGScannerParameterPanel();
            _ScannerParamLoadAndPrint.Name = "cnfgtbCtrl_Print";
            _ScannerParamLoadAndPrint.btnChangeBarcode.Name = "cnfgbtnCtrl_Print";
            _ScannerParamLoadAndPrint.Tag = "LOAD AND PRINT";
            _ScannerParamLoadAndPrint.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.LoadAndPrint, " ", NGConfigTabContent.Properties.NGConfigTabContentRes.FromHereYouCanProgra_Message);
            spList.Children.Add(_ScannerParamLoadAndPrint);
            FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.LoadAndPrint, spList.Children.IndexOf(_ScannerParamLoadAndPrint));
        }
        /// <summary>
        /// This method shows the indexes in the menu. The indexes are only displayed if we are in wizard mode.
        /// </summary>
        private void ShowIndexes()
        {
            // Numbering starts at 2 because name and notes is always 1, and an optional panel
            // takes a number only when it exists, in spList order. For example, with no cable
            // panel and no modify data, symbologies present, two dynamic groups and general
            // present: symbologies 2, dynamic 3 and 4, general 5, print options 6, load and print
            // 7.
            Int32 i = 2;
            _NameAndNotes.InLines("1. ", true);
            if (_CableConn != null)
            {
                _CableConn.InLines(i + ". ", true);
                i++;
            }
            
            if (_ScannerParamSymbologies != null)
            {
                _ScannerParamSymbologies.InLines(i + ". ", true);
                i++;
            }
            if (_ScannerParamModifyData != null)
            {
                _ScannerParamModifyData.InLines(i + ". ", true);
                i++;
            }            

            foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
            {
                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                tempPanel.InLines(i + ". ", true);
                i++;
            }

            if (_ScannerParamGeneral != null)
            {
                _ScannerParamGeneral.InLines(i + ". ", true);
                i++;
            }
            
            _ScannerParamPrintOptions.InLines(i + ". ", true);
            i++;
            _ScannerParamLoadAndPrint.InLines(i + ". ", true);

            // The load-and-print entry is visible only in wizard mode; HideIndexes collapses it
            // again.
            _ScannerParamLoadAndPrint.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// This method hides the indexes in the menu. The indexes are only displayed if we are in wizard mode.
        /// </summary>
        private void HideIndexes()
        {
            // Clears the number prefix on each panel; the null checks follow the same optional
            // panels as ShowIndexes.
            _NameAndNotes.InLines("", false);
            if (_CableConn != null)
            {
                _CableConn.InLines("", false);
            }
            if (_ScannerParamSymbologies != null)
            {
                _ScannerParamSymbologies.InLines("", false);
            }
            if (_ScannerParamModifyData != null)
            {
                _ScannerParamModifyData.InLines("", false);
            }

            foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
            {
                NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                tempPanel.InLines("", true);
            }

            if (_ScannerParamGeneral != null)
            {
                _ScannerParamGeneral.InLines("", false);
            }

            _ScannerParamPrintOptions.InLines("", false);
            _ScannerParamLoadAndPrint.InLines("", false);
            _ScannerParamLoadAndPrint.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// This methos actives the methods on the configuration bottom and right panel
        /// </summary>
        /// <param name="AreaChoice">The category type to active</param>
        private void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            // Source is set to this control, so handlers see the summary as the sender of the
            // category change.
            MeltaLor.NGConfigChangeItemRoutedEventArgs newEventArgs = new MeltaLor.NGConfigChangeItemRoutedEventArgs();
            newEventArgs.ChangeItem = AreaChoice;
            newEventArgs.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;
            newEventArgs.Source = this;
            this.RaiseEvent(newEventArgs);
        }
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction, object Data)
        {
            // Wraps a global action and optional data in the shared NGActionRoutedEvent, so an
            // ancestor handles dialogs such as the model list or the report.
            MeltaLor.NGGlobalActionsRoutedEventArgs newEventArgs = new MeltaLor.NGGlobalActionsRoutedEventArgs();
            newEventArgs.ConfigMenuAction = GlobalAction;
            newEventArgs.DataObject = Data;
            newEventArgs.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }
        /// <summary>
        /// The method creates easy reachible property binding, so that the Help system can analyze the content
        /// </summary>
        private void CreateHelpBinder()
        {
            // SetCurrentMenu calls this before its switch, so the generic configuration help state
            // stays in force unless a case sets a more specific one.
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.Configurationscreen);
        }
        /// <summary>
        /// The method return the Title of the panel with the Funciton Item hascode on it.
        /// </summary>
        /// <param name="hashCode"></param>
        /// <returns></returns>
        public String GetItemTitle(Int32 hashCode)
        {
            // Linear search over the dynamic panels: the first panel whose stored hash equals
            // hashCode gives the title, and an unknown hash returns an empty string.
            String returnTitle = "";
            foreach (KeyValuePair<Int32, Int32> kp in DynamicContent)
            {
                if (kp.Value == hashCode)
                {
                    NGScannerParameterPanel tempPanel = new NGScannerParameterPanel();
                    tempPanel = (NGScannerParameterPanel)spList.Children[kp.Key];
                    returnTitle = tempPanel.GetItemName();
                    break;
                }
            }
            return returnTitle;
        }

        private void btnShowPlugin_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DisplayModelListSelectionDialog, null);
        }

        private void btnShowRelNotes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DisplayModelListSelectionDialog, null);
        }

        private void btnShowAppDevReport_Click(object sender, RoutedEventArgs e)
        {
            // Asks an ancestor to open the application development report dialog through the
            // global action event.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DisplayAppDevReportDialog, null);
        }

        private void ucConfigSummary_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // PreviewMouseDown tunnels, so this runs before child controls; OriginalSource is not
            // a Visual for content elements such as text runs, and then null is passed to
            // subscribers.
            Visual mouseOverElement = e.OriginalSource as Visual;
            if (ControlMouseDown != null)
            {
                ControlMouseDown(mouseOverElement);
            }
        }            
    }
}
