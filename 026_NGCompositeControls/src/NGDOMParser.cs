/*
 * Builds WPF controls for scanner configuration pages from a tree of ParameterItem nodes and keeps
 * those controls in step with the scanner's parameter values. The DOMParser overloads walk the
 * tree recursively. They choose a layout from each group's UIType and place the controls into
 * StackPanels, cable tabs, visual combos or master-detail views. CreateParamList walks the same
 * tree to build a second set of controls that is never placed on a page and that feeds
 * SearchItems. Both paths register controls by parameter ID in shared dictionaries. Later Update
 * and Reset calls find controls there and push current values from DOMScannerObj or from a
 * supplied dictionary into them. When CreateParamList runs before a page is parsed, the page
 * control replaces the search control in the full list while SearchItems keeps the search one, so
 * several update methods use one copy as the source for the other.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MeltaLor;
using NGVendor;
using NGCompositeControls.Properties;

namespace NGCompositeControls
{
    /// <summary>
    /// This class parse and create all UI elements for config pages
    /// according to the parameter provided.
    /// </summary>
    public class NGDOMParser
    {
        #region Private Members

        /// <summary>
        /// Scanner DOM 
        /// </summary>
        private Scanner DOMScannerObj;

        /// <summary>
        /// Connected Scanner
        /// </summary>
        private RSMScanner ConnectedScanner;

        /// <summary>
        /// Element container
        /// </summary>
        private NGUIElement _UIElementsObj;

        /// <summary>
        /// Control Dictionary for the configurable items.
        /// </summary>
        private Dictionary<string, UIElement> _UIElementsDictionary = new Dictionary<string, UIElement>();

        /// <summary>
        /// Control Dictionary for the all items.
        /// </summary>
        private Dictionary<string, UIElement> _UIElementsDictionary_FullList = new Dictionary<string, UIElement>();

        /// <summary>
        /// List of Parameters in cable tab
        /// </summary>
        private Dictionary<string, List<string>> CableParamList = new Dictionary<string, List<string>>();

        /// <summary>
        /// Config Search Items
        /// </summary>
        private ObservableCollection<ConfigSearchItem> searchItems = new ObservableCollection<ConfigSearchItem>();

        /// <summary>
        /// Code length items
        /// </summary>
        private Dictionary<string, string> CodeLengthBoxItems = new Dictionary<string, string>();
        #endregion

        #region canstructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NGDOMParser"/> class.
        /// </summary>
        public NGDOMParser()
        {
            // Only the control factory is created here. DOMScannerObj and ConnectedScanner stay
            // null, and the factory's description-icon event is not forwarded to
            // showParameterDescription.
            _UIElementsObj = new NGUIElement();
        }
      
        /// <summary>
        /// Initializes a new instance of the <see cref="NGDOMParser"/> class.
        /// </summary>
        /// <param name="DOMScannerObj">The DOM scanner obj.</param>
        public NGDOMParser(Scanner DOMScannerObj, RSMScanner ConnectedScanner)
        {
            _UIElementsObj = new NGUIElement();
            // Controls built by the factory report description-icon clicks through this event.
            // ShowParameterDescription_DOMParser re-raises each click as showParameterDescription,
            // so listeners on this class receive the clicked Parameter without knowing about the
            // factory.
            _UIElementsObj.parameterDescriptionsIconClicked += new NGUIElement.ParameterDescriptionsIconClicked(ShowParameterDescription_DOMParser);
            // DOMScannerObj is the data source for RawParameterDictionary,
            // ConfigOptionsDictionary, DecodeImageConfiguration and MDFParameterCat, which the
            // build and update methods read. ConnectedScanner is passed only to scan-tone controls
            // in CreateCustomScanTone.
            this.DOMScannerObj = DOMScannerObj;
            this.ConnectedScanner = ConnectedScanner;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Gets or sets the search items.
        /// </summary>
        /// <value>
        /// The search items.
        /// </value>
        public ObservableCollection<ConfigSearchItem> SearchItems
        {
            // Entries are added by CreateParameter(ParameterItem), SetSDIValues,
            // CreateCodeLengthBox and CreateCustomScanTone. The update methods find entries by
            // ElementID with First or FirstOrDefault, so when two entries share an ID, only the
            // earlier one is ever updated. Assigning a new collection through the setter makes
            // later lookups and additions use that collection.
            get { return searchItems; }
            set { searchItems = value; }
        }
 
        /// <summary>
        /// Adds the cable tab.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public List<string> AddCableTab(string ID)
        {
            // CableParamList is filled only by CreateParamList in cable mode and maps a parameter
            // ID to a two-item list: the cable group name, then its title. The list returned is
            // the stored instance, so changing it changes the recorded entry.
            if(CableParamList.ContainsKey(ID))
                return CableParamList[ID];
            // Null means the ID was not recorded in cable mode. This covers parameters outside a
            // CABLE group and any lookup made before CreateParamList has run.
            return null;
        }
        /// <summary>
        /// Updates the scan tone elements.
        /// </summary>
        /// <param name="paramID">The parameter ID.</param>
        public void UpdateScanToneElements(string paramID, bool IsSearchPage)
        {
            // Every failure, including First finding no match for paramID, lands in the empty
            // catch. An unknown ID therefore leaves every control unchanged and does not reach the
            // caller.
            try
            {
                if (IsSearchPage)
                {
                    // Where plus First over the dictionary pairs throws InvalidOperationException
                    // when the key is absent, instead of returning null. The control found is the
                    // one most recently registered for the ID, which is the page copy when a page
                    // was parsed after CreateParamList.
                    UIElement item = _UIElementsDictionary_FullList.Where(a => a.Key == paramID).First().Value;
                    
                    // The type is matched by the suffix of its full type name. The scan-tone
                    // control receives the parameter's current value as its name, together with
                    // its own file-length string passed back unchanged.
                    if (item != null && item.GetType().ToString().EndsWith("NGCustomScanTone"))
                    {
                        (item as NGCustomScanTone).UpdateScantoneName(DOMScannerObj.RawParameterDictionary[paramID].CurrentValue.Value, (item as NGCustomScanTone).GetFileLengthAsString());
                    }
                }
                else
                {
                    // This side refreshes the SearchItems copy by delegating with IsPrintOption
                    // false. UpdateUIElementsForSearch then reads RawParameterDictionary, and for
                    // a scan tone it makes the same UpdateScantoneName call as the branch above.
                    ConfigSearchItem item = SearchItems.Where(a => a.ElementID == paramID).First();
                    if (item != null)
                    {
                        UpdateUIElementsForSearch(item, false);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Updates the SDI control.
        /// </summary>
        /// <param name="paramID">The parameter ID.</param>
        public void UpdateSDIControl(string paramID, bool IsSearchPage)
        {
            
            // The routing works like UpdateScanToneElements, but the displayed data comes from
            // DecodeImageConfiguration rather than the parameter dictionary. paramID only selects
            // which control is refreshed, and failures are swallowed by the empty catch.
            try
            {
                if (IsSearchPage)
                {
                    UIElement item = _UIElementsDictionary_FullList.Where(a => a.Key == paramID).First().Value;
                    // The caption text comes from GetStateOfCodeSelection and the changed marker
                    // from IsSDICodeTypeChanged. CreateSlowestDecodeCodeList,
                    // UpdateUIElementsForSearch and UpdateUIElementsForVariants make the same pair
                    // of calls, so every copy of the control shows the same state.
                    if (item != null && item.GetType().ToString().EndsWith("NGSDICodeSelectionList"))
                    {
                        (item as NGSDICodeSelectionList).SetCodetypeText(DOMScannerObj.DecodeImageConfiguration.GetStateOfCodeSelection());
                        (item as NGSDICodeSelectionList).UpdateDisplayValue(DOMScannerObj.DecodeImageConfiguration.IsSDICodeTypeChanged());
                    }
                }
                else
                {
                    // UpdateUIElementsForSearch has an NGSDICodeSelectionList branch that makes
                    // the same two DecodeImageConfiguration calls on the search copy.
                    ConfigSearchItem item = SearchItems.Where(a => a.ElementID == paramID).First();
                    if (item != null)
                    {
                        UpdateUIElementsForSearch(item, false);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Checks for code length updates.
        /// </summary>
        /// <param name="ParamID">The parameter ID.</param>
        public void CheckForCodeLengthUpdates(string ParamID)
        {
            // ParamID is expected to be the second range parameter of a code-length box, which is
            // a value in CodeLengthBoxItems. For example, a box built from parameters 100 and 101
            // stores the pair 100 to 101, so a call with 101 finds key 100. A call with 100 or
            // with an unknown ID makes First throw, the catch absorbs it, and nothing changes.
            try
            {
                string ItemKey = CodeLengthBoxItems.Where(a => a.Value == ParamID).First().Key;
                // CreateCodeLengthBox stores the first RANGE parameter's ID as the key, and that
                // ID stays empty when the first item was not a RANGE parameter. This check skips
                // such entries.
                if (!string.IsNullOrEmpty(ItemKey))
                {
                    // The search entry of a code-length box is keyed by the box's Tag, which is
                    // its first ID. The lookup therefore uses the key found above, not ParamID.
                    ConfigSearchItem item = SearchItems.Where(a => a.ElementID == ItemKey).First();
                    if (item != null && item.Element.GetType().ToString().EndsWith("NGCodeLengthBox"))
                    {
                        int index = 0;
                        // The selected combo option is read from the copy registered in the full
                        // list, normally the page copy. It is then applied to the search copy
                        // together with the second parameter's current value, so both copies show
                        // the same choice. The first-value argument is null. With no full-list
                        // entry the search copy is left as it is.
                        if (_UIElementsDictionary_FullList.ContainsKey(ItemKey))
                        {
                            index = (_UIElementsDictionary_FullList[ItemKey] as NGCodeLengthBox).GetSelectedComboOption();
                            (item.Element as NGCodeLengthBox).UpdateDisplayValue(null, DOMScannerObj.RawParameterDictionary[CodeLengthBoxItems[ItemKey]].CurrentValue.Value, index);    
                        }
                       
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Updates the UI elements for search.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="IsPrintOption">if set to <c>true</c> [is print option].</param>
        public void UpdateUIElementsForSearch(ConfigSearchItem item, bool IsPrintOption)
        {
            // Refreshes one search entry's control from the scanner DOM. With IsPrintOption true,
            // values come from ConfigOptionsDictionary and only the seven basic control types are
            // handled. With false, values come from RawParameterDictionary, and scan-tone, SDI and
            // code-length controls are handled as well. A missing key throws KeyNotFoundException,
            // which the empty catch absorbs.
            try
            {
                
                    // A null item throws NullReferenceException here. The catch absorbs it and no
                    // control changes.
                    UIElement _uiElement = item.Element;
                    int index = 0;
                    // Dispatch compares the full type name's suffix, and each branch then casts
                    // with as, relying on that match. A subclass whose name ends differently falls
                    // through every branch and is left untouched.
                    string _elementTypest = _uiElement.GetType().ToString();
                    if (IsPrintOption)
                    {
                        if (_elementTypest.EndsWith("NGCheckBoxExtended"))
                        {
                            (_uiElement as NGCheckBoxExtended).UpdateDisplayValue(DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGCheckBoxStandard"))
                        {
                            (_uiElement as NGCheckBoxStandard).UpdateDisplayValue(DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGComboBox"))
                        {
                            // A combo shows its current value as an option index, which is the
                            // position of CurrentValue among ParaValues.Keys, passed as a string.
                            // For example, with keys 0, 1 and 2 and a current value of 1, the loop
                            // stops at index 1 and sends "1". If no key matches,
                            // UpdateDisplayValue is not called and the control keeps its previous
                            // selection.
                            foreach (string key in DOMScannerObj.ConfigOptionsDictionary[item.ElementID].ParaValues.Keys)
                            {
                                if (key == DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value)
                                {
                                    (_uiElement as NGComboBox).UpdateDisplayValue(index.ToString());
                                    break;
                                }
                                index++;
                            }
                        }
                        else if (_elementTypest.EndsWith("NGListBox"))
                        {
                            (_uiElement as NGListBox).UpdateDisplayValue(DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGRadioList"))
                        {
                            // A radio list uses the same position lookup. The shared index starts
                            // at 0 and only one branch runs per call, so its count is never
                            // carried over.
                            foreach (string key in DOMScannerObj.ConfigOptionsDictionary[item.ElementID].ParaValues.Keys)
                            {
                                if (key == DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value)
                                {
                                    (_uiElement as NGRadioList).UpdateDisplayValue(index.ToString());
                                    break;
                                }
                                index++;
                            }
                        }
                        else if (_elementTypest.EndsWith("NGRangeBox"))
                        {
                            (_uiElement as NGRangeBox).UpdateDisplayValue(DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGTextBox"))
                        {
                            (_uiElement as NGTextBox).UpdateDisplayValue(DOMScannerObj.ConfigOptionsDictionary[item.ElementID].CurrentValue.Value);
                        }
                        
                    }
                    else
                    {
                        // The raw-parameter branch handles the same basic types as the print
                        // branch, plus the three composite controls below.
                        if (_elementTypest.EndsWith("NGCheckBoxExtended"))
                        {
                            (_uiElement as NGCheckBoxExtended).UpdateDisplayValue(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGCheckBoxStandard"))
                        {
                            (_uiElement as NGCheckBoxStandard).UpdateDisplayValue(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGComboBox"))
                        {
                            // This index must line up with the numbering in CreateParameter, which
                            // gives each option a running index while walking ParaValues.Values.
                            // The mapping therefore relies on Keys and Values enumerating in the
                            // same order.
                            foreach (string key in DOMScannerObj.RawParameterDictionary[item.ElementID].ParaValues.Keys)
                            {
                                if (key == DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value)
                                {
                                    (_uiElement as NGComboBox).UpdateDisplayValue(index.ToString());
                                    break;
                                }
                                index++;
                            }
                        }
                        else if (_elementTypest.EndsWith("NGListBox"))
                        {
                            (_uiElement as NGListBox).UpdateDisplayValue(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGRadioList"))
                        {
                            foreach (string key in DOMScannerObj.RawParameterDictionary[item.ElementID].ParaValues.Keys)
                            {
                                if (key == DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value)
                                {
                                    (_uiElement as NGRadioList).UpdateDisplayValue(index.ToString());
                                    break;
                                }
                                index++;
                            }
                        }
                        else if (_elementTypest.EndsWith("NGRangeBox"))
                        {
                            (_uiElement as NGRangeBox).UpdateDisplayValue(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGTextBox"))
                        {
                            (_uiElement as NGTextBox).UpdateDisplayValue(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value);
                        }
                        else if (_elementTypest.EndsWith("NGCustomScanTone"))
                        {
                            (_uiElement as NGCustomScanTone).UpdateScantoneName(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value, (_uiElement as NGCustomScanTone).GetFileLengthAsString());
                        }
                        else if (_elementTypest.EndsWith("NGSDICodeSelectionList"))
                        {
                            (_uiElement as NGSDICodeSelectionList).SetCodetypeText(DOMScannerObj.DecodeImageConfiguration.GetStateOfCodeSelection());
                            (_uiElement as NGSDICodeSelectionList).UpdateDisplayValue(DOMScannerObj.DecodeImageConfiguration.IsSDICodeTypeChanged());
                        }
                        else if (_elementTypest.EndsWith("NGCodeLengthBox"))
                        {
                            // item.ElementID is normally the box's first ID, so the combo
                            // selection is first taken from the full-list copy under that ID. If
                            // the ID is instead a second ID, its first ID is looked up in
                            // CodeLengthBoxItems and that copy is used. The selection stays 0 when
                            // neither is found. The current value of item.ElementID is passed as
                            // the first value, and null as the second.
                            int selectedComboOption = 0;
                            if (_UIElementsDictionary_FullList.ContainsKey(item.ElementID))
                            {
                                selectedComboOption = (_UIElementsDictionary_FullList[item.ElementID] as NGCodeLengthBox).GetSelectedComboOption();
                            }
                            else if (CodeLengthBoxItems.ContainsValue(item.ElementID))
                            {
                                // The ContainsValue check above guarantees a match. Without one,
                                // FirstOrDefault would return a default pair whose Key is null.
                                string key = CodeLengthBoxItems.FirstOrDefault(x => x.Value == item.ElementID).Key;
                                if (_UIElementsDictionary_FullList.ContainsKey(key))
                                {
                                    selectedComboOption = (_UIElementsDictionary_FullList[key] as NGCodeLengthBox).GetSelectedComboOption();
                                }
                            }
                            (_uiElement as NGCodeLengthBox).UpdateDisplayValue(DOMScannerObj.RawParameterDictionary[item.ElementID].CurrentValue.Value, null, selectedComboOption);
                        }
              


                    }
                
            }
            catch (Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Updates the properties.
        /// </summary>
        /// <param name="listToUpdate">The list to update.</param>
        public void UpdateProperties(Dictionary<string, GlobalEnumerations.ConfigurablePropertySettings> listToUpdate)
        {
            // Show sets IsEnabled to true and Hide sets it to false. Visibility is not changed, so
            // hidden items stay on screen but disabled. Keys without a full-list control are
            // ignored. The controls reached are the full-list copies, usually the page controls,
            // while UpdatePropertiesForSearch applies the same mapping to the search copies.
            foreach (KeyValuePair<string, GlobalEnumerations.ConfigurablePropertySettings> item in listToUpdate)
            {
                if (_UIElementsDictionary_FullList.ContainsKey(item.Key))
                {
                    UIElement uiElement = _UIElementsDictionary_FullList[item.Key];
                    GlobalEnumerations.ConfigurablePropertySettings setting = item.Value;
                    // Only the Show and Hide cases act. Any other setting value leaves the
                    // control's enabled state as it was.
                    switch (setting)
                    {
                        case GlobalEnumerations.ConfigurablePropertySettings.Show:
                            {
                                uiElement.IsEnabled = true;
                                break;
                            }
                        case GlobalEnumerations.ConfigurablePropertySettings.Hide:
                            {
                                uiElement.IsEnabled = false;
                                break;
                            }
                    }
                }
            }
            
        }

        /// <summary>
        /// Sets the preferred symbol to default.
        /// </summary>
        public void UpdatePreferredSymbolToDefault()
        {
            // The controls are looked up by the fixed keys 36200 and 36201, and 36201 is also the
            // key that CreateCodeList checks when it registers a code-type list. Each lookup is
            // separate, a missing key or a control of another type is skipped through the as-cast
            // null checks, and exceptions are swallowed.
            try
            {
                if (_UIElementsDictionary_FullList.ContainsKey("36200"))
                {
                    NGLinkCheckBox control = _UIElementsDictionary_FullList["36200"] as NGLinkCheckBox;
                    if(control != null)
                    {
                        control.Uncheck();
                        control.UpdateDisplayValue(false);        
                    }
                    
                }
                if (_UIElementsDictionary_FullList.ContainsKey("36201"))
                {
                    NGCodeTypeList control = _UIElementsDictionary_FullList["36201"] as NGCodeTypeList;
                    if(control != null)
                    {
                        // The whole DOM scanner object is handed over, so the list takes its
                        // default values from it rather than from this class.
                        control.SetDefaultValues(DOMScannerObj);    
                    }
                    

                }
            }
            catch(Exception Ex)
            {

            }
        }

        /// <summary>
        /// Updates the properties for search options.
        /// </summary>
        /// <param name="listToUpdate">The list to update.</param>
        public void UpdatePropertiesForSearch(Dictionary<string, GlobalEnumerations.ConfigurablePropertySettings> listToUpdate)
        {
            // FirstOrDefault returns null for IDs with no search entry, so those are skipped
            // without an exception. The Show and Hide handling matches UpdateProperties.
            foreach (KeyValuePair<string, GlobalEnumerations.ConfigurablePropertySettings> item in listToUpdate)
            {
                ConfigSearchItem searchItem = SearchItems.FirstOrDefault(a => a.ElementID == item.Key);
                if(searchItem != null)
                {
                    UIElement uiElement = searchItem.Element;
                    GlobalEnumerations.ConfigurablePropertySettings setting = item.Value;
                    switch (setting)
                    {
                        case GlobalEnumerations.ConfigurablePropertySettings.Show:
                            {
                                uiElement.IsEnabled = true;
                                break;
                            }
                        case GlobalEnumerations.ConfigurablePropertySettings.Hide:
                            {
                                uiElement.IsEnabled = false;
                                break;
                            }
                    }
                }
            }

        }

        /// <summary>
        /// Updates the UI elements for variants.
        /// </summary>
        /// <param name="parameterDictionary">The parameter dictionary.</param>
        public void UpdateUIElementsForVariants(Dictionary<string, Parameter> parameterDictionary)
        {
            // Applies the supplied parameter values to the full-list controls. The code-length
            // second value and the SDI state are exceptions: they are read from DOMScannerObj
            // instead of from the supplied dictionary. The whole loop sits in one try, so the
            // first exception stops updates for every parameter still left in the dictionary.
            try
            {
                foreach (Parameter parameter in parameterDictionary.Values)
                {
                    // A parameter with its own full-list control goes through type dispatch. A
                    // parameter that is only the second half of a code-length box has no full-list
                    // entry of its own and reaches the else-if branch below.
                    if (_UIElementsDictionary_FullList.ContainsKey(parameter.ID))
                    {
                        UIElement uiElement = _UIElementsDictionary_FullList[parameter.ID];
                        string _elementTypeupd = uiElement.GetType().ToString();
                        if (_elementTypeupd.EndsWith("NGCheckBoxExtended"))
                        {
                            (uiElement as NGCheckBoxExtended).UpdateDisplayValue(parameter.CurrentValue.Value);
                        }
                        else if (_elementTypeupd.EndsWith("NGCheckBoxStandard"))
                        {
                            (uiElement as NGCheckBoxStandard).UpdateDisplayValue(parameter.CurrentValue.Value);
                        }
                        else if (_elementTypeupd.EndsWith("NGComboBox"))
                        {
                            // The option index is found the same way as in
                            // UpdateUIElementsForSearch: the position of the current value among
                            // ParaValues.Keys. When nothing matches, no update is made.
                            int index = 0;
                            foreach(string key in parameter.ParaValues.Keys)
                            {
                                if(key == parameter.CurrentValue.Value)
                                {
                                    (uiElement as NGComboBox).UpdateDisplayValue(index.ToString());
                                    break;
                                }
                                index++;
                            }
                            
                        }
                        else if (_elementTypeupd.EndsWith("NGListBox"))
                        {
                            (uiElement as NGListBox).UpdateDisplayValue(parameter.CurrentValue.Value);
                        }
                        else if (_elementTypeupd.EndsWith("NGRadioList"))
                        {
                            int index = 0;
                            foreach (string key in parameter.ParaValues.Keys)
                            {
                                if (key == parameter.CurrentValue.Value)
                                {
                                    (uiElement as NGRadioList).UpdateDisplayValue(index.ToString());
                                    break;
                                }
                                index++;
                            }
                        }
                        else if (_elementTypeupd.EndsWith("NGRangeBox"))
                        {
                            (uiElement as NGRangeBox).UpdateDisplayValue(parameter.CurrentValue.Value);
                        }
                        else if (_elementTypeupd.EndsWith("NGTextBox"))
                        {
                            (uiElement as NGTextBox).UpdateDisplayValue(parameter.CurrentValue.Value);
                        }
                        else if (_elementTypeupd.EndsWith("NGCodeLengthBox"))
                        {
                            // The combo selection here flows from the search copy to the page
                            // copy, the reverse of CheckForCodeLengthUpdates. If no search entry
                            // exists for the ID, the page copy is not updated at all, and its
                            // first value stays as it was.
                            int index = 0;
                            ConfigSearchItem item = SearchItems.FirstOrDefault(a => a.ElementID == parameter.ID);
                            if(item != null)
                            {
                                index = (item.Element as NGCodeLengthBox).GetSelectedComboOption();
                                (uiElement as NGCodeLengthBox).UpdateDisplayValue(parameter.CurrentValue.Value, null, index);    
                            }
                            
                        }
                        else if (_elementTypeupd.EndsWith("NGSDICodeSelectionList"))
                        {
                            (uiElement as NGSDICodeSelectionList).SetCodetypeText(DOMScannerObj.DecodeImageConfiguration.GetStateOfCodeSelection());
                            (uiElement as NGSDICodeSelectionList).UpdateDisplayValue(DOMScannerObj.DecodeImageConfiguration.IsSDICodeTypeChanged());
                        }

                    }
                    else if (CodeLengthBoxItems.Values.Contains(parameter.ID))
                    {
                        // This branch covers a second range ID. For example, with the stored pair
                        // 100 to 101, parameter 101 gives the item key 100, and the control under
                        // 100 receives the second value from RawParameterDictionary[101] in the
                        // DOM, not parameter.CurrentValue. The combo index comes from the search
                        // copy when there is one and is 0 otherwise. Unlike the branch above, this
                        // one updates even without a search entry.
                        int index = 0;
                        string ItemKey = CodeLengthBoxItems.First(a => a.Value == parameter.ID).Key;
                        if (!string.IsNullOrEmpty(ItemKey))
                        {
                            if(_UIElementsDictionary_FullList.ContainsKey(ItemKey))
                            {
                                UIElement uiElement = _UIElementsDictionary_FullList[ItemKey];
                                if(uiElement.GetType().ToString().EndsWith("NGCodeLengthBox"))
                                {
                                    ConfigSearchItem item = SearchItems.FirstOrDefault(a => a.ElementID == ItemKey);
                                    if(item != null)
                                    {
                                        index = (item.Element as NGCodeLengthBox).GetSelectedComboOption();
                                    }
                                    (uiElement as NGCodeLengthBox).UpdateDisplayValue(null, DOMScannerObj.RawParameterDictionary[CodeLengthBoxItems[ItemKey]].CurrentValue.Value, index);
                                }
                                 
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Updates the status of the config elements.
        /// UPDATE_UI_ELEM_STATUS
        /// </summary>
        public void UpdateUIElements(Dictionary<string, Parameter> parameterDictionary)
        {
            // Only controls in _UIElementsDictionary are refreshed, meaning those placed on pages
            // since the last master-detail parse cleared it. Code-length, scan-tone and SDI
            // controls are not handled here. There is no try block, so a failed lookup or cast
            // inside a branch reaches the caller.
            foreach (Parameter parameter in parameterDictionary.Values)
            {
                if (_UIElementsDictionary.ContainsKey(parameter.ID))
                {
                    UIElement uiElement = _UIElementsDictionary[parameter.ID];
                    string _elementTypeup = uiElement.GetType().ToString();
                    if (_elementTypeup.EndsWith("NGCheckBoxExtended"))
                    {
                        (uiElement as NGCheckBoxExtended).UpdateDisplayValue(parameter.CurrentValue.Value);
                    }
                    else if (_elementTypeup.EndsWith("NGCheckBoxStandard"))
                    {
                        (uiElement as NGCheckBoxStandard).UpdateDisplayValue(parameter.CurrentValue.Value);
                    }
                    else if (_elementTypeup.EndsWith("NGLinkCheckBox"))
                    {
                        // A link checkbox is refreshed through an NGCheckBoxStandard cast. If the
                        // control is not an NGCheckBoxStandard, as yields null and it is skipped.
                        NGCheckBoxStandard linkCheckBox = uiElement as NGCheckBoxStandard;
                        if (linkCheckBox != null)
                        {
                            linkCheckBox.UpdateDisplayValue(parameter.CurrentValue.Value);
                        }
                    }
                    else if (_elementTypeup.EndsWith("NGComboBox"))
                    {
                        // The current value is mapped to its position among ParaValues.Keys, the
                        // same mapping the other update methods use for combos.
                        int index = 0;
                        foreach(string key in parameter.ParaValues.Keys)
                        {
                            if(key == parameter.CurrentValue.Value)
                            {
                                (uiElement as NGComboBox).UpdateDisplayValue(index.ToString());
                                break;
                            }
                            index++;
                        }
                        
                    }
                    else if (_elementTypeup.EndsWith("NGListBox"))
                    {
                        (uiElement as NGListBox).UpdateDisplayValue(parameter.CurrentValue.Value);
                    }
                    else if (_elementTypeup.EndsWith("NGRadioList"))
                    {
                        int index = 0;
                        foreach (string key in parameter.ParaValues.Keys)
                        {
                            if (key == parameter.CurrentValue.Value)
                            {
                                (uiElement as NGRadioList).UpdateDisplayValue(index.ToString());
                                break;
                            }
                            index++;
                        }
                    }
                    else if (_elementTypeup.EndsWith("NGRangeBox"))
                    {
                        (uiElement as NGRangeBox).UpdateDisplayValue(parameter.CurrentValue.Value);
                    }
                    else if (_elementTypeup.EndsWith("NGTextBox"))
                    {
                        (uiElement as NGTextBox).UpdateDisplayValue(parameter.CurrentValue.Value);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Resets to factory defaults.
        /// </summary>
        public void ResetToDefaults()
        {
            // Resets only the page controls in _UIElementsDictionary whose type name ends with one
            // of the seven basic type names. Link checkboxes and composite controls are left as
            // they are, and no DOM value is read because each control resets from its own stored
            // default.
            foreach (UIElement uiElement in _UIElementsDictionary.Values)
            {
                string _elementTyperes = uiElement.GetType().ToString();
                if (_elementTyperes.EndsWith("NGCheckBoxExtended"))
                {
                    (uiElement as NGCheckBoxExtended).ResetToDefault();
                }
                else if (_elementTyperes.EndsWith("NGCheckBoxStandard"))
                {
                    (uiElement as NGCheckBoxStandard).ResetToDefault();
                }
                else if (_elementTyperes.EndsWith("NGComboBox"))
                {
                    (uiElement as NGComboBox).ResetToDefault();
                }
                else if (_elementTyperes.EndsWith("NGListBox"))
                {
                    (uiElement as NGListBox).ResetToDefault();
                }
                else if (_elementTyperes.EndsWith("NGRadioList"))
                {
                    (uiElement as NGRadioList).ResetToDefault();
                }
                else if (_elementTyperes.EndsWith("NGRangeBox"))
                {
                    (uiElement as NGRangeBox).ResetToDefault();
                }
                else if (_elementTyperes.EndsWith("NGTextBox"))
                {
                    (uiElement as NGTextBox).ResetToDefault();
                }
            }
        }

        /// <summary>
        /// Arranges the symbology columns.
        /// </summary>
        /// <param name="container">The container.</param>
        public void ArrangeSymbologyColumns(ref StackPanel container)
        {
            // In a LEFT-TO-RIGHT group this runs after the children are parsed. Every child whose
            // type name ends in StackPanel gets a width between 90 and 150 and a left margin of
            // 25, and other children are left alone. The panel is passed by ref but never
            // replaced.
            for (int i = 0; i < container.Children.Count; i++)
            {
                if(container.Children[i].GetType().ToString().EndsWith("StackPanel"))
                {
                    (container.Children[i] as StackPanel).MaxWidth = 150;
                    (container.Children[i] as StackPanel).MinWidth = 90;
                    (container.Children[i] as StackPanel).Margin = new Thickness(25, 0, 0, 0);
                }
            }
        }
        /// <summary>
        /// DOMs the parser.
        /// </summary>
        /// <param name="ItemList">The item list.</param>
        /// <param name="container">The container.</param>
        public void DOMParser(List<ParameterItem> ItemList, ref StackPanel container)
        {
            // Main recursive builder. Items are appended to the container in list order. Groups
            // are laid out by UIType, compared case-insensitively through ToUpper. Subtitles and
            // paragraphs come from the factory, and parameters go through CreateParameter with the
            // container, which also registers them. An item whose Item is not a ParameterGroup
            // produces nothing.
            foreach (ParameterItem item in ItemList)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                {
                    // This placeholder is replaced by the factory's result in every branch that
                    // uses it.
                    UIElement uiElement = new UIElement();
                    StackPanel stackPanel = new StackPanel();
                    ParameterGroup group = item.Item as ParameterGroup;
                    
                    stackPanel.VerticalAlignment = VerticalAlignment.Stretch;
                    stackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;


                    if (group != null)
                    {
                        // In a CATEGORY group, the panel given to CreateGroupContainer is the same
                        // panel the children are parsed into afterwards. The container can
                        // therefore be added to the parent before the recursion fills it.
                        if (group.UIType.ToUpper() == "CATEGORY")
                        {
                            stackPanel.Background = System.Windows.Media.Brushes.Silver;
                            uiElement = _UIElementsObj.CreateGroupContainer(group, stackPanel);
                            container.Children.Add(uiElement);
                            DOMParser(group.Items, ref stackPanel);
                        }
                        else if (group.UIType.ToUpper() == "VISUAL-COMBO")
                        {
                            // Each child group becomes one entry, and its items are parsed into
                            // their own panel before the entry is added. If that group's first
                            // item is a PS-TICK parameter, AddItemPS also receives whether the
                            // preferred-symbol setting changed and whether its options differ from
                            // the defaults. Direct parameter children are ignored, and entries are
                            // added only when the factory returned an NGVisualComboBox.
                            uiElement = _UIElementsObj.CreateGroupContainer(group, stackPanel);

                            foreach (ParameterItem cblItem in group.Items)
                            {
                                StackPanel sp = new StackPanel();
                                sp.VerticalAlignment = VerticalAlignment.Stretch;
                                sp.HorizontalAlignment = HorizontalAlignment.Stretch;
                                if (cblItem.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                                {
                                    ParameterGroup innerGroup = cblItem.Item as ParameterGroup;
                                    if (innerGroup != null)
                                    {
                                        bool IsSymbolConfigGrp = false;
                                        DOMParser(innerGroup.Items, ref sp);
                                        if (innerGroup.Items != null && innerGroup.Items.Count > 0)
                                        {
                                            ParameterItem innerItem = innerGroup.Items[0];
                                            if (innerItem != null && innerItem.Item != null)
                                            {
                                                Parameter para = innerItem.Item as Parameter;
                                                if (para != null && para.UIType.ToUpper() == "PS-TICK")
                                                {
                                                    IsSymbolConfigGrp = true;
                                                }
                                            }
                                        }
                                        if (uiElement as NGVisualComboBox != null)
                                        {
                                            MDFParaCat mdf = DOMScannerObj.MDFParameterCat;
                                            // When MDFParameterCat is null, a PS-TICK group falls
                                            // back to plain AddItem here. The NGVisualComboBox
                                            // overload of DOMParser adds nothing in that case.
                                            if (IsSymbolConfigGrp && mdf != null)
                                            {
                                                (uiElement as NGVisualComboBox).AddItemPS(innerGroup.Title, sp, mdf.IsPSSettingChanged(), !mdf.IsPSOptionsDefault());    
                                            }
                                            else
                                            {
                                                (uiElement as NGVisualComboBox).AddItem(innerGroup.Title, sp);    
                                            }
                                            
                                        }
                                    }
                                }
                            }
                            container.Children.Add(uiElement);
                        }
                        else if (group.UIType.ToUpper() == "LEFT-TO-RIGHT")
                        {
                            // The orientation is set to horizontal before parsing so the children
                            // line up side by side. ArrangeSymbologyColumns runs afterwards, when
                            // the child panels exist.
                            uiElement = _UIElementsObj.CreateGroupContainer(group, stackPanel);
                            stackPanel.Orientation = Orientation.Horizontal;
                            container.Children.Add(uiElement);
                            DOMParser(group.Items, ref stackPanel);
                            ArrangeSymbologyColumns(ref stackPanel);
                        }
                        else if (group.UIType.ToUpper() == "CODE-LENGTH-BOX")
                        {
                            // Composite groups are built by their dedicated creators, which also
                            // register them in the full list and, except for CreateCodeList, in
                            // SearchItems. The result is added to the container directly, without
                            // a group container around it.
                            container.Children.Add(CreateCodeLengthBox(group));
                        }
                        else if (group.UIType.ToUpper() == "SCAN-TONE")
                        {
                            container.Children.Add(CreateCustomScanTone(group));
                        }
                        else if (group.UIType.ToUpper() == "PS-CODE-LIST")
                        {
                            // CreateCodeList registers the list under its PS-CODE-SETTINGS
                            // parameter ID, which is the key that UpdatePreferredSymbolToDefault
                            // reads.
                            container.Children.Add(CreateCodeList(group));
                        }
                        else if (group.UIType.ToUpper() == "SLOWEST-IMAGE-CODE-GROUP")
                        {
                            container.Children.Add(CreateSlowestDecodeCodeList(group));
                        }
                        else
                        {
                            // Any other UIType is built like CATEGORY but without the silver
                            // background.
                            uiElement = _UIElementsObj.CreateGroupContainer(group, stackPanel);
                            container.Children.Add(uiElement);
                            DOMParser(group.Items, ref stackPanel);
                        }
                    }
                }
                else if (item.ItemType == GlobalEnumerations.NGItemTypes.SubTitleTYPE)
                {
                    // The factory appends the header directly into the container passed by ref.
                    _UIElementsObj.CreateHeader(item, ref container);
                }
                else if (item.ItemType == GlobalEnumerations.NGItemTypes.ParagraphTYPE)
                {
                    _UIElementsObj.CreateParagraph(item, ref container);
                }
                else if (item.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                {
                        CreateParameter(item, ref container);
                }
            }
        }
        
        /// <summary>
        /// DOMs the parser.
        /// </summary>
        /// <param name="ItemList">The item list.</param>
        /// <param name="container">The cable tab container.</param>
        public void DOMParser(List<ParameterItem> ItemList, ref NGCableTab container)
        {
            // Each top-level CABLE group turns every inner group into one cable tab. The tab gets
            // the inner group's name, title and picture, plus a panel filled by the StackPanel
            // overload. Items that are not groups are ignored at both levels, as are groups with
            // any other UIType.
            foreach (ParameterItem item in ItemList)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                {
                    ParameterGroup group = item.Item as ParameterGroup;
                    if (group != null && group.UIType.ToUpper() == "CABLE")
                    {
                        foreach (ParameterItem Cblitem in (item.Item as ParameterGroup).Items)
                        {
                            StackPanel stackPanel = new StackPanel();
                            stackPanel.VerticalAlignment = VerticalAlignment.Stretch;
                            stackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

                            if (Cblitem.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                            {
                                ParameterGroup innerGroup = Cblitem.Item as ParameterGroup;
                                if (innerGroup != null)
                                {
                                    DOMParser(innerGroup.Items, ref stackPanel);
                                    container.AddCable(innerGroup.Name, innerGroup.Title, innerGroup.Picture, stackPanel);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Doms the parser.
        /// </summary>
        /// <param name="ItemList">The item list.</param>
        /// <param name="container">The  Combo box container.</param>
        public void DOMParser(List<ParameterItem> ItemList, ref NGVisualComboBox container)
        {
            // Fills an existing NGVisualComboBox from VISUAL-COMBO groups, using the same
            // first-item PS-TICK check as the matching branch of the StackPanel overload.
            foreach (ParameterItem item in ItemList)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                {
                    ParameterGroup group = item.Item as ParameterGroup;
                    if (group != null && group.UIType.ToUpper() == "VISUAL-COMBO")
                    {
                        foreach (ParameterItem Cblitem in (item.Item as ParameterGroup).Items)
                        {
                            StackPanel stackPanel = new StackPanel();
                            stackPanel.VerticalAlignment = VerticalAlignment.Stretch;
                            stackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

                            if (Cblitem.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                            {
                                bool IsPSRelated = false;
                                ParameterGroup innerGroup = Cblitem.Item as ParameterGroup;
                                if (innerGroup != null)
                                {
                                    DOMParser(innerGroup.Items, ref stackPanel);
                                    if (innerGroup.Items != null && innerGroup.Items.Count > 0)
                                    {
                                        ParameterItem innerItem = innerGroup.Items[0];
                                        if (innerItem != null && innerItem.Item != null)
                                        {
                                            Parameter para = innerItem.Item as Parameter;
                                            if (para != null && para.UIType.ToUpper() == "PS-TICK")
                                            {
                                                IsPSRelated = true;
                                            }
                                        }
                                    }

                                    // A PS-TICK group is added only when MDFParameterCat is
                                    // available. Otherwise that group produces no entry at all.
                                    if (IsPSRelated)
                                    {
                                        if (DOMScannerObj.MDFParameterCat != null)
                                        container.AddItemPS(innerGroup.Title, stackPanel, DOMScannerObj.MDFParameterCat.IsPSSettingChanged(), !DOMScannerObj.MDFParameterCat.IsPSOptionsDefault());
                                    }
                                    else
                                    {
                                        container.AddItem(innerGroup.Title, stackPanel);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Doms the parser.
        /// </summary>
        /// <param name="ItemList">The item list.</param>
        /// <param name="container">The container.</param>
        public void DOMParser(List<ParameterItem> ItemList, ref NGMasterDetail container)
        {
            // Clearing first means that afterwards UpdateUIElements and ResetToDefaults act only
            // on controls built in this call and in later page builds. The full list and
            // SearchItems are not cleared, so entries from earlier builds stay in them.
            _UIElementsDictionary.Clear();
            foreach (ParameterItem item in ItemList)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                {
                    ParameterGroup group = item.Item as ParameterGroup;
                    if (group != null && group.UIType.ToUpper() == "MASTER-DETAIL")
                    {
                        foreach (ParameterItem cblItem in (item.Item as ParameterGroup).Items)
                        {
                            StackPanel stackPanel = new StackPanel();
                            stackPanel.VerticalAlignment = VerticalAlignment.Stretch;
                            stackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

                            if (cblItem.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                            {
                                ParameterGroup innerGroup = cblItem.Item as ParameterGroup;
                                if (innerGroup != null)
                                {
                                    // Groups with these IDs are skipped with continue when the
                                    // matching VendorInfo flag is false. No panel is built for
                                    // them, so their parameters never enter _UIElementsDictionary.
                                    // CreateParamList has no such check, so their search copies
                                    // can still exist.
                                    if (innerGroup.ID == "43002" && !VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsAutoDetectFeatureEnabled))
                                    {
                                        continue;
                                    }
                                    else if (innerGroup.ID == "43003" && !VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsMultiCodeFeatureEnabled))
                                    {
                                        continue;
                                    }
                                    else if (innerGroup.ID == "43004" && !VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsPackedDataFeatureEnabled))
                                    {
                                        continue;
                                    }
                                    else if (innerGroup.ID == "43005" && !VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsProprietaryDataFeatureEnabled))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        DOMParser(innerGroup.Items, ref stackPanel);
                                        container.AddItem(innerGroup.Title, stackPanel);
                                    }
                                }
                            }
                        }
                        // Runs once per MASTER-DETAIL group, after all of its detail items have
                        // been added.
                        container.SetGroupNavigationSettings();
                    }
                }
            }
        }

        /// <summary>
        /// Parameterless event handler.
        /// </summary> 
        public delegate void EventHandler();

        /// <summary>
        /// Handler that shows a parameter description.
        /// </summary>
        public delegate void ShowParameterDescription(Parameter CurrentParameter);
        
        /// <summary>
        /// Shows the searched parameter description.
        /// </summary> 
        public event ShowParameterDescription showParameterDescription;
		
		/// <summary>
        /// Shows the parameter description-DomParser event
        /// </summary> 
        private void ShowParameterDescription_DOMParser(Parameter CurrentObj)
        {
            // The null check avoids a NullReferenceException when nobody has subscribed. Otherwise
            // the event is raised synchronously with the same Parameter object.
            if (showParameterDescription != null)
            {
                showParameterDescription(CurrentObj);
            }
        }

        /// <summary>
        /// Creates the param list.
        /// </summary>
        /// <param name="ItemList">The asset list.</param>
        /// <param name="IsCableParam">if set to <c>true</c> [is cable param].</param>
        /// <param name="CableGroup">The cable group.</param>
        /// <param name="CableTabTitle">The cable tab title.</param>
        public void CreateParamList(List<ParameterItem> ItemList, bool IsCableParam, String CableGroup, String CableTabTitle)
        {
            // Builds search copies without placing them. In cable mode, the first nested group
            // reached with empty names supplies the name and title, and those are passed down
            // unchanged. For example, CABLE leads to a call with true and empty names, an inner
            // group with name N and title T leads to a call with N and T, and every parameter
            // below it, even in deeper groups, records N and T.
            foreach (ParameterItem item in ItemList)
            {
                if (IsCableParam)
                {
                    if (item.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                    {
                        ParameterGroup group = item.Item as ParameterGroup;
                        if (group != null)
                        {
                            // Both strings must be non-empty to be inherited. If either is empty,
                            // each nested group supplies its own name and title again.
                            if (CableGroup != "" && CableTabTitle != "")
                            {
                                CreateParamList(group.Items, true, CableGroup, CableTabTitle);
                            }
                            else
                            {
                                CreateParamList(group.Items, true, group.Name, group.Title);
                            }
                        }
                    }
                    else if (item.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                    {
                        List<string> cableParam = new List<string>();
                        cableParam.Add(CableGroup);
                        cableParam.Add(CableTabTitle);
                        // Both CableParamList.Add and the Add inside CreateParameter throw
                        // ArgumentException for an ID seen before, and nothing here catches it.
                        // The cast assumes that an item of parameter type holds a Parameter.
                        CableParamList.Add((item.Item as Parameter).ID, cableParam);
                        CreateParameter(item);
                    }
                }
                else
                {
                    if (item.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                    {
                        ParameterGroup group = item.Item as ParameterGroup;
                        if (group != null)
                        {
                            // In non-cable mode, CATEGORY, LEFT-TO-RIGHT and unknown types simply
                            // recurse. VISUAL-COMBO also creates its direct parameter children,
                            // and CABLE switches to cable mode with empty names. The composite
                            // creators are called for their registrations and their return values
                            // are dropped. PS-CODE-LIST has no case here, so its items take the
                            // default branch as ordinary parameters.
                            if (group.UIType.ToUpper() == "CATEGORY")
                            {
                                CreateParamList(group.Items, false, "", "");
                            }
                            else if (group.UIType.ToUpper() == "VISUAL-COMBO")
                            {
                                foreach (ParameterItem cblItem in (item.Item as ParameterGroup).Items)
                                {
                                    if (cblItem.ItemType == GlobalEnumerations.NGItemTypes.GroupTYPE)
                                    {
                                        ParameterGroup innerGroup = cblItem.Item as ParameterGroup;
                                        if (innerGroup != null)
                                        {
                                            CreateParamList(innerGroup.Items, false, "", "");
                                        }
                                    }
                                    else if (cblItem.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                                    {
                                        CreateParameter(cblItem);
                                    }
                                }
                            }
                            else if (group.UIType.ToUpper() == "LEFT-TO-RIGHT")
                            {
                                CreateParamList(group.Items, false, "", "");
                            }
                            else if (group.UIType.ToUpper() == "CABLE")
                            {
                                CreateParamList(group.Items, true, "", "");
                            }
                            else if (group.UIType.ToUpper() == "CODE-LENGTH-BOX")
                            {
                                CreateCodeLengthBox(group);
                            }
                            else if (group.UIType.ToUpper() == "SCAN-TONE")
                            {
                                CreateCustomScanTone(group);
                            }
                            else if (group.UIType.ToUpper() == "SLOWEST-IMAGE-CODE-GROUP")
                            {
                                CreateSlowestDecodeCodeList(group);
                            }
                            else
                            {
                                CreateParamList(group.Items, false, "", "");
                            }
                        }
                    }
                    else if (item.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                    {
                        CreateParameter(item);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void CreateParameter(ParameterItem parameter)
        {
            // Creates the search copy of one parameter. Registration uses Add, so the ID must not
            // already be in the full list. Radio and combo options get indexes 0, 1, 2 and so on,
            // in ParaValues.Values order, and those are the indexes the update methods later send
            // as strings.
            UIElement uiElement = new UIElement();
            Parameter param = parameter.Item as Parameter;
            if (param != null)
            {
                
                uiElement = _UIElementsObj.CreateConfigControl(param, DOMScannerObj);
                _UIElementsDictionary_FullList.Add(param.ID, uiElement);
                int index = 0;
                foreach (ParameterValue value in param.ParaValues.Values)
                {
                    if (param.UIType.ToUpper() == "RADIOLIST")
                    {
                        if (uiElement as NGRadioList != null)
                        {
                            (uiElement as NGRadioList).AddRadioOption(value, index++);
                        }
                    }
                    else if (param.UIType.ToUpper() == "COMBO")
                    {
                        (uiElement as NGComboBox).AddComboOption(value, index++);
                    }
                }

                // Switches on ID display for the search copy. COMBOEDIT is treated as an
                // NGComboBox, and UITypes not listed here get no ID display. The page-building
                // overload makes no such calls.
                switch(param.UIType.ToUpper())
                {
                    case "RADIOLIST":
                        (uiElement as NGRadioList).EnableIDDisplay();
                        break;
                    case "COMBO":
                        (uiElement as NGComboBox).EnableIDDisplay();
                        break;
                    case "TEXT":
                        (uiElement as NGTextBox).EnableIDDisplay();
                        break;
                    case "TICK":
                        (uiElement as NGCheckBoxStandard).EnableIDDisplay();
                        break;
                    case "TICKEX":
                        (uiElement as NGCheckBoxExtended).EnableIDDisplay();
                        break;
                    case "COMBOEDIT":
                        (uiElement as NGComboBox).EnableIDDisplay();
                        break;
                    case "RANGE":
                        (uiElement as NGRangeBox).EnableIDDisplay();
                        break;
                    case "LIST":
                        (uiElement as NGListBox).EnableIDDisplay();
                        break;
                    case "PS-TICK":
                        (uiElement as NGLinkCheckBox).EnableIDDisplay();
                        break;
                }
                
                // IDs from 36000 to 36999 inclusive are registered in the full list but get no
                // search entry. A non-numeric ID makes Convert.ToInt32 throw FormatException after
                // the control is already registered.
                int IntId = Convert.ToInt32(param.ID);
                if (36000 <= IntId && IntId <= 36999)
                    return;
                else
                {
                    string subCategory = "";
                    // Categories whose name contains SYMBOLOGIES take the third path segment, and
                    // all others take the last. For segments A, B, C and D joined by double
                    // backslashes, a symbology parameter gets C and any other parameter gets D.
                    if (param.ScannerParameterGroup.CategoryName.Contains("SYMBOLOGIES"))
                    {
                        subCategory=GetSymbologyElementSubCategory(param.AbsolutePath);
                    }
                    else
                        subCategory = GetElementSubCategory(param.AbsolutePath);

                    // The search text is the ID, a space, then the title, so ID 200 with title X
                    // gives "200 X". The parameter's category name is stored as the entry's group
                    // name.
                    SearchItems.Add(new ConfigSearchItem(uiElement, param.ID, param.ID + " " + param.Title, GetParameterGroup(param,null), subCategory, null, param.Title, param.ScannerParameterGroup.CategoryName));
                }
            }
        }

        /// <summary>
        /// Gets the suitable parameter group.
        /// </summary>
        /// <param name="Item">The current config item.</param>
        /// <returns></returns>
        private GlobalEnumerations.ConfigurationGenericActions GetParameterGroup(Parameter Item,ParameterGroup group)
        {
            // The category name is compared upper-cased, so Symbologies maps to SymbologiesGroup
            // and a name not in the list maps to ConfigMisc. Only a null Item yields ConfigImage,
            // and the group argument does not change the result.
            if (Item != null)
            {
                switch (Item.ScannerParameterGroup.CategoryName.ToUpper())
                {
                    case "GENERAL":
                        return GlobalEnumerations.ConfigurationGenericActions.GenSearchGroup;
                    case "CABLE":
                        return GlobalEnumerations.ConfigurationGenericActions.CableGroup;
                    case "SYMBOLOGIES":
                        return GlobalEnumerations.ConfigurationGenericActions.SymbologiesGroup;
                    case "CONFIG PREFERENCES":
                        return GlobalEnumerations.ConfigurationGenericActions.ConfigPrint;
                    default:
                        return GlobalEnumerations.ConfigurationGenericActions.ConfigMisc;
                }
            }
            return GlobalEnumerations.ConfigurationGenericActions.ConfigImage;
        }

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="container">The container.</param>
        public void CreateParameter(ParameterItem parameter, ref StackPanel container)
        {
            // Creates the page copy of one parameter. If the ID is already in the full list, for
            // example from CreateParamList, that entry is removed and a new control is created.
            // The full list then points at the page copy while SearchItems keeps the old one.
            // _UIElementsDictionary keeps whichever control was registered first for an ID until a
            // master-detail parse clears it.
            UIElement uiElement = new UIElement();
            Parameter param = parameter.Item as Parameter;
            if (param != null)
            {
                if (_UIElementsDictionary_FullList.ContainsKey(param.ID))
                {
                    // Removing the entry first makes the ContainsKey check below pass, so the full
                    // list always ends up holding the control just created.
                    _UIElementsDictionary_FullList.Remove(param.ID);
                    uiElement = _UIElementsObj.CreateConfigControl(param, DOMScannerObj);
                    uiElement.Visibility = Visibility.Visible;
                    
                    if (!container.Children.Contains(uiElement))
                    {
                        container.Children.Add(uiElement);
                    }
                    if (!_UIElementsDictionary.ContainsKey(param.ID))
                    {
                        _UIElementsDictionary.Add(param.ID, uiElement);
                    }
                    if (!_UIElementsDictionary_FullList.ContainsKey(param.ID))
                    {
                        _UIElementsDictionary_FullList.Add(param.ID, uiElement);
                    }

                }
                else
                {
                    uiElement = _UIElementsObj.CreateConfigControl(param, DOMScannerObj);
                    uiElement.Visibility = Visibility.Visible;
                    // This adjustment is made only in this branch, when the ID was not already in
                    // the full list.
                    if (param.ID == "100201")//always hide the spinner
                    {
                        (uiElement as NGRangeBox).HideSpinner();
                        (uiElement as NGRangeBox).setMargin(0, -30, 0, 0);
                    }
                    if (!container.Children.Contains(uiElement))
                    {
                        container.Children.Add(uiElement);
                    }
                    if (!_UIElementsDictionary.ContainsKey(param.ID))
                    {
                        _UIElementsDictionary.Add(param.ID, uiElement);
                    }
                    if (!_UIElementsDictionary_FullList.ContainsKey(param.ID))
                    {
                        _UIElementsDictionary_FullList.Add(param.ID, uiElement);
                    }
                }
                // For each option value that has a DependentGroup, a light-green panel is parsed
                // recursively, and its controls join both dictionaries. The panel is attached by
                // Caption for RADIOLIST and COMBO and by Value for TICK and PS-TICK. Radio and
                // combo options are numbered with the same running index as in the search copy.
                int index = 0;
                foreach (ParameterValue value in param.ParaValues.Values)
                {
                    StackPanel sTackPanel = null;
                    if (value.DependentGroup != null)
                    {
                        sTackPanel = new StackPanel();
                        sTackPanel.VerticalAlignment = VerticalAlignment.Stretch;
                        sTackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                        sTackPanel.Background = System.Windows.Media.Brushes.LightGreen;
                        DOMParser(value.DependentGroup.Items,ref sTackPanel);
                    }
                    if (param.UIType.ToUpper() == "RADIOLIST")
                    {
                        (uiElement as NGRadioList).AddRadioOption(value, index++);
                        if (sTackPanel != null)
                        {
                            (uiElement as NGRadioList).LoadDependetns(sTackPanel  , value.Caption);
                        }
                    }
                    else if (param.UIType.ToUpper() == "COMBO")
                    {
                        (uiElement as NGComboBox).AddComboOption(value, index++);
                        if (sTackPanel != null)
                        {
                            (uiElement as NGComboBox).LoadDependetns(sTackPanel  , value.Caption);
                        }
                    }
                    else if (param.UIType.ToUpper() == "TICK")
                    {
                        if (sTackPanel != null)
                        {
                            (uiElement as NGCheckBoxStandard).LoadDependetns(sTackPanel , value.Value);
                        }
                    }
                    else if (param.UIType.ToUpper() == "PS-TICK")
                    {
                        if (sTackPanel != null)
                        {
                            (uiElement as NGLinkCheckBox).LoadDependetns(sTackPanel , value.Value);
                        }
                        // This runs inside the value loop, so the preferred-symbol state is
                        // applied once per option value. It happens only when MDF is supported and
                        // a preferred symbol exists.
                        if(DOMScannerObj.MDFParameterCat != null && DOMScannerObj.IsMDFSupported && DOMScannerObj.MDFParameterCat.PreferredSymbol != null)
                        {
                            (uiElement as NGLinkCheckBox).SetPSValue(DOMScannerObj.MDFParameterCat.PreferredSymbol.IsEnabled);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates the code list.
        /// </summary>
        /// <param name="group">The group.</param>
        public NGCodeTypeList CreateCodeList(ParameterGroup group)
        {
            // Every PS-CODE-SETTINGS parameter feeds SetParamValues and registers the list under
            // its own ID, while the check for an existing entry and its removal use the fixed key
            // 36201. Exceptions, such as Add meeting another existing key, are swallowed, and the
            // list is returned either way. No search entry is made for it.
            NGCodeTypeList tempCodeListObj = new NGCodeTypeList();
            try
            {
                tempCodeListObj.SetGroupData(group);
                foreach (ParameterItem item in group.Items)
                {
                    if (item.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                    {
                        Parameter param = item.Item as Parameter;
                        if(param != null && param.UIType.ToUpper().Equals("PS-CODE-SETTINGS"))
                        {
                            tempCodeListObj.SetParamValues(param, DOMScannerObj);
                            if (!_UIElementsDictionary_FullList.ContainsKey("36201"))
                            {
                                _UIElementsDictionary_FullList.Add(param.ID, tempCodeListObj);    
                            }
                            else
                            {
                                _UIElementsDictionary_FullList.Remove("36201");
                                _UIElementsDictionary_FullList.Add(param.ID, tempCodeListObj);
                            }
                            
                        }
                    }
                }
            }
            catch(Exception Ex)
            {

            }
            

            return tempCodeListObj;
        }
        /// <summary>
        /// Creates the slowest decode code list.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        public NGSDICodeSelectionList CreateSlowestDecodeCodeList(ParameterGroup group)
        {
            // The group's first item must hold the parameter. An empty group throws
            // ArgumentOutOfRangeException, which nothing here catches, and a non-parameter item
            // passes null by ref to the constructor.
            Parameter param = group.Items[0].Item as Parameter;
            NGSDICodeSelectionList tempCodeListObj = new NGSDICodeSelectionList(ref param);
            tempCodeListObj.SetGroupData(group);

            /// Keep a backup of the current decode image codes in a temp list
            List<string> codes = DOMScannerObj.DecodeImageConfiguration.SelectedDecodeImageCodes.Select(s => s.BarcodeType).ToList<string>();

            // SetSelectedBarcodes receives a new list of the BarcodeType values of the current
            // selection, so it is not handed the configuration's own collection.
            DOMScannerObj.DecodeImageConfiguration.SetSelectedBarcodes(codes);
            // The caption and the changed marker are set before SetSDIValues registers the
            // control, so the search copy starts with the same state.
            tempCodeListObj.SetCodetypeText(DOMScannerObj.DecodeImageConfiguration.GetStateOfCodeSelection());
            tempCodeListObj.UpdateDisplayValue(DOMScannerObj.DecodeImageConfiguration.IsSDICodeTypeChanged());

            SetSDIValues(group, tempCodeListObj);
         
            return tempCodeListObj;
        }

        /// <summary>
        /// Sets the SDI values.
        /// </summary>
        /// <param name="group"> The Parameter Group </param>
        /// <param name="view"> The View </param>
        private void SetSDIValues(ParameterGroup group,NGSDICodeSelectionList view)
        {
            // Each SLOWEST-IMAGE-CODE-PARAMETER parameter is passed to SetParamValues, and its ID
            // plus a space is appended to the search text. IDs 11 and 12 with group title T give
            // "11 12 T". The path, category and parameter group come from the last matching
            // parameter, and the path is its third segment.
            string ConfigParamPath = "";
            string ConfigParamGroup = "";
            string ConfigParamText = "";
            Parameter subParam = new Parameter();
            foreach (ParameterItem item in group.Items)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                {
                    Parameter param = item.Item as Parameter;
                    if (param != null && param.UIType.ToUpper().Equals("SLOWEST-IMAGE-CODE-PARAMETER"))
                    {
                        view.SetParamValues(param, DOMScannerObj);
                        subParam = param;
                        ConfigParamPath = GetElementSubCategorySDI(param.AbsolutePath);
                        ConfigParamGroup = param.ScannerParameterGroup.CategoryName;
                        ConfigParamText = ConfigParamText + param.ID + " ";
                    }
                }
            }

            // The view is registered under its Tag text, replacing any earlier control. A search
            // entry is added only when none exists for that Tag, so later builds update the full
            // list but the first view stays the search copy.
            if (_UIElementsDictionary_FullList.ContainsKey(view.Tag.ToString()))
            {
                _UIElementsDictionary_FullList.Remove(view.Tag.ToString());
                UIElement uiElem = new UIElement();
                uiElem = view;
                _UIElementsDictionary_FullList.Add(view.Tag.ToString(), uiElem);
            }
            else
            {
                UIElement uiElem = new UIElement();
                uiElem = view;
                _UIElementsDictionary_FullList.Add(view.Tag.ToString(), uiElem);
            }

            if (SearchItems.FirstOrDefault(a => a.ElementID == view.Tag.ToString()) == null)
            {
                UIElement uiElem = new UIElement();
                uiElem = view;
                (uiElem as NGSDICodeSelectionList).EnableIDDisplay();
                // ID display is switched on only for the instance that becomes the search entry.
                SearchItems.Add(new ConfigSearchItem(uiElem, view.Tag.ToString(), ConfigParamText + group.Title, GetParameterGroup(subParam, group), ConfigParamPath, null, group.Title,ConfigParamGroup));
            }
        }

        /// <summary>
        /// Creates the code length box.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        public NGCodeLengthBox CreateCodeLengthBox(ParameterGroup group)
        {
            // A code-length box combines a group's two RANGE parameters. For IDs 100 and 101 with
            // title T, the box's Tag becomes 100, CodeLengthBoxItems gets the pair 100 to 101, and
            // the search text is "100 101 T". A group without exactly two items only gets the
            // caption, the description-icon hook and SetSelection, and nothing is registered.
            NGCodeLengthBox CodeLenBox = new NGCodeLengthBox();
            string ConfigParamPath = "";
            string ConfigParamIDOne = "";
            string ConfigParamIDTwo = "";
            string ConfigParamGroup = "";
            CodeLenBox.prgDefinitionIconClicked += new NGCodeLengthBox.PRGDefinitionIconClicked(ShowParameterDescription_DOMParser);
            CodeLenBox.SetSelectorCaption(group.Title);
            CodeLenBox.Tag = "";
            Parameter subParam = new Parameter();
            if (group.Items.Count == 2)
            {
                // The loop index is the slot number, 0 or 1, passed to SetLength1Control, so the
                // item order in the group decides which length each control edits.
                for (byte i = 0; i < 2; i++)
                {
                    if (group.Items[i].ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                    {
                        Parameter param = group.Items[i].Item as Parameter;
                        if (param != null && param.UIType.ToUpper().Equals("RANGE"))
                        {
                            subParam = param;
                            UIElement uiElement = new UIElement();
                            uiElement = _UIElementsObj.CreateConfigControl(param, DOMScannerObj);
                            uiElement.Visibility = Visibility.Visible;
                            CodeLenBox.SetLength1Control(uiElement, i);
                            // Only slot 0 sets the Tag, the dictionary key, the path (third
                            // segment) and the category. Slot 1 supplies just the second ID.
                            // subParam ends as the last RANGE parameter found.
                            if (i == 0)
                            {
                                CodeLenBox.Tag = param.ID;
                                ConfigParamIDOne = param.ID;
                                ConfigParamPath = GetSymbologyElementSubCategory(param.AbsolutePath);
                                ConfigParamGroup = param.ScannerParameterGroup.CategoryName;
                            }
                            else
                            {
                                ConfigParamIDTwo = param.ID;
                            }
                        }
                    }
                }

                // The first registration of a first ID keeps its pair. A later box with the same
                // first ID does not change the stored second ID.
                if (!CodeLengthBoxItems.ContainsKey(ConfigParamIDOne))
                {
                    CodeLengthBoxItems.Add(ConfigParamIDOne, ConfigParamIDTwo);
                }

                // The newest box replaces any earlier control under the same Tag, matching how
                // CreateParameter replaces search copies with page copies.
                if (_UIElementsDictionary_FullList.ContainsKey(CodeLenBox.Tag.ToString()))
                {
                    _UIElementsDictionary_FullList.Remove(CodeLenBox.Tag.ToString());
                    UIElement uiElem = new UIElement();
                    uiElem = CodeLenBox;
                    _UIElementsDictionary_FullList.Add(CodeLenBox.Tag.ToString(), uiElem);
                }
                else
                {
                    UIElement uiElem = new UIElement();
                    uiElem = CodeLenBox;
                    _UIElementsDictionary_FullList.Add(CodeLenBox.Tag.ToString(), uiElem);
                }

                // Only the first box built for a Tag becomes the search entry and gets its ID
                // display. Later boxes are registered in the full list only.
                if (SearchItems.FirstOrDefault(a => a.ElementID == CodeLenBox.Tag.ToString()) == null)
                {
                    UIElement uiElem = new UIElement();
                    uiElem = CodeLenBox;
                    (uiElem as NGCodeLengthBox).SetIDDiplay();
                    SearchItems.Add(new ConfigSearchItem(uiElem, CodeLenBox.Tag.ToString(), ConfigParamIDOne + " " + ConfigParamIDTwo + " " + group.Title, GetParameterGroup(subParam, group), ConfigParamPath, null, group.Title,ConfigParamGroup));
                }
            }

            // SetSelection runs for every box, including those built from groups that do not have
            // exactly two items.
            CodeLenBox.SetSelection();
            return CodeLenBox;
        }

        /// <summary>
        /// Creates the custom scan tone.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        public NGCustomScanTone CreateCustomScanTone(ParameterGroup group)
        {
            // The tone control gets the group, the DOM and the connected scanner up front. A TONE
            // parameter supplies the tone values and the main parameter. A TEXT parameter supplies
            // the tone name, the Tag, the category and a path taken from its second-to-last
            // segment. IDs enter the search text in item order, followed by the group title.
            NGCustomScanTone CustomTone = new NGCustomScanTone();
            CustomTone.CurrentGroup = group;
            CustomTone.SetGroupData(group, DOMScannerObj, ConnectedScanner);
            string ConfigParamText = "";
            CustomTone.Tag = "";
            string ConfigParamPath = "";
            string ConfigParamGroup = "";
            Parameter MainParam = new Parameter();
            foreach (ParameterItem item in group.Items)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.ParameterTYPE)
                {
                    Parameter param = item.Item as Parameter;

                    if (param != null && param.UIType.ToUpper().Equals("TONE"))
                    {
                        MainParam = param;
                        CustomTone.SetToneValues(param);
                        ConfigParamText =ConfigParamText + param.ID + " ";
                       
                    }
                    else if (param != null && param.UIType.ToUpper().Equals("TEXT"))
                    {
                        CustomTone.SetToneName(param);
                        CustomTone.Tag = param.ID;
                        ConfigParamText = ConfigParamText + param.ID + " ";
                        // For segments A, B and C joined by double backslashes, the scan-tone path
                        // is B, one level above the one GetElementSubCategory returns.
                        ConfigParamPath = GetElementSubCategoryScanTone(param.AbsolutePath);
                        ConfigParamGroup = param.ScannerParameterGroup.CategoryName;
                    }
                }
            }

            // The control is registered under the TEXT parameter's ID, or under an empty key if
            // none was found. A search entry is added only for the first tone seen with that key.
            if (_UIElementsDictionary_FullList.ContainsKey(CustomTone.Tag.ToString()))
            {
                _UIElementsDictionary_FullList.Remove(CustomTone.Tag.ToString());
                UIElement uiElem = new UIElement();
                uiElem = CustomTone;
                _UIElementsDictionary_FullList.Add(CustomTone.Tag.ToString(), uiElem);
            }
            else
            {
                UIElement uiElem = new UIElement();
                uiElem = CustomTone;
                _UIElementsDictionary_FullList.Add(CustomTone.Tag.ToString(), uiElem);
            }

            if (SearchItems.FirstOrDefault(a => a.ElementID == CustomTone.Tag.ToString()) == null)
            {
                UIElement uiElem = new UIElement();
                uiElem = CustomTone;
                (uiElem as NGCustomScanTone).EnableIDDisplay();
                SearchItems.Add(new ConfigSearchItem(uiElem, CustomTone.Tag.ToString(), ConfigParamText + group.Title, GetParameterGroup(MainParam, group), ConfigParamPath, null, group.Title,ConfigParamGroup));
            }

            return CustomTone;
        }

        /// <summary>
        /// Gets the element sub category.
        /// </summary>
        /// <param name="AbsolutePath">The absolute path.</param>
        /// <returns></returns>
        private string GetElementSubCategory(string AbsolutePath)
        {
            // Splits on a double backslash and returns the last segment, so A, B, C joined that
            // way give C. A path without the separator gives an empty string, and a null path
            // throws inside the try, which also returns an empty string.
            try
            {
                if (AbsolutePath.Contains("\\\\"))
                {
                    string[] Separators = { "\\\\" };
                    List<string> SplitText = AbsolutePath.Split(Separators, System.StringSplitOptions.None).ToList();

                    if (SplitText != null)
                    {
                        return SplitText.Last();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the element sub category.
        /// </summary>
        /// <param name="AbsolutePath">The absolute path.</param>
        /// <returns></returns>
        private string GetElementSubCategoryScanTone(string AbsolutePath)
        {
            // Because the separator is present, the split yields at least two segments, so one is
            // left after the removal below.
            try
            {
                if (AbsolutePath.Contains("\\\\"))
                {
                    string[] Separators = { "\\\\" };
                    List<string> SplitText = AbsolutePath.Split(Separators, System.StringSplitOptions.None).ToList();

                    if (SplitText != null)
                    {
                        // List.Remove drops the first segment equal in value to the last one. When
                        // that text appears only once, the last segment itself is removed and the
                        // segment before it is returned.
                        SplitText.Remove(SplitText.Last());
                        return SplitText.Last();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the element sub category.
        /// </summary>
        /// <param name="absolutePath">The absolute path.</param>
        /// <returns></returns>
        private string GetElementSubCategorySDI(string absolutePath)
        {
            // Returns the third segment when there are more than two: A, B, C and D give C, while
            // A and B alone give an empty string.
            try
            {
                if (absolutePath.Contains("\\\\"))
                {
                    string[] Separators = { "\\\\" };
                    List<string> SplitText = absolutePath.Split(Separators, System.StringSplitOptions.None).ToList();

                    if ((SplitText != null) && (SplitText.Count > 2))
                    {
                        return SplitText[2];
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }

        }
        /// <summary>
        /// Gets the symbology element sub category.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public string GetSymbologyElementSubCategory(string path)
        {
            // Uses the same third-segment rule as GetElementSubCategorySDI. It serves symbology
            // parameters and code-length boxes.
            try
            {
                if (path.Contains("\\\\"))
                {
                    string[] Separators = { "\\\\" };
                    List<string> SplitText = path.Split(Separators, System.StringSplitOptions.None).ToList();

                    if ((SplitText != null) && (SplitText.Count > 2))
                    {
                        return SplitText[2];
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the edited string.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        private string GetEditedString(string path)
        {
            // The five resource strings are checked in order, and only the first one found is
            // replaced, every occurrence of it. The rest are not checked. A path containing none
            // of them comes back unchanged, and a null path throws because there is no catch.
            if (path.Contains(NGCompositeControlsRes.SelectSymbologyToMod_Message))
            {
                path = path.Replace(NGCompositeControlsRes.SelectSymbologyToMod_Message, NGCompositeControlsRes.SymbologiesBarCodeT_Message);
            }
            else if (path.Contains(NGCompositeControlsRes.CableConnectionSetti_Message))
            {
                path = path.Replace(NGCompositeControlsRes.CableConnectionSetti_Message, NGCompositeControlsRes.CableConnection);
            }
            else if (path.Contains(NGCompositeControlsRes.ConfigurationPrefere_Message))
            {
                path = path.Replace(NGCompositeControlsRes.ConfigurationPrefere_Message, NGCompositeControlsRes.PrintingOptions);
            }
            else if (path.Contains(NGCompositeControlsRes.GeneralParameters))
            {
                path = path.Replace(NGCompositeControlsRes.GeneralParameters, NGCompositeControlsRes.General);
            }
            else if (path.Contains(NGCompositeControlsRes.ImagingPreferences))
            {
                path = path.Replace(NGCompositeControlsRes.ImagingPreferences, NGCompositeControlsRes.Imaging);
            }
            return path;
        }
        #endregion

    }
}
