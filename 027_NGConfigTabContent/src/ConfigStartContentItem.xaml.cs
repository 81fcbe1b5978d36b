/*
 * Builds and refreshes a WPF summary list (lvSummaryList) of scanner configuration categories,
 * marking each row as factory default or custom. SetScanner must be called first: it stores the
 * scanner object, hooks the child panels' request event, caches cable titles, builds the rows,
 * then runs the first status refresh. Fixed rows are tracked in FullContent by action, and rows
 * built from scanner parameter groups are tracked in DynamicContent by list index.
 * UpdateConfigurationSummary then reads each raw parameter group's VariationFromDefault count,
 * plus the cable, name, notes and data-formatting state, and pushes visibility and text into the
 * matching panel. Requests from the Modify Data panel are re-raised as the bubbling
 * ChangeItemSelected event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DorriLia;
using MeltaLor;
using System.Collections.Generic;
using System.Resources;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigStartContentItem.xaml
    /// </summary>
    public partial class ConfigStartContentItem : UserControl
    {
        /// <summary>
        /// Scanner whose parameter groups drive the rows; every method below reads it, so nothing
        /// works before SetScanner assigns it.
        /// </summary>
        private Scanner DOMScannerObj;
        /// <summary>
        /// Maps a cable group's Name to its Title. It is filled once from the CABLE category and
        /// reused, so ShowCablesNameText can turn the stored cable names into display titles.
        /// </summary>
        private SortedDictionary<String, String> _ConfiguredCablesCashe;
        /// <summary>
        /// Panels for the fixed rows. Any of them stays null when its group or support flag is
        /// missing, which is why most uses check for null.
        /// </summary>
        private NGConfigNameAndNotesPanel _NameAndNotes;
        private NGConfigCableConnectionPanel _CableConn;
        private NGConfigScannerParameterPanel _ScannerParamSymbologies;
        private NGConfigScannerParameterPanel _ScannerParamModifyData;
        private NGConfigScannerParameterPanel _ScannerParamGeneral;
        private NGConfigScannerParameterPanel _ScannerParamPrintOptions;
        private NGConfigScannerParameterPanel _ScannerParamLoadAndPrint;
     
        /// <summary>
        /// Key is a row's index in lvSummaryList, and value is that row panel's hash code. It only
        /// holds rows built from groups that have no fixed slot, such as Imaging, Bluetooth or any
        /// other group.
        /// </summary>
        private Dictionary<Int32, Int32> _DynamicContent = null;
        /// <summary>
        /// Maps each fixed row's action to its index in lvSummaryList. It is filled in display
        /// order by ArrangeConfigSummaryItems.
        /// </summary>
        private Dictionary<GlobalEnumerations.ConfigurationGenericActions, Int32> _FullContent = null;

        private bool _DLSetting = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStartContentItem()
        {
            InitializeComponent();
        }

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

        public bool DLSetting
        {
            get { return _DLSetting; }
            set { _DLSetting = value; }
        }

        //Scanner Object handle
        public void SetScanner(ref Scanner scanner)
        {
            // The handler is added before any rows exist, so it also covers the child panels added
            // later. Because ChangeItemSelectedEventMD is routed, each Modify Data request reaches
            // OnSummaryMenuLeftChangeItemRequest here.
            this.AddHandler(NGConfigScannerParameterPanel.ChangeItemSelectedEventMD, new RoutedEventHandler(OnSummaryMenuLeftChangeItemRequest));
            this.DOMScannerObj = scanner;

            // The order matters: the cable cache must exist before the rows are built and the
            // status pass runs, because the status pass shows cable titles through that cache.
            CasheCableSettings();
            ArrangeConfigSummaryItems();
            UpdateConfigurationSummary();
        }

        /// <summary>
        /// Creates only the Symbologies, Cable and General panels, and only when the scanner has a
        /// group with that upper-cased name that is not HIDDEN. A group with none of these names is
        /// skipped here and gets a row later in ArrangeConfigSummaryItems.
        /// </summary>
        private void InitParamMembers()
        {
            try
            {
            // Any exception stops the loop and is swallowed by the empty catch. A panel whose
            // group comes after the failing entry then stays null and its row is simply left out.
            for(int i = 0; i < DOMScannerObj.ScannerParameters.Count; ++i)
            {
                // The check compares the runtime type name as a string before the as-cast, so only
                // items whose exact type is MeltaLor.ParameterGroup are considered.
                if (DOMScannerObj.ScannerParameters[i].Item.GetType().ToString() == "MeltaLor.ParameterGroup")
                {
                    ParameterGroup dataGroup = DOMScannerObj.ScannerParameters[i].Item as ParameterGroup;
                    if ((dataGroup != null) && (!dataGroup.Name.ToUpper().Equals("HIDDEN")))
                    {
                        switch (dataGroup.Name.ToUpper())
                        {
                            case "SYMBOLOGIES":
                                _ScannerParamSymbologies = new NGConfigScannerParameterPanel();
                                break;
                            case "CABLE":
                                _CableConn = new NGConfigCableConnectionPanel();
                                break;
                            case "GENERAL":
                                _ScannerParamGeneral = new NGConfigScannerParameterPanel();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rows appear in this order: Name and Notes, Cable, Symbologies, Modify Data, then one row
        /// per remaining group in scanner order, then General, Print Options and Load and Print.
        /// Example: with groups CABLE, IMAGING and GENERAL and no modify-data support, the indexes
        /// are NameNotes 0, CableConn 1, Imaging 2 (held in DynamicContent), General 3,
        /// PrintOptions 4 and LoadAndPrint 5.
        /// </summary>
        private void ArrangeConfigSummaryItems()
        {
            // Both maps are replaced on every call, so the index lookups only describe rows added
            // during this call.
            DynamicContent = new Dictionary<int, int>();
            FullContent = new Dictionary<GlobalEnumerations.ConfigurationGenericActions, int>();

            InitParamMembers();

            // The Name and Notes row is added unconditionally as the first item.
            // SetFactoryDefaultsState and the name setters use _NameAndNotes without a null check,
            // so they depend on this line having run.
            _NameAndNotes = new NGConfigNameAndNotesPanel();
            lvSummaryList.Items.Add(_NameAndNotes);
            FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.NameNotes, lvSummaryList.Items.IndexOf(_NameAndNotes));

            if(_CableConn !=null)
            {
                lvSummaryList.Items.Add(_CableConn);
                FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.CableConn, lvSummaryList.Items.IndexOf(_CableConn));
            }
           
             if (_ScannerParamSymbologies != null)
             {
                 _ScannerParamSymbologies.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.SymbologiesBarCodeT_Message, 
                                                        NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message,
                                                        NGConfigTabContent.Properties.NGConfigTabContentRes.EnableDisableTheSca_Message);
                 lvSummaryList.Items.Add(_ScannerParamSymbologies);
                 FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.Symbologies, lvSummaryList.Items.IndexOf(_ScannerParamSymbologies));
             }

             // The Modify Data row is created when any one of the four support flags is set.
             // Without this row, UpdateModifyData and the ModifyData, TriggerMode and LargeTrigger
             // status updates do nothing.
             if (DOMScannerObj.IsADFSupported || DOMScannerObj.IsDLSupported || DOMScannerObj.IsMDFSupported || DOMScannerObj.IsUDISupported)
             {
                 _ScannerParamModifyData = new NGConfigScannerParameterPanel();
                 _ScannerParamModifyData.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.ModifyData,
                                                       NGConfigTabContent.Properties.NGConfigTabContentRes.NoRules,
                                                       NGConfigTabContent.Properties.NGConfigTabContentRes.ForCompatibilityWith_Message);
                 lvSummaryList.Items.Add(_ScannerParamModifyData);
                 FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.ModifyData, lvSummaryList.Items.IndexOf(_ScannerParamModifyData));
             }
                  
             // This second pass over the parameters adds a row for each group that has no fixed
             // panel.
             for(int i = 0; i < DOMScannerObj.ScannerParameters.Count; ++i)
             {
                 if (DOMScannerObj.ScannerParameters[i].Item.GetType().ToString() == "MeltaLor.ParameterGroup")
                  {
                      ParameterGroup dataGroup = DOMScannerObj.ScannerParameters[i].Item as ParameterGroup;
                      // HIDDEN is skipped, and SYMBOLOGIES, GENERAL and CABLE are skipped because
                      // they already have fixed rows.
                      if ((dataGroup != null) && (!dataGroup.Name.ToUpper().Equals("HIDDEN")) && (!dataGroup.Name.ToUpper().Equals("SYMBOLOGIES")) && (!dataGroup.Name.ToUpper().Equals("GENERAL")) && (!dataGroup.Name.ToUpper().Equals("CABLE")))
                      {
                          if (dataGroup.Name.ToUpper().Equals("IMAGING"))
                          {
                              // The Imaging and Bluetooth rows take their first text from resource
                              // strings rather than dataGroup.Title. UpdateConfigurationSummary
                              // passes those same resource strings when it looks these rows up by
                              // title.
                              NGConfigScannerParameterPanel imagingPanel = new NGConfigScannerParameterPanel();
                              imagingPanel.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.Imaging,
                                                         NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message,
                                                         NGConfigTabContent.Properties.NGConfigTabContentRes.ImagingSettingsLikeI_Message);
                              lvSummaryList.Items.Add(imagingPanel);
                              // The row is stored as index and hash code; GetItemTitle later maps
                              // the hash back to this row. The local variable is cleared, but the
                              // panel itself stays in the list.
                              DynamicContent.Add(lvSummaryList.Items.IndexOf(imagingPanel), imagingPanel.GetHashCode());
                              imagingPanel = null;
                          }
                          else if (dataGroup.Name.ToUpper().Equals("BLUETOOTH"))
                          {
                              NGConfigScannerParameterPanel bluetoothPanel = new NGConfigScannerParameterPanel();
                              bluetoothPanel.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.WirelessBluetooth, 
                                                           NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message,
                                                           NGConfigTabContent.Properties.NGConfigTabContentRes.SettingsLikeRadioCha_Message);
                              lvSummaryList.Items.Add(bluetoothPanel);
                              DynamicContent.Add(lvSummaryList.Items.IndexOf(bluetoothPanel), bluetoothPanel.GetHashCode());
                              bluetoothPanel = null;
                          }
                          else
                          {
                              NGConfigScannerParameterPanel defaultPanel = new NGConfigScannerParameterPanel();
                              // Any other group is labelled with its own Title and Description, so
                              // the status lookup for it has to use the same Title.
                              defaultPanel.SetTextValues(dataGroup.Title,
                                                         NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message,
                                                         dataGroup.Description);
                              lvSummaryList.Items.Add(defaultPanel);
                              DynamicContent.Add(lvSummaryList.Items.IndexOf(defaultPanel), defaultPanel.GetHashCode());
                              defaultPanel = null;
                          }
                      }
                  }
             }
             // General is added after the dynamic rows so that it sits below them.
             if(_ScannerParamGeneral != null)
             {
                 _ScannerParamGeneral.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.General, 
                                                    NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message, 
                                                    NGConfigTabContent.Properties.NGConfigTabContentRes.AdditionalSettingsLi_Message);
                 lvSummaryList.Items.Add(_ScannerParamGeneral);
                 FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.General, lvSummaryList.Items.IndexOf(_ScannerParamGeneral));
             }

             // Print Options and Load and Print are always added, with a single space as their
             // second text.
             _ScannerParamPrintOptions = new NGConfigScannerParameterPanel();
             _ScannerParamPrintOptions.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.PrintingOptions, 
                                                     " ", 
                                                     NGConfigTabContent.Properties.NGConfigTabContentRes.PrintingAndPaperOpti_Message);
             lvSummaryList.Items.Add(_ScannerParamPrintOptions);
             FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.PrintOptions, lvSummaryList.Items.IndexOf(_ScannerParamPrintOptions));


             _ScannerParamLoadAndPrint = new NGConfigScannerParameterPanel();
             _ScannerParamLoadAndPrint.SetTextValues(NGConfigTabContent.Properties.NGConfigTabContentRes.LoadAndPrint, 
                                                     " ",
                                                     NGConfigTabContent.Properties.NGConfigTabContentRes.FromHereYouCanProgra_Message);
             lvSummaryList.Items.Add(_ScannerParamLoadAndPrint);
             FullContent.Add(GlobalEnumerations.ConfigurationGenericActions.LoadAndPrint, lvSummaryList.Items.IndexOf(_ScannerParamLoadAndPrint));

        }

        /// <summary>
        /// Adjusts the SYMBOLOGIES group's VariationFromDefault count by one, based on whether the
        /// preferred-symbol setting is at its default. ChangedByPS records that this method made
        /// the change, so only this method's own increment is ever taken back.
        /// </summary>
        private void UpdatePSVariationFromDefault()
        {
            if (DOMScannerObj.MDFParameterCat != null)
            {
                if ((DOMScannerObj.MDFParameterCat.IsValid) && (DOMScannerObj.MDFParameterCat.PreferredSymbol != null) && (DOMScannerObj.RawParameterGroups.ContainsKey("SYMBOLOGIES")))
                {
                    RawParameterGroup temp = DOMScannerObj.RawParameterGroups["SYMBOLOGIES"];
                    if (temp != null)
                    {
                        // Example: with the count at 0 and the preferred symbol not at its
                        // default, the count becomes 1 and the flag is set. When the setting
                        // returns to default, the count goes back to 0. If other changes had
                        // already made the count 2, nothing is added, the flag stays false, and no
                        // decrement follows later.
                        if (!DOMScannerObj.MDFParameterCat.IsPSDefault())
                        {
                            if (temp.VariationFromDefault == 0)
                            {
                                temp.VariationFromDefault += 1;
                                temp.ChangedByPS = true;                               
                            }
                        }
                        else
                        {
                            if ((temp.VariationFromDefault > 0) && (temp.ChangedByPS == true))
                            {
                                temp.VariationFromDefault -= 1;
                                temp.ChangedByPS = false;                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each raw group's VariationFromDefault count is read, and a count of 0 means factory
        /// default. The result goes through SetFactoryDefaultsState to the panel that matches the
        /// group's category. After the loop, the name, cable and modify-data rows are refreshed
        /// from the scanner.
        /// </summary>
        public void UpdateConfigurationSummary()
        {
            foreach (var item in DOMScannerObj.RawParameterGroups.Values)
            {
                if (item.CategoryName.ToUpper() == "CABLE")
                {
                    // The cable row counts as default only when the configured cable map matches
                    // the default map and the group count is also 0. A mismatch forces the row to
                    // custom whatever the count is.
                    if (DOMScannerObj.ConfiguredCables.EqualSortedDict<Int32, String>(DOMScannerObj.DefaultCables))
                    {
                        SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.CableConn, item.VariationFromDefault == 0 ? true : false, item.Title);
                    }
                    else
                    {
                        SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.CableConn, false, item.Title);
                    }
                }
                else if (item.CategoryName.ToUpper() == "SYMBOLOGIES")
                {
                    // Both adjustments change the SYMBOLOGIES count, so they must run before
                    // item.VariationFromDefault is read on the next line.
                    UpdatePSVariationFromDefault();
                    ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref DOMScannerObj);
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.Symbologies, item.VariationFromDefault == 0 ? true : false, item.Title);
                }
                else if (item.CategoryName.ToUpper() == "GENERAL")
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.General, item.VariationFromDefault == 0 ? true : false, item.Title);
                }
                else if (item.CategoryName.ToUpper() == "IMAGING")
                {
                    // Imaging, Bluetooth and every other group all go through the ImgSettings
                    // case, which finds the dynamic row whose title matches the title passed here.
                    // Imaging and Bluetooth pass the resource strings those rows were labelled
                    // with, and other groups pass item.Title.
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.ImgSettings, item.VariationFromDefault == 0 ? true : false, NGConfigTabContent.Properties.NGConfigTabContentRes.Imaging);
                }
                else if (item.CategoryName.ToUpper() == "BLUETOOTH")
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.ImgSettings, item.VariationFromDefault == 0 ? true : false, NGConfigTabContent.Properties.NGConfigTabContentRes.WirelessBluetooth);
                }
                else
                {
                    SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions.ImgSettings, item.VariationFromDefault == 0 ? true : false, item.Title);
                }
            }
            // These three run once after all groups, so their own results are not overwritten by
            // the loop.
            UpdateNameNotes();
            UpdateCableSettingsStatus();
            UpdateModifyData();
        }
        
        /// <summary>
        /// A factory-default state collapses the row's status marker, and a custom state makes it
        /// visible. Symbologies, General and the dynamic rows also have their second text replaced
        /// with the default or custom description. An action with no case here, such as
        /// LoadAndPrint, changes nothing.
        /// </summary>
        public void SetFactoryDefaultsState(GlobalEnumerations.ConfigurationGenericActions CategoryModified, bool isFactoryDefault, string title)
        {
            Visibility status = Visibility.Visible;
            if (isFactoryDefault)
            {
                status = Visibility.Collapsed;
            }
            switch (CategoryModified)
            {
                // There is no null check here, so this case needs ArrangeConfigSummaryItems to
                // have run.
                case GlobalEnumerations.ConfigurationGenericActions.NameNotes:
                    _NameAndNotes.setStatus(status);   
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.CableConn:
                    if (_CableConn != null)
                    {
                        _CableConn.setStatus(status);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.Symbologies:
                    if (_ScannerParamSymbologies != null)
                    {
                        _ScannerParamSymbologies.setStatus(status);
                        _ScannerParamSymbologies.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.ModifyData:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.setStatus(status);
                    }
                    break;

                // TriggerMode and LargeTrigger both update the Modify Data row, just like
                // ModifyData.
                case GlobalEnumerations.ConfigurationGenericActions.TriggerMode:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.setStatus(status);
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.LargeTrigger:
                    if (_ScannerParamModifyData != null)
                    {
                        _ScannerParamModifyData.setStatus(status);
                    } 
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.General:
                    if (_ScannerParamGeneral != null)
                    {
                        _ScannerParamGeneral.setStatus(status);
                        _ScannerParamGeneral.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                    }
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.PrintOptions:
                     // The Print Options panel is created on every build, so there is no null
                     // check here.
                     _ScannerParamPrintOptions.setStatus(status);
                    break;
                case GlobalEnumerations.ConfigurationGenericActions.ImgSettings:
                        // Every dynamic row whose title equals the given title is updated, and if
                        // no row matches, nothing changes. The list item at the stored index is
                        // cast to NGConfigScannerParameterPanel, which is valid because only such
                        // panels are stored in DynamicContent.
                        foreach (KeyValuePair<Int32, Int32> item in DynamicContent)
                        {
                            // GetItemTitle searches DynamicContent again for the first entry
                            // carrying this entry's hash code and returns that row's name, so each
                            // entry resolves to its own row's title.
                            if (GetItemTitle(item.Value) == title)
                            {
                                NGConfigScannerParameterPanel panel = new NGConfigScannerParameterPanel();
                                panel = (NGConfigScannerParameterPanel)lvSummaryList.Items[item.Key];
                                panel.setStatus(status);
                                panel.SetTextValues("", UpdateCategoryStatusDescription(isFactoryDefault), "");
                            }
                        }
                    break;
            }

        }

        /// <summary>
        /// Searches DynamicContent linearly for the first entry whose value equals HashCode and
        /// returns that row's GetItemName. An empty string is returned when no entry matches.
        /// </summary>
        public string GetItemTitle(Int32 HashCode)
        {
            string title = "";          
            foreach (KeyValuePair<Int32, Int32> item in DynamicContent)
            {
                if (item.Value == HashCode)
                {
                    NGConfigScannerParameterPanel temp = new NGConfigScannerParameterPanel();
                    temp = (NGConfigScannerParameterPanel)lvSummaryList.Items[item.Key];
                    title = temp.GetItemName();
                    break;
                }
            }
            return title;
        }

        /// <summary>
        /// Gives the second text line for the rows that show a status description: the factory
        /// default message or the custom settings message.
        /// </summary>
        private string UpdateCategoryStatusDescription(bool isFactoryDefault)
        {
            if (isFactoryDefault)
            {
                return NGConfigTabContent.Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message;
            }
            else
            {
                return NGConfigTabContent.Properties.NGConfigTabContentRes.CustomSettings;
            }
        }

        //Routed event Code
        public event RoutedEventHandler ChangeItemSelected
        {
            // The event is backed by the routed event below, so handlers attached with AddHandler
            // on any ancestor element also receive it as it bubbles up.
            add { AddHandler(ConfigStartContentItem.ChangeItemSelectedEvent, value); }
            remove { RemoveHandler(ConfigStartContentItem.ChangeItemSelectedEvent, value); }
        }

        /// <summary>
        /// The event is registered once per type with a bubbling strategy, so it travels from this
        /// control up through its ancestors.
        /// </summary>
        public static readonly RoutedEvent ChangeItemSelectedEvent =
             EventManager.RegisterRoutedEvent("ChangeItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigStartContentItem));

        //Event handler to handle the "Global" Generic action that a child control has to give to this procedure
         void OnSummaryMenuLeftChangeItemRequest(object sender, RoutedEventArgs e)
        {
             // A child's Modify Data request is forwarded only when ADF formatting exists, when DL
             // parsing exists and is supported, or when MDF formatting exists. Otherwise the
             // request is dropped.
             if ((this.DOMScannerObj.ADFParameterCat != null) || 
                 ((this.DOMScannerObj.DLParsingParameterCat != null) && (this.DOMScannerObj.DLParsingParameterCat.IsSupported == true)) ||
                 ((this.DOMScannerObj.MDFParameterCat != null))) 
             {
                 RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ModifyData);
             }
        }

         private void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
         {
             // The args carry the chosen action in ChangeItem, and this control is set as Source
             // so that listeners see the summary control as the origin.
             NGConfigChangeItemRoutedEventArgs args = new NGConfigChangeItemRoutedEventArgs();
             args.ChangeItem = AreaChoice;
             args.RoutedEvent = ConfigStartContentItem.ChangeItemSelectedEvent;
             args.Source = this;
             RaiseEvent(args);
         }

         /// <summary>
         /// Uses the default cable map when the cable setting is at factory default and the
         /// configured map otherwise. Nothing happens when there is no cable row.
         /// </summary>
         private void UpdateCableSettingsStatus()
         {
             if (_CableConn != null)
             {
                 if (IsCableSettingFactoryDefault())
                 {
                     this.ShowCablesNameText(DOMScannerObj.DefaultCables);
                 }
                 else
                 {
                     this.ShowCablesNameText(DOMScannerObj.ConfiguredCables);
                 }
             }          
         }

         /// <summary>
         /// Returns true only when parameter "135" exists and its default and current values are
         /// equal after both pass through FillBuffer. If that key is missing, the result is false.
         /// </summary>
         private bool IsCableSettingFactoryDefault()
         {
             bool retVal = false;
             if (DOMScannerObj.RawParameterDictionary.ContainsKey("135"))
             {
                 string defValues = DOMScannerObj.RawParameterDictionary["135"].DefaultValue.Value;
                 string curValues = DOMScannerObj.RawParameterDictionary["135"].CurrentValue.Value;
                 defValues = DorriLia.ApplicationManager.GetManager().FillBuffer(defValues);
                 curValues = DorriLia.ApplicationManager.GetManager().FillBuffer(curValues);
                 // The default cable list is built from the default value before the comparison,
                 // and it is used only when the values match.
                 Dictionary<String, List<String>> defaultCables = ApplicationManager.GetManager().AddDefaultCables(defValues, DOMScannerObj);
                 retVal = defValues == curValues;
                 if (retVal)
                 {
                     int i = 0;
                     // When the setting is at default, configured slots 0, 1, 2 and so on are
                     // overwritten in turn with the default cable names, with NUL characters
                     // trimmed from both ends. Only slots that already exist are written, and no
                     // new keys are added.
                     foreach (KeyValuePair<String, List<String>> item in defaultCables)
                     {
                         if (DOMScannerObj.ConfiguredCables.ContainsKey(i))
                         {
                             DOMScannerObj.ConfiguredCables[i] = item.Key.Trim(new char[] { '\u0000' });
                         }
                         ++i;
                     }
                 }
             }
             return retVal;
         }

        /// <summary>
        /// Fills the cable rows 2, 3 and 4 of the cable panel from cable slots 1, 2 and 3. The
        /// passed dictionary is compacted in place, so the scanner's own map changes too. Any
        /// exception is swallowed, and rows already updated before the failure keep their new
        /// values.
        /// </summary>
        private void ShowCablesNameText(SortedDictionary<Int32, String> cables)
        {
            try
            {
                // This is a single compaction pass. Example: slots {1:"", 2:"A", 3:"B"} become
                // {1:"A", 2:"B", 3:""}. A missing key 1, 2 or 3 throws KeyNotFoundException, which
                // the catch below absorbs.
                if ((cables[1] == "") && (cables[2] != ""))
                {
                    cables[1] = cables[2];
                    cables[2] = "";
                }

                if ((cables[2] == "") && (cables[3] != ""))
                {
                    cables[2] = cables[3];
                    cables[3] = "";                  
                }

                // Rows 3 and 4 are only considered after slot 1 is filled, so a later slot never
                // shows without the ones before it.
                if (cables[1].Trim() != "")
                {
                    // A first cable that is not in the cache aborts the whole update through the
                    // catch, leaving all three rows untouched.
                    if (!_ConfiguredCablesCashe.ContainsKey(cables[1]))
                    {
                        throw new Exception("cable not found");
                    }

                    // The cable that matches RebootDefaultCable gets the tbkSetAsRebootDefault
                    // label and a " *" suffix on its title. Other cables are passed a null label.
                    if (cables[1].Trim().Equals(DOMScannerObj.RebootDefaultCable))
                    {
                        _CableConn.UpdateCableConnections(tbkSetAsRebootDefault.Text, (_ConfiguredCablesCashe[cables[1]] + " *"), true, 2);
                    }
                    else
                    {
                        _CableConn.UpdateCableConnections(null, _ConfiguredCablesCashe[cables[1]], true, 2);
                    }

                    // Unlike slot 1, an unknown name in slot 2 or 3 does not throw. That row is
                    // cleared instead, with the flag false and empty text.
                    if ((cables[2].Trim() != "") && (_ConfiguredCablesCashe.ContainsKey(cables[2])))
                    {
                        if (cables[2].Trim().Equals(DOMScannerObj.RebootDefaultCable))
                        {
                            _CableConn.UpdateCableConnections(tbkSetAsRebootDefault.Text, (_ConfiguredCablesCashe[cables[2]] + " *"), true, 3);
                        }
                        else
                        {
                            _CableConn.UpdateCableConnections(null, _ConfiguredCablesCashe[cables[2]], true, 3);
                        }

                        if ((cables[3].Trim() != "") && (_ConfiguredCablesCashe.ContainsKey(cables[3])))
                        {
                            if (cables[3].Trim().Equals(DOMScannerObj.RebootDefaultCable))
                            {
                                _CableConn.UpdateCableConnections(tbkSetAsRebootDefault.Text, (_ConfiguredCablesCashe[cables[3]] + " *"), true, 4);
                            }
                            else
                            {
                                _CableConn.UpdateCableConnections(null, _ConfiguredCablesCashe[cables[3]], true, 4);
                            }
                        }
                        else
                        {
                            _CableConn.UpdateCableConnections(null, "", false, 4);
                        }
                    }
                    else
                    {
                        // When slot 2 is empty or unknown, both following rows are cleared, so
                        // nothing shows after a gap.
                        _CableConn.UpdateCableConnections(null, "", false, 3);
                        _CableConn.UpdateCableConnections(null, "", false, 4); 
                    }
                }
                else 
                {
                    // With no first cable, all three rows are cleared.
                    _CableConn.UpdateCableConnections(null, "", false, 2);
                    _CableConn.UpdateCableConnections(null, "", false, 3);
                    _CableConn.UpdateCableConnections(null, "", false, 4);
                }
            }
            catch (Exception) 
            {
            }
        }

        /// <summary>
        /// Builds the name-to-title cable cache and compacts the scanner's configured cables in
        /// place, using the same single pass as ShowCablesNameText. Unlike that method it has no
        /// catch, so a missing slot key raises out of SetScanner.
        /// </summary>
        private void CasheCableSettings()
        {
            if (_ConfiguredCablesCashe == null)
            {
                _ConfiguredCablesCashe = new SortedDictionary<string, string>();
            }

            if ((DOMScannerObj.ConfiguredCables[1] == "") && (DOMScannerObj.ConfiguredCables[2]!=""))
            {
                DOMScannerObj.ConfiguredCables[1] = DOMScannerObj.ConfiguredCables[2];
                DOMScannerObj.ConfiguredCables[2] = "";
            }

            if ((DOMScannerObj.ConfiguredCables[2] == "") && (DOMScannerObj.ConfiguredCables[3]!=""))
            {
                DOMScannerObj.ConfiguredCables[2] = DOMScannerObj.ConfiguredCables[3];
                DOMScannerObj.ConfiguredCables[3] = "";
            }

            for (int i = 0; i < DOMScannerObj.ScannerParameters.Count; ++i)
            {
                ParameterGroup dataGroup = DOMScannerObj.ScannerParameters[i].Item as ParameterGroup;
                // Only a group named CABLE whose UIType is CATEGORY is searched. Inside it, only
                // child groups with UIType CABLE are searched, and each of their child groups adds
                // one cache entry.
                if ((dataGroup != null) && (dataGroup.Name.ToUpper() == "CABLE") && (dataGroup.UIType.ToUpper() == "CATEGORY"))
                {
                    foreach (ParameterItem pi in dataGroup.Items)
                    {
                        if (pi.ItemType == GlobalEnumerations.NGItemTypes.Group)
                        {
                            ParameterGroup pg = pi.Item as ParameterGroup;
                            if ((pg != null) && (pg.UIType.ToUpper() == "CABLE"))
                            {
                                foreach (ParameterItem p in pg.Items)
                                {
                                    ParameterGroup internalPg = p.Item as ParameterGroup;
                                    // For duplicate names the first title found is kept, and later
                                    // ones are ignored.
                                    if ((internalPg != null) && (!_ConfiguredCablesCashe.ContainsKey(internalPg.Name)))
                                    {
                                        _ConfiguredCablesCashe.Add(internalPg.Name, internalPg.Title);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        //Update Name & Notes

        private void UpdateNameNotes()
        {
            // Each setter fills one or two of setText's four positions and passes null for the
            // rest. The file name call runs after the notes call and also writes the second
            // position, and only the file name part of ConfigFileName is shown.
            SetConfigNameText(DOMScannerObj.ConfigName);
            SetNotesText(DOMScannerObj.Notes);
            SetVersionText(DOMScannerObj.ConfigFileVersion);
            SetWindowsFileName(System.IO.Path.GetFileName(DOMScannerObj.ConfigFileName));
        }

        private void SetWindowsFileName(string WindowsFileName)
        {
            _NameAndNotes.setText(null, WindowsFileName, null, null);
        }

        private void SetConfigNameText(string FileName)
        {
            _NameAndNotes.setText(FileName, null, null, null);
        }

        private void SetNotesText(string Notes)
        {
            // The notes text is passed in both the second and third positions.
            _NameAndNotes.setText(null,Notes,Notes,null);
        }

        public void SetVersionText(string Version)
        {
            _NameAndNotes.setText(null, null, null, Version);
        }

        //Modify Data Section Update

        private void UpdateModifyData()
        {
            // The row is first reset to No Rules with the marker collapsed. ADF then sets the text
            // and state. The MDF, UDI and DL checks can afterwards only switch the row to custom,
            // never back to default.
            if (_ScannerParamModifyData != null)
            {
                _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.NoRules, "");
                _ScannerParamModifyData.setStatus(Visibility.Collapsed);

                // For No Rules, Append Enter and Append Tab, the row is default only when that
                // setting equals GetSimpleFormattingDefaultValue. Any other ADF setting counts as
                // custom.
                if (DOMScannerObj.ADFParameterCat != null)
                {
                    switch (DOMScannerObj.ADFParameterCat.ADFSetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.NoRules:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.NoRules, "");
                            if (this.DOMScannerObj.GetSimpleFormattingDefaultValue() == GlobalEnumerations.DataFormattingSettings.NoRules)
                            {
                                _ScannerParamModifyData.setStatus(Visibility.Collapsed); // Factory Default
                            }
                            else
                            {
                                _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                            }
                            break;

                        case GlobalEnumerations.DataFormattingSettings.AppendEnter:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.AppendAnEnterKey, "");
                            if (this.DOMScannerObj.GetSimpleFormattingDefaultValue() == GlobalEnumerations.DataFormattingSettings.AppendEnter)
                            {
                                _ScannerParamModifyData.setStatus(Visibility.Collapsed); // Factory Default
                            }
                            else
                            {
                                _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                            }
                            // Append Enter and Append Tab return at this point, skipping the MDF,
                            // UDI and DL checks. Example: with ADF set to Append Enter and MDF set
                            // to partial match, the row still shows the Append Enter text. No
                            // Rules and the default case use break, so those checks still run.
                            return;

                        case GlobalEnumerations.DataFormattingSettings.AppendTab:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.AppendATabKey, "");
                            if (this.DOMScannerObj.GetSimpleFormattingDefaultValue() == GlobalEnumerations.DataFormattingSettings.AppendTab)
                            {
                                _ScannerParamModifyData.setStatus(Visibility.Collapsed); // Factory Default
                            }
                            else
                            {
                                _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                            }
                            return;

                        default:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.CustomSettings, "");
                            _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                            break;
                    }
                }

                if (DOMScannerObj.MDFParameterCat != null)
                {
                    // Only the three barcode-match formats listed here mark the row as custom, and
                    // any other MDF setting leaves it as ADF set it.
                    switch (this.DOMScannerObj.MDFParameterCat.MDFSetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.BCPartialMatchTruncation_Format:
                        case GlobalEnumerations.DataFormattingSettings.BCFullMatchTruncation_Format:
                        case GlobalEnumerations.DataFormattingSettings.BCPartialMatch_Format:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.CustomSettings, "");
                            _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                            break;
                    }
                }

                if (DOMScannerObj.UdiParameterCat != null)
                {
                    // Only the FN1 and FN2 start variants listed here mark the row as custom.
                    switch (this.DOMScannerObj.UdiParameterCat.UDISetting)
                    {
                        case GlobalEnumerations.DataFormattingSettings.StartFromFN1:
                        case GlobalEnumerations.DataFormattingSettings.StartFromFN1_IncTime:
                        case GlobalEnumerations.DataFormattingSettings.StartFromFN1_IncYear:
                        case GlobalEnumerations.DataFormattingSettings.StartFromFN2_IncTime:
                        case GlobalEnumerations.DataFormattingSettings.StartFromFN2_IncYear:
                            _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.CustomSettings, "");
                            _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                            break;
                    }
                }

                if (DOMScannerObj.DLParsingParameterCat != null)
                {
                    // DL settings count only when DL parsing is supported, and then only DL2DB and
                    // DL3DB mark the row as custom.
                    if (DOMScannerObj.DLParsingParameterCat.IsSupported == true)
                    {
                        switch (this.DOMScannerObj.DLParsingParameterCat.DLSetting)
                        {
                            case GlobalEnumerations.DataFormattingSettings.DL2DB:
                            case GlobalEnumerations.DataFormattingSettings.DL3DB:
                                _ScannerParamModifyData.SetTextValues("", NGConfigTabContent.Properties.NGConfigTabContentRes.CustomSettings, "");
                                _ScannerParamModifyData.setStatus(Visibility.Visible); // Custom
                                break;
                        }
                    }
                }
            }
        }
      }
}
