/*
 * Hosts a fixed first cable tab and up to three optional cable tabs. Each cable's parameter panel
 * is stored with AddCable, and a later selection from the combo moves that panel into the first
 * free tab. Existing cables are shifted left so the visible optional tabs stay packed, and the
 * group name is written into the scanner's ConfiguredCables at slot 1 to 3. A close button only
 * raises CloseCableTab; nothing is removed until RemoveCableTab is called, which resets the
 * controls and the scanner group to defaults. Child routed events start a 100 ms timer whose tick
 * marks each expander header with " ^" when any value under it differs from its default.
 * SetScanner must run before the control loads and before AddCable or LoadConfiguredCableSettings,
 * because nearly every path dereferences the scanner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using MeltaLor;
using NGCompositeControls.Properties;
using System.Linq;
using DorriLia;
using System.Windows.Threading;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGCableTab.xaml
    /// </summary>
    public partial class NGCableTab : UserControl
    {
        #region Constructor
        
        /// <summary>
        /// Event wiring runs after InitializeComponent because the named elements it touches, such
        /// as ucNGCableCombo, exist only once the markup has been built.
        /// </summary>
        public NGCableTab()
        {
            this.InitializeComponent();
            GenerateEventHandlers();           
        }
        #endregion Constructor

        #region Event
        /// <summary>
        /// Raised by CloseTabClick with the tab index (1 to 3) and the group name held in that tab
        /// header's Tag. The control does not remove anything on its own; a subscriber has to call
        /// RemoveCableTab with the same pair.
        /// </summary>
        public event CloseCableTabDelegate CloseCableTab;
        public delegate void CloseCableTabDelegate(int index, string tag);
        #endregion Event

        #region Public Members
        /// <summary>
        /// True when the most recent selection found tabs 2 to 4 all visible and so placed nothing.
        /// Reset at the start of every ucNGCableCombo_SelectCable and by RemoveCableTab3 and
        /// RemoveCableTab4.
        /// </summary>
        public bool MaxTabsReached               
        {
            get{ return maxTabsReached; }
        }
        #endregion

        #region Private Memebrs
        private bool maxTabsReached = false;
        /// <summary>
        /// Set only through SetSearchMaxTabStatus. While true, selections flagged as coming from
        /// search that hit the tab limit raise no SEARCHED_CABLE_MAXIMUM action.
        /// </summary>
        private bool maxTabsReachedFromSearch = false;
        /// <summary>
        /// Shared with the caller by reference. The Loaded handler, cable selection, removal and
        /// the reboot-default handlers all read or write its ConfiguredCables and
        /// RebootDefaultCable.
        /// </summary>
        private MeltaLor.Scanner _DOMScannerObj = null;
        /// <summary>
        /// Plain label text put back into a tab's reboot-default label when its box is unchecked,
        /// which drops the " ^" marker added on check.
        /// </summary>
        string RebootDefString = Properties.NGCompositeControlsRes.SetAsRebootDefault;
        /// <summary>
        /// Group name of the tab whose reboot-default box was last unchecked.
        /// SetPreviousRebootDefaultCable writes it back to the scanner; it stays "" until the first
        /// uncheck.
        /// </summary>
        string _prevRebootDefaultCable = "";
        /// <summary>
        /// Maps a group name to its parameter panel. The same panel instance is moved between tab
        /// containers when cables shift, so it must be detached from one container before it is
        /// added to another.
        /// </summary>
        Dictionary<string, StackPanel> _ParameterGroups = new Dictionary<string,StackPanel>();
        /// <summary>
        /// Maps a group name to its display title. LoadCablesSetting uses it to re-select a
        /// configured cable by name.
        /// </summary>
        Dictionary<string, string> _Cables = new Dictionary<string, string>();

        /// <summary>
        /// Guards the Loaded handler so the configured cables are disabled in the combo only on the
        /// first Loaded event, even though WPF can raise Loaded again when the control re-enters
        /// the tree.
        /// </summary>
        private bool _IsLoaded = false;
        /// <summary>
        /// Counts filled tabs. LoadUSBTab and each successful placement increment it, and each
        /// removal decrements it; at 4 the combo is disabled.
        /// </summary>
        private int _CableCount = 0;
        
        /// <summary>
        /// Scratch state shared by the recursive RefreshFactoryDefaultStatus calls: the expander
        /// being evaluated and whether everything under it still matches defaults.
        /// </summary>
        private Expander  SymbologyExp = new Expander();
        private bool IsExpanderDefaults = true;

        /// <summary>
        /// Created on first use in UpdateFactroyDefaultStatus and reused afterwards.
        /// </summary>
        private DispatcherTimer _Timer;
        #endregion

        #region Methods
        #region Private Methods
        private void GenerateEventHandlers()
        {
            this.ucNGCableCombo.SelectCable += new NGCableCombo.SelectCableDelegate(ucNGCableCombo_SelectCable);
            this.Loaded += new RoutedEventHandler(NGCableTab_Loaded);
            // Registered with AddHandler so a PrimaryRoutedEvent raised by any descendant, such as
            // a parameter control inside a tab, reaches this control.
            AddHandler(MasterDynamicEvents.PrimaryRoutedEvent, new RoutedEventHandler(MasterDynamicEventsPrimaryRoutedEvent));
        }

        /// <summary>
        /// Does not refresh directly; it only arms the timer, so the refresh happens on a later
        /// dispatcher tick.
        /// </summary>
        void MasterDynamicEventsPrimaryRoutedEvent(object sender, RoutedEventArgs args)
        {            
            UpdateFactroyDefaultStatus();           
        }
        /// <summary>
        /// Public entry for the same deferred refresh. Any exception while creating or starting the
        /// timer is swallowed, so a failure just means no marker update.
        /// </summary>
        public void UpdateFactroyDefaultStatus()
        {
            try
            {
                // The Tick handler is attached only when the timer is created, so repeated calls
                // never stack duplicate handlers.
                if (_Timer == null)
                {
                    _Timer = new DispatcherTimer();
                    _Timer.Interval = TimeSpan.FromMilliseconds(100);
                    _Timer.Tick += new EventHandler(_Timer_Tick);
                }

                _Timer.Start();
            }
            catch (Exception)
            {

                
            }
        }

        /// <summary>
        /// Refreshes the " ^" markers for the selected tab only; the other tabs are refreshed when
        /// the next event fires while they are selected.
        /// </summary>
        void _Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each Start produce a single refresh instead of one every
                // 100 ms.
                _Timer.Stop();
                // If no tab is selected, SelectedIndex is -1 and the indexer throws. The empty
                // catch then swallows it, so no refresh takes place.
                int index  = ucNGCustomTabControl.SelectedIndex;
                TabItem item = (ucNGCustomTabControl.Items[index] as TabItem);
                if (item != null)
                {
                    // Maps the tab item's name to the panel that holds its parameters. Any other
                    // name leaves the markers untouched.
                    switch (item.Name.Trim())
                    {
                        case "Cable1":
                            RefreshFactoryDefaultStatus(spCable1Parameters);
                            break;
                        case "Cable2":
                            RefreshFactoryDefaultStatus(spCable2Parameters);
                            break;
                        case "Cable3":
                            RefreshFactoryDefaultStatus(spCable3Parameters);
                            break;
                        case "Cable4":
                            RefreshFactoryDefaultStatus(spCable4Parameters);
                            break;
                    }
                }
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Walks the panel tree depth first. A value control whose current value differs from its
        /// default clears IsExpanderDefaults. On reaching an Expander, the flag is reset to true,
        /// the expander's content is walked, and the header then gains or loses " ^". Example: an
        /// expander titled "Options" holding two check boxes, one of them changed, ends with the
        /// flag false and becomes "Options ^"; reverting that box and refreshing restores
        /// "Options".
        /// </summary>
        void RefreshFactoryDefaultStatus(StackPanel container)
        {
            try
            {
                for (int i = 0; i < container.Children.Count; i++)
                {
                    // Nested StackPanels are recursed into. They then fall through to the type
                    // switch below, where no case matches, so they cost nothing further.
                    if (container.Children[i].GetType().ToString().EndsWith("StackPanel"))
                    {
                        RefreshFactoryDefaultStatus(container.Children[i] as StackPanel);

                    }
                    // Matched on the full type name string, so only the standard WPF Expander is
                    // treated as a marker owner.
                    if (container.Children[i].GetType().ToString().EndsWith("System.Windows.Controls.Expander"))
                    {
                        // Resetting the flag here makes only the controls inside this expander
                        // decide its marker.
                        IsExpanderDefaults = true;
                        SymbologyExp = container.Children[i] as Expander;
                        Expander exp = container.Children[i] as Expander;
                        if (exp!=null)
                        {
                            RefreshFactoryDefaultStatus(exp.Content as StackPanel);
                        }
                        if (!(SymbologyExp == null))
                            UpdateExpanderHeader(IsExpanderDefaults, SymbologyExp);
                    }
                    else
                    {
                        // Exact full-name match, so a subclass of any listed control is not
                        // checked. In each case, continue skips straight to the next child;
                        // because nothing follows the switch, this behaves the same as break.
                        switch (container.Children[i].GetType().ToString())
                        {
                            case "NGCompositeControls.NGCheckBoxExtended":
                                NGCheckBoxExtended ngchk = container.Children[i] as NGCheckBoxExtended;
                                if (ngchk != null)
                                {
                                    if (ngchk.CurrentObject.CurrentValue.Value != ngchk.CurrentObject.DefaultValue.Value)
                                    {
                                        IsExpanderDefaults = false;
                                        continue;
                                    }
                                }
                                break;
                            case "NGCompositeControls.NGCheckBoxStandard":
                                NGCheckBoxStandard ngchkS = container.Children[i] as NGCheckBoxStandard;
                                if (ngchkS != null)
                                {
                                    if (ngchkS.CurrentObject.CurrentValue.Value != ngchkS.CurrentObject.DefaultValue.Value)
                                    {
                                        IsExpanderDefaults = false;
                                        continue;
                                    }
                                }
                                break;
                            case "NGCompositeControls.NGComboBox":
                                NGComboBox ngcombo = container.Children[i] as NGComboBox;
                                if (ngcombo != null)
                                {
                                    if (ngcombo.CurrentObject.CurrentValue.Value != ngcombo.CurrentObject.DefaultValue.Value)
                                    {
                                        IsExpanderDefaults = false;
                                        continue;
                                    }
                                }
                                break;
                            case "NGCompositeControls.NGRadioList":
                                NGRadioList ngslist = container.Children[i] as NGRadioList;
                                if (ngslist != null)
                                {
                                    if (ngslist.CurrentObject.CurrentValue.Value != ngslist.CurrentObject.DefaultValue.Value)
                                    {
                                        IsExpanderDefaults = false;
                                        continue;
                                    }
                                }
                                break;
                            case "NGCompositeControls.NGRangeBox":
                                NGRangeBox ngrbox = container.Children[i] as NGRangeBox;
                                if (ngrbox != null)
                                {
                                    if (ngrbox.CurrentObject.CurrentValue.Value != ngrbox.CurrentObject.DefaultValue.Value)
                                    {
                                        IsExpanderDefaults = false;
                                        continue;
                                    }
                                }
                                break;
                            case "NGCompositeControls.NGTextBox":
                                NGTextBox ngtb = container.Children[i] as NGTextBox;
                                if (ngtb != null)
                                {
                                    if (ngtb.CurrentObject.CurrentValue.Value != ngtb.CurrentObject.DefaultValue.Value)
                                    {
                                        IsExpanderDefaults = false;
                                        continue;
                                    }
                                }
                                break;
                            // The code-length box reports its own default state through
                            // IsFactoryDefaults rather than a single current/default value pair.
                            case "NGCompositeControls.NGCodeLengthBox":
                                NGCodeLengthBox ngclb = container.Children[i] as NGCodeLengthBox;
                                if ((ngclb != null) && (!ngclb.IsFactoryDefaults()))
                                {                                    
                                        IsExpanderDefaults = false;
                                        continue;
                                }
                                break;

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The parameter shadows the field of the same name, so the caller decides which flag value
        /// is applied. Header changes are idempotent: "A" with non-default content becomes "A ^", a
        /// second call leaves "A ^" alone, and a default state turns it back into "A".
        /// </summary>
        void UpdateExpanderHeader(bool IsExpanderDefaults, Expander exp)
        {
            try
            {
            if (exp != null && exp.Header!= null)
            {
                if (IsExpanderDefaults)
                {
                    if (exp.Header.ToString().EndsWith(" ^"))
                    {
                        // Drops exactly the two characters of the " ^" suffix.
                        exp.Header = exp.Header.ToString().Substring(0, exp.Header.ToString().Length - 2).ToString();
                    }

                }
                else
                {
                    if (!exp.Header.ToString().EndsWith(" ^"))
                    {
                        exp.Header = exp.Header?.ToString() + " ^";
                    }
                }
            }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disables every cable already configured on the scanner so it cannot be picked a second
        /// time. Requires SetScanner to have been called before the first Loaded event.
        /// </summary>
        void NGCableTab_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_IsLoaded)
            {
                foreach (var cable in _DOMScannerObj.ConfiguredCables.Values)
                {
                    // Empty slots in ConfiguredCables hold "", and those are skipped.
                    if (cable != "")
                    {
                        ucNGCableCombo.DisbaleItem(cable);
                    }
                }
                _IsLoaded = true;
            }

        }

        /// <summary>
        /// If the title is already shown in the header of tab 2, 3 or 4, that tab is selected and
        /// true is returned, so the caller places nothing. The header of the first tab is not
        /// compared.
        /// </summary>
        private bool IsTitleLoaded(string title)
        {

            if (this.txtCable2Header.Text == title)
            {
                TabItem item2 = (ucNGCustomTabControl.Items[1] as TabItem);
                if (item2 != null)
                    item2.IsSelected = true;
                return true;

            }
            else if (this.txtCable3Header.Text == title)
            {
                TabItem item3 = (ucNGCustomTabControl.Items[2] as TabItem);
                if (item3 != null)
                    item3.IsSelected = true;
                return true;

            }
            else if (this.txtCable4Header.Text == title)
            {
                TabItem item4 = (ucNGCustomTabControl.Items[3] as TabItem);
                if (item4 != null)
                    item4.IsSelected = true;
                return true;

            }
            else
            {
                return false;
            }
        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// The ref argument is only read. The control stores the same object reference, so its
        /// writes to ConfiguredCables and RebootDefaultCable are seen by whoever else holds the
        /// scanner.
        /// </summary>
        public void SetScanner(ref MeltaLor.Scanner scanner)
        {
            _DOMScannerObj = scanner;
        }

        /// <summary>
        /// Writes back the group recorded by the last Unchecked handler, or "" if no reboot-default
        /// box has been unchecked yet.
        /// </summary>
        public void SetPreviousRebootDefaultCable()
        {
            _DOMScannerObj.RebootDefaultCable = _prevRebootDefaultCable;
        }
        /// <summary>
        /// Registers a cable panel and its title, adds it to the combo and, for a USB title, places
        /// it straight into the first tab.
        /// </summary>
        public void AddCable(string groupname, string grouptitle,string picture, StackPanel controls)
        {
            if (_ParameterGroups != null)
            {
                // For a null, empty or already used name, the title is replaced by "groupName"
                // plus the current group count. Example: an empty name arriving when three groups
                // exist gets the title "groupName3".
                if( groupname == null || groupname.Length < 1 || _ParameterGroups.Keys.Contains(groupname))
                    grouptitle = "groupName" + _ParameterGroups.Count;
                // Dictionary.Add throws on a null or duplicate key, so in practice the renamed
                // title is kept only for an empty name not yet present.
                _ParameterGroups.Add(groupname, controls);
                _Cables.Add(groupname, grouptitle);
            }
            ucNGCableCombo.AddItem(groupname,grouptitle,picture);

            // ToUpper is applied to the title only, so a match requires the Usb resource string
            // itself to be upper case.
            if (grouptitle.ToUpper().Equals(Properties.NGCompositeControlsRes.Usb))
                LoadUSBTab(groupname,grouptitle);
        }

        /// <summary>
        /// Chooses which cable set to show. If parameter "135" exists and its current value equals
        /// its default after both pass through FillBuffer, the default cable set is built with
        /// AddDefaultCables and loaded. Otherwise the scanner's ConfiguredCables are loaded.
        /// </summary>
        public void LoadConfiguredCableSettings()
        {
            if (this._DOMScannerObj.RawParameterDictionary.ContainsKey("135"))
            {
                string Default = _DOMScannerObj.RawParameterDictionary["135"].DefaultValue.Value;
                string Current = _DOMScannerObj.RawParameterDictionary["135"].CurrentValue.Value;
                // Both values go through the same FillBuffer call, so they are compared in the
                // same form.
                Default = DorriLia.ApplicationManager.GetManager().FillBuffer(Default);
                Current = DorriLia.ApplicationManager.GetManager().FillBuffer(Current);

                // A match calls AddDefaultCables before DefaultCables is read, so that collection
                // is filled first.
                if (Default == Current)
                {
                    DorriLia.ApplicationManager.GetManager().AddDefaultCables(Default, this._DOMScannerObj);
                    LoadCablesSetting(_DOMScannerObj.DefaultCables);
                }
                else
                {
                    LoadCablesSetting(_DOMScannerObj.ConfiguredCables);
                }
            }
            else
            {
                LoadCablesSetting(_DOMScannerObj.ConfiguredCables);
            }

            // The loads below select each tab they fill, so the first tab is selected last to open
            // the view on it.
            this.ucNGCustomTabControl.SelectedIndex = 0;

        }

        /// <summary>
        /// Requires keys 0 to 3 in the dictionary, otherwise the indexer throws
        /// KeyNotFoundException. Slot 0 belongs to the first tab, whose panel AddCable already
        /// placed, so only its markers are refreshed. Slots 1 to 3 are re-selected as if chosen
        /// from the combo (not from search), which fills tabs 2, 3 and 4 in that order because all
        /// three start collapsed.
        /// </summary>
        private void LoadCablesSetting(SortedDictionary<int, string> cables)
        {
            // Names with no registered panel, including empty slots, are skipped.
            if (_ParameterGroups.Keys.Contains(cables[0]))
                RefreshFactoryDefaultStatus(_ParameterGroups[cables[0]]);

            if (_ParameterGroups.Keys.Contains(cables[1]))
            {
                ucNGCableCombo_SelectCable(cables[1], _Cables[cables[1]], false);
                if (_DOMScannerObj.RebootDefaultCable.ToUpper().Equals(cables[1].ToUpper()))
                {
                    // Checking the box fires chkSetAsDefault2_Checked, which itself unchecks the
                    // other two boxes and sets RebootDefaultCable. A name match here is
                    // case-insensitive because both sides are upper-cased.
                    this.chkSetAsDefault2.IsChecked = true;
                    this.chkSetAsDefault3.IsChecked = false;
                    this.chkSetAsDefault4.IsChecked = false;

                }
                RefreshFactoryDefaultStatus(_ParameterGroups[cables[1]]);
                
            }
            if (_ParameterGroups.Keys.Contains(cables[2]))
            {
                ucNGCableCombo_SelectCable(cables[2], _Cables[cables[2]], false);
                if (_DOMScannerObj.RebootDefaultCable.ToUpper().Equals(cables[2].ToUpper()))
                {
                    this.chkSetAsDefault2.IsChecked = false;
                    this.chkSetAsDefault3.IsChecked = true;
                    this.chkSetAsDefault4.IsChecked = false;

                }
                RefreshFactoryDefaultStatus(_ParameterGroups[cables[2]]);
            }
            if (_ParameterGroups.Keys.Contains(cables[3]))
            {
                ucNGCableCombo_SelectCable(cables[3], _Cables[cables[3]], false);
                if (_DOMScannerObj.RebootDefaultCable.ToUpper().Equals(cables[3].ToUpper()))
                {
                    this.chkSetAsDefault2.IsChecked = false;
                    this.chkSetAsDefault3.IsChecked = false;
                    this.chkSetAsDefault4.IsChecked = true;

                }
                RefreshFactoryDefaultStatus(_ParameterGroups[cables[3]]);

            }
        }


      
        /// <summary>
        /// Disables the combo entry whose title matches, so the same cable cannot be chosen twice.
        /// </summary>
        public void DisableSelectedCableTabInternal(string title)
        {
            ucNGCableCombo.DisbaleItem(title);
        }
        
        public bool IsMaxTabFromSearchReached()
        {
            return maxTabsReachedFromSearch;
            
        }
        
        public bool GetSearchMaxTabStatus()
        {
            return maxTabsReachedFromSearch;
        }

        /// <summary>
        /// Set from outside by the search flow. While true, search selections that find all tabs
        /// full no longer raise SEARCHED_CABLE_MAXIMUM.
        /// </summary>
        public void SetSearchMaxTabStatus(bool status)
        {
            maxTabsReachedFromSearch = status;
        }

        /// <summary>
        /// Places the selected cable by testing the visibility of tabs 2, 3 and 4, in this order: a
        /// USB title shows tab 1; all visible means full; all collapsed fills tab 2; only 2 visible
        /// fills tab 3; 2 and 3 visible fills tab 4; then the gap-closing shifts. The shifts are
        /// tested in order, so tab 2 empty with tab 3 used wins over tab 2 empty with tab 4 used.
        /// Each placement increments _CableCount.
        /// </summary>
        public void ucNGCableCombo_SelectCable(string groupname, string title, bool isFromSearch)
        {
            // Cleared first so the flag describes only this call.
            maxTabsReached = false;

            // A cable already shown is only brought to the front.
            if (IsTitleLoaded(title)) return;


            if (!_ParameterGroups.Keys.Contains(groupname))
                return;

            // Assumes the tab control holds at least four items; fewer would make these indexers
            // throw.
            TabItem item2 = (ucNGCustomTabControl.Items[1] as TabItem);
            TabItem item3 = (ucNGCustomTabControl.Items[2] as TabItem);
            TabItem item4 = (ucNGCustomTabControl.Items[3] as TabItem);

            if (item2 == null || item3 == null || item4 == null)
                return;

            // A USB cable's panel was already put into tab 1 by LoadUSBTab, so it is only shown
            // and selected here, and _CableCount is not changed.
            if (title.ToUpper().Equals(Properties.NGCompositeControlsRes.Usb))
            {
                this.Cable1.Visibility = Visibility.Visible;
                this.Cable1.IsSelected = true;
            }
            else
            {
                // All three optional tabs are in use, so nothing is placed and only the limit is
                // reported.
                if ((item2.Visibility == Visibility.Visible && item3.Visibility == Visibility.Visible &&
                   item4.Visibility == Visibility.Visible))
                {
                    maxTabsReached = true;
                    // A search selection reports the limit only until the search flag is set; a
                    // combo selection reports it every time.
                    if(isFromSearch)
                    {
                        if (!maxTabsReachedFromSearch)
                        {
                            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SEARCHED_CABLE_MAXIMUM);
                        }
                    }
                    else
                    {
                        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SEARCHED_CABLE_MAXIMUM);
                    }
                }

                else if ((item2.Visibility == Visibility.Collapsed && item3.Visibility == Visibility.Collapsed &&
                   item4.Visibility == Visibility.Collapsed))
                {
                    // No optional tab is in use, so the cable goes to tab 2.
                    ShowSecondConfiguration(groupname, title);
                    _CableCount++;
                }
                else if ((item2.Visibility == Visibility.Visible && item3 .Visibility == Visibility.Collapsed &&
                    item4.Visibility == Visibility.Collapsed))
                {
                    // Tab 2 is in use, so the next cable goes to tab 3.
                    ShowThirdConfiguration(groupname, title);
                    _CableCount++;

                }
                else if (item2.Visibility == Visibility.Visible && item3.Visibility == Visibility.Visible &&
                       item4.Visibility == Visibility.Collapsed)
                {
                    // Tabs 2 and 3 are in use, so the cable goes to tab 4.
                    ShowFourthConfiguration(groupname, title);
                    _CableCount++;
                }
                else if (item2.Visibility == Visibility.Collapsed &&
                          item3.Visibility == Visibility.Visible)
                {
                    // Tab 2 is empty and tab 3 is used: tab 3's cable slides into tab 2 and the
                    // new one takes tab 3, leaving tab 4 as it was.
                    ShowSecondAndThirdConfigurations(groupname, title);
                    _CableCount++;

                }
                else if (item2.Visibility == Visibility.Collapsed &&
                          item4.Visibility == Visibility.Visible)
                {
                    // Tabs 2 and 3 are empty and tab 4 is used: tab 4's cable slides into tab 2
                    // and the new one takes tab 4, leaving tab 3 empty until the next selection.
                    ShowSecondAndFourthConfigurations(groupname, title);
                    _CableCount++;
                }

                else if (item3.Visibility == Visibility.Collapsed &&
                          item4.Visibility == Visibility.Visible)
                {
                    // Tab 2 is used, tab 3 is empty and tab 4 is used: tab 4's cable slides into
                    // tab 3 and the new one takes tab 4. Example: tabs 2 and 4 shown, cable X
                    // chosen, ends with tabs 2, 3 and 4 shown and X in tab 4.
                    ShowThirdAndFourthConfigurations(groupname, title);
                    _CableCount++;

                }
            }
            // Runs after any change to ConfiguredCables, and also when nothing was placed (a full
            // set or a USB cable); it is skipped only by the early returns above.
            DorriLia.ApplicationManager.GetManager().RefreshScannerHexBuffers(_DOMScannerObj);

            // Cable selection is deactivated once 4 cables are configured
            if (_CableCount == 4)
            {
                // The count includes the increment from LoadUSBTab, so with no USB cable three
                // optional tabs reach only 3 and the combo stays enabled.
                ucNGCableCombo.IsEnabled = false;
                ucNGCableCombo.Opacity = 0.5;
               
            }

        }

        /// <summary>
        /// Raised from this control, so handlers registered for NGActionRoutedEvent along its route
        /// receive the action.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs args = new NGGlobalActionsRoutedEventArgs();
            args.ConfigMenuAction = GlobalAction;
            args.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(args);
        }

        /// <summary>
        /// Searches every registered panel, including those not shown in any tab, and scrolls the
        /// matching control into view.
        /// </summary>
        public void BringElementToView(string type,string ID)
        {
            foreach (StackPanel group in _ParameterGroups.Values)
            {
                FindMatchingChild(type, ID, group);
            }
        }

        /// <summary>
        /// type must be the full name that GetType().ToString() returns, for example
        /// "NGCompositeControls.NGTextBox", and id is compared to the control's Tag as a string. A
        /// return exits only the current level, so the caller keeps searching the remaining
        /// siblings and groups.
        /// </summary>
        private void FindMatchingChild(string type,string id, StackPanel item) 
        { 
            foreach (UIElement child in item.Children) 
            { 
                // Nested StackPanels are searched in place.
                if(child.GetType().ToString().EndsWith("StackPanel"))
                { 
                    StackPanel stackPanel = child as StackPanel; 
                    if (stackPanel != null) 
                    { 
                        FindMatchingChild(type,id,stackPanel); 
                    } 
                } 
                else if (child.GetType().ToString().EndsWith("Expander"))
                { 
                    Expander expander = child as Expander; 
                    if (expander != null) 
                    { 
                        StackPanel stackPanel = expander.Content as StackPanel; 
                        if (stackPanel != null) 
                        { 
                            // Every expander with StackPanel content is opened as it is passed,
                            // whether or not it holds the match, so a search can leave several
                            // sections expanded.
                            expander.IsExpanded = true; 
                            FindMatchingChild(type, id, stackPanel); 
                        } 
                    } 
                } 
                else if (child.GetType().ToString().Equals(type)) 
                {
                    //NGRadioList
                    if (type.Contains("NGRadioList"))
                    {
                        // Tag.ToString() throws NullReferenceException if a control of the
                        // requested type has no Tag, and nothing here catches it.
                        if (((child as NGRadioList).Tag.ToString().Equals(id)))
                        {
                            (child as NGRadioList).BringIntoView(); 
                            return; 
                        }
                    }
                    //NGComboBox
                    if (type.Contains("NGComboBox"))
                    {
                        if (((child as NGComboBox).Tag.ToString().Equals(id)))
                        {
                            (child as NGComboBox).BringIntoView(); 
                            return; 
                        }
                    }
                    //NGTextBox
                    if (type.Contains("NGTextBox"))
                    {
                        if (((child as NGTextBox).Tag.ToString().Equals(id)))
                        {
                            (child as NGTextBox).BringIntoView(); 
                            return; 
                        }
                    }
                    //NGCheckBoxStandard
                    if (type.Contains("NGCheckBoxStandard"))
                    {
                        if (((child as NGCheckBoxStandard).Tag.ToString().Equals(id)))
                        {
                            (child as NGCheckBoxStandard).BringIntoView(); 
                            return; 
                        }
                    }
                    //NGCheckBoxExtended
                    if (type.Contains("NGCheckBoxExtended"))
                    {
                        if (((child as NGCheckBoxExtended).Tag.ToString().Equals(id)))
                        {
                            (child as NGCheckBoxExtended).BringIntoView(); 
                            return; 
                        }
                    }
                    //NGRangeBox
                    if (type.Contains("NGRangeBox"))
                    {
                        if (((child as NGRangeBox).Tag.ToString().Equals(id)))
                        {
                            (child as NGRangeBox).BringIntoView(); 
                            return; 
                        }
                    }
                    //NGListBox
                    if (type.Contains("NGListBox"))
                    {
                        if (((child as NGListBox).Tag.ToString().Equals(id)))
                        {
                            (child as NGListBox).BringIntoView();
                            return;
                        }
                    }
                    //NGLinkCheckBox
                    if (type.Contains("NGLinkCheckBox"))
                        if (((child as NGLinkCheckBox).Tag.ToString().Equals(id)))
                        {
                            (child as NGLinkCheckBox).BringIntoView(); 
                            return; 
                        }
                        
                } 
            } 
        } 
        #endregion Public Methods

        #region Show Configurations
        /// <summary>
        /// Replaces whatever the first tab held with the USB panel, disables its combo entry and
        /// counts it as a filled tab.
        /// </summary>
        private void LoadUSBTab(string groupname, string grouptitle)
        {
            // Clearing first detaches any earlier panel, because a WPF element can have only one
            // parent.
            this.spCable1Parameters.Children.Clear();
            this.spCable1Parameters.Children.Add(_ParameterGroups[groupname]);
            ucNGCableCombo.DisbaleItem(grouptitle);
            _CableCount++;
         }
        /// <summary>
        /// Puts the panel into tab 2 and shows it. The header's Tag keeps the group name, which the
        /// close button, the shifts and the reboot-default handlers read back, while Text and
        /// ToolTip show the title. The group is also recorded in ConfiguredCables[1].
        /// </summary>
        private void ShowSecondConfiguration(string groupname, string title)
        {
            this.spCable2Parameters.Children.Add(_ParameterGroups[groupname]);
            this.Cable2.Visibility = Visibility.Visible;
            this.Cable2.IsSelected = true;
            this.txtCable2Header.Tag = groupname;
            this.txtCable2Header.Text = title;
            this.txtCable2Header.ToolTip = title;

            _DOMScannerObj.ConfiguredCables[1] = groupname;
            // A newly placed cable never starts as the reboot default.
            this.chkSetAsDefault2.IsChecked = false;
        }

        /// <summary>
        /// Same as tab 2, for tab 3 and slot 2.
        /// </summary>
        private void ShowThirdConfiguration(string groupname, string title)
        {
            this.spCable3Parameters.Children.Add(_ParameterGroups[groupname]);
            this.Cable3.Visibility = Visibility.Visible;
            this.Cable3.IsSelected = true;
            this.txtCable3Header.Tag = groupname;
            this.txtCable3Header.Text = title;
            this.txtCable3Header.ToolTip = title;

            _DOMScannerObj.ConfiguredCables[2] = groupname;
            this.chkSetAsDefault3.IsChecked = false;
            // Header widths are capped at 100 once a second optional tab is shown, so that the tab
            // headers fit side by side.
            this.txtCable2Header.MaxWidth = 100;
            this.txtCable3Header.MaxWidth = 100;
        }

        /// <summary>
        /// Same as tab 2, for tab 4 and slot 3, with all three optional headers capped at 100.
        /// </summary>
        private void ShowFourthConfiguration(string groupname, string title)
        {
            this.spCable4Parameters.Children.Add(_ParameterGroups[groupname]);
            this.Cable4.Visibility = Visibility.Visible;
            this.Cable4.IsSelected = true;
            this.txtCable4Header.Tag = groupname;
            this.txtCable4Header.Text = title;
            this.txtCable4Header.ToolTip = title;

            _DOMScannerObj.ConfiguredCables[3] = groupname;
            this.chkSetAsDefault4.IsChecked = false;
            this.txtCable2Header.MaxWidth = 100;
            this.txtCable3Header.MaxWidth = 100;
            this.txtCable4Header.MaxWidth = 100;
        }

        /// <summary>
        /// Moves tab 3's cable into tab 2 and puts the new cable into tab 3. Title, tag and
        /// reboot-default state of the cable being moved are read before anything is overwritten.
        /// </summary>
        private void ShowSecondAndThirdConfigurations(string groupname, string title)
        {
            // Captured first because clearing chkSetAsDefault3 further down fires its Unchecked
            // handler, which blanks RebootDefaultCable.
            bool isCable3Default = (this.chkSetAsDefault3.IsChecked.HasValue && this.chkSetAsDefault3.IsChecked.Value) ? true : false;
            string cable3Title = this.txtCable3Header.Text;
            string cable3Tag = this.txtCable3Header.Tag.ToString();
            // Clearing tab 3's container detaches the panel being moved, so the later add into tab
            // 2 does not fail on an element that already has a parent.
            this.spCable3Parameters.Children.Clear();
            this.spCable3Parameters.Children.Add(_ParameterGroups[groupname]);

            // Tag still holds the moved cable's group name here, because it is overwritten only a
            // few lines later.
            this.spCable2Parameters.Children.Add(_ParameterGroups[txtCable3Header.Tag.ToString()]);
            this.Cable3.Visibility = Visibility.Visible;
            this.Cable3.IsSelected = true;
            this.txtCable3Header.Tag = groupname;
            this.txtCable3Header.Text = title;
            this.txtCable3Header.ToolTip = title;
            this.txtCable3Header.MaxWidth = 100;
            this.chkSetAsDefault3.IsChecked = false;

            this.Cable2.Visibility = Visibility.Visible;
            // Both tabs are selected in turn, so tab 2, selected last, is the one left active.
            this.Cable2.IsSelected = true;
            this.txtCable2Header.Tag = cable3Tag;
            this.txtCable2Header.Text = cable3Title;
            this.txtCable2Header.ToolTip = cable3Title;
            this.txtCable2Header.MaxWidth = 100;
            this.chkSetAsDefault2.IsChecked = false;

            // Scanner slots follow the new layout: the moved cable in slot 1, the new cable in
            // slot 2.
            _DOMScannerObj.ConfiguredCables[1] = cable3Tag;
            _DOMScannerObj.ConfiguredCables[2] = groupname;

            // Checking tab 2's box fires chkSetAsDefault2_Checked, which unchecks tabs 3 and 4 and
            // sets the same RebootDefaultCable.
            if (isCable3Default)
            {
                this.chkSetAsDefault2.IsChecked = true;
                _DOMScannerObj.RebootDefaultCable = cable3Tag;
            }

        }
        /// <summary>
        /// Moves tab 4's cable into tab 2 and puts the new cable into tab 4, leaving tab 3 empty.
        /// The same capture-before-overwrite order applies.
        /// </summary>
        private void ShowSecondAndFourthConfigurations(string groupname, string title)
        {
            bool isCable4Default = (this.chkSetAsDefault4.IsChecked.HasValue && this.chkSetAsDefault4.IsChecked.Value) ? true : false;
            string cable4Title = this.txtCable4Header.Text;
            string cable4Tag = this.txtCable4Header.Tag.ToString();
            // Detaches the moved panel from tab 4 before it is added to tab 2.
            this.spCable4Parameters.Children.Clear();
            this.spCable4Parameters.Children.Add(_ParameterGroups[groupname]);

            this.spCable2Parameters.Children.Add(_ParameterGroups[txtCable4Header.Tag.ToString()]);
            this.Cable4.Visibility = Visibility.Visible;
            this.Cable4.IsSelected = true;
            this.txtCable4Header.Tag = groupname;
            this.txtCable4Header.Text = title;
            this.txtCable4Header.ToolTip = title;
            this.txtCable4Header.MaxWidth = 100;
            this.chkSetAsDefault4.IsChecked = false;

            this.Cable2.Visibility = Visibility.Visible;
            this.Cable2.IsSelected = true;
            this.txtCable2Header.Tag = cable4Tag;
            this.txtCable2Header.Text = cable4Title;
            this.txtCable2Header.ToolTip = cable4Title;
            this.txtCable2Header.MaxWidth = 100;
            this.chkSetAsDefault2.IsChecked = false;

            _DOMScannerObj.ConfiguredCables[1] = cable4Tag;
            _DOMScannerObj.ConfiguredCables[3] = groupname;

            // Carries the reboot default over to tab 2, where the moved cable now sits.
            if (isCable4Default)
            {
                this.chkSetAsDefault2.IsChecked = true;
                _DOMScannerObj.RebootDefaultCable = cable4Tag;
            }


        }
        /// <summary>
        /// Moves tab 4's cable into tab 3 and puts the new cable into tab 4, updating scanner slots
        /// 2 and 3.
        /// </summary>
        private void ShowThirdAndFourthConfigurations(string groupname, string title)
        {
            // The flag is read from tab 4, where the moved cable comes from. The block below
            // then checks tab 3, where that cable now sits.
            bool isCable4Default = (this.chkSetAsDefault4.IsChecked.HasValue && this.chkSetAsDefault4.IsChecked.Value) ? true : false;
            string cable4Title = this.txtCable4Header.Text;
            string cable4Tag = this.txtCable4Header.Tag.ToString();
            // Clearing tab 4 frees the moved panel for tab 3.
            this.spCable4Parameters.Children.Clear();
            this.spCable4Parameters.Children.Add(_ParameterGroups[groupname]);

            this.spCable3Parameters.Children.Add(_ParameterGroups[txtCable4Header.Tag.ToString()]);
            this.Cable4.Visibility = Visibility.Visible;
            this.Cable4.IsSelected = true;
            this.txtCable4Header.Tag = groupname;
            this.txtCable4Header.Text = title;
            this.txtCable4Header.ToolTip = title;
            this.txtCable4Header.MaxWidth = 100;
            this.chkSetAsDefault4.IsChecked = false;

            this.Cable3.Visibility = Visibility.Visible;
            this.Cable3.IsSelected = true;
            this.txtCable3Header.Tag = cable4Tag;
            this.txtCable3Header.Text = cable4Title;
            this.txtCable3Header.ToolTip = cable4Title;
            this.txtCable3Header.MaxWidth = 100;
            this.chkSetAsDefault3.IsChecked = false;

            // Slot 2 gets the moved cable and slot 3 gets the new one.
            _DOMScannerObj.ConfiguredCables[2] = cable4Tag;
            _DOMScannerObj.ConfiguredCables[3] = groupname;


            if (isCable4Default)
            {
                this.chkSetAsDefault3.IsChecked = true;
                _DOMScannerObj.RebootDefaultCable = cable4Tag;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Restyles the tab headers on every selection change, including the ones made in code by
        /// placements and removals.
        /// </summary>
        private void ucNGCustomTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
                ToggleVisualsOnSelect();
        }
        /// <summary>
        /// Puts every header back to the normal style with its first element hidden, then
        /// highlights the selected tab. An optional header's first element is shown only when that
        /// tab is visible, not selected, and the nearest visible tab to its left is not the
        /// selected one. Example: tab 1 selected with tabs 2 to 4 visible shows it on headers 3 and
        /// 4 but not on 2.
        /// </summary>
        private void ToggleVisualsOnSelect()
        {
            try
            {
                // Fewer than four items would make the indexers below throw, and the empty catch
                // would swallow that.
                if (ucNGCustomTabControl.Items.Count == 0) return;
                TabItem item1 = (ucNGCustomTabControl.Items[0] as TabItem);
                TabItem item2 = (ucNGCustomTabControl.Items[1] as TabItem);
                TabItem item3 = (ucNGCustomTabControl.Items[2] as TabItem);
                TabItem item4 = (ucNGCustomTabControl.Items[3] as TabItem);
                if (item1 == null || item2 == null || item3 == null || item4 == null) return;
                StackPanel header1 = item1.Header as StackPanel;
                StackPanel header2 = item2.Header as StackPanel;
                StackPanel header3 = item3.Header as StackPanel;
                StackPanel header4 = item4.Header as StackPanel;
                if (header1 == null || header2 == null || header3 == null || header4 == null) return;

                // Header layout: the first tab's text is its child 0, while the optional tabs hold
                // their text at child 1 and the toggled element at child 0.
                TextBlock txt1 = header1.Children[0] as TextBlock;
                TextBlock txt2 = header2.Children[1] as TextBlock;
                TextBlock txt3 = header3.Children[1] as TextBlock;
                TextBlock txt4 = header4.Children[1] as TextBlock;

                if (txt1 == null || txt2 == null || txt3 == null || txt4 == null) return;

                // Hidden by default; only the switch below shows any of them.
                header2.Children[0].Visibility = Visibility.Collapsed;
                header3.Children[0].Visibility = Visibility.Collapsed;
                header4.Children[0].Visibility = Visibility.Collapsed;

                txt1.Style = (Style)this.Resources["TabHeaderStyle"];
                txt2.Style = (Style)this.Resources["TabHeaderStyle"];
                txt3.Style = (Style)this.Resources["TabHeaderStyle"];
                txt4.Style = (Style)this.Resources["TabHeaderStyle"];

                switch (ucNGCustomTabControl.SelectedIndex)
                {
                    // With tab 2 collapsed, tab 3 sits right after tab 1, so its element stays
                    // hidden. The check for tab 4 passes if either tab 2 or tab 3 is visible.
                    case 0:
                        txt1.Style = (Style)this.Resources["TabHeaderStyleSelected"];
                        if ((item2.Visibility == Visibility.Visible) && (item3.Visibility == Visibility.Visible))
                            header3.Children[0].Visibility = Visibility.Visible;
                        if ((item2.Visibility == Visibility.Visible) && (item4.Visibility == Visibility.Visible))
                            header4.Children[0].Visibility = Visibility.Visible;
                        if ((item3.Visibility == Visibility.Visible) && (item4.Visibility == Visibility.Visible))
                            header4.Children[0].Visibility = Visibility.Visible;
                        break;
                    case 1:
                        txt2.Style = (Style)this.Resources["TabHeaderStyleSelected"];
                        if ((item3.Visibility == Visibility.Visible) && (item4.Visibility == Visibility.Visible))
                            header4.Children[0].Visibility = Visibility.Visible;
                        break;
                    case 2:
                        txt3.Style = (Style)this.Resources["TabHeaderStyleSelected"];
                        if ((item2.Visibility == Visibility.Visible))
                            header2.Children[0].Visibility = Visibility.Visible;
                        break;
                    case 3:
                        txt4.Style = (Style)this.Resources["TabHeaderStyleSelected"];
                        if ((item2.Visibility == Visibility.Visible))
                            header2.Children[0].Visibility = Visibility.Visible;
                        if ((item3.Visibility == Visibility.Visible))
                            header3.Children[0].Visibility = Visibility.Visible;
                        break;

                }
            }
            catch (Exception)
            {
               
            }
          
        }

        /// <summary>
        /// Passes the tab index and the group name stored in that header's Tag.
        /// </summary>
        private void btnCloseTab2_Click(object sender, RoutedEventArgs e)
        {
            CloseTabClick(1, this.txtCable2Header.Tag.ToString());
        }
        private void btnCloseTab3_Click(object sender, RoutedEventArgs e)
        {
            CloseTabClick(2, this.txtCable3Header.Tag.ToString());
        }
        private void btnCloseTab4_Click(object sender, RoutedEventArgs e)
        {
            CloseTabClick(3, this.txtCable4Header.Tag.ToString());
        }

        /// <summary>
        /// Indices outside 1 to 3 are ignored, so the first tab cannot be removed this way.
        /// </summary>
        public void RemoveCableTab(int index, string tag)
        {
            switch (index)
            {
                case 1:
                    RemoveCableTab2(tag);
                    break;
                case 2:
                    RemoveCableTab3(tag);
                    break;
                case 3:
                    RemoveCableTab4(tag);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Selects the tab first, then notifies. Without a subscriber, nothing is removed.
        /// </summary>
        void CloseTabClick(int index, string tag)
        {
            this.ucNGCustomTabControl.SelectedIndex = index;
            if (CloseCableTab != null)
                CloseCableTab(index, tag);
            
        }

        /// <summary>
        /// Acts only when scanner slot 1 holds tag and that group has a panel. It resets the
        /// controls and the scanner group to defaults, empties the slot, hands the reboot default
        /// on, collapses tab 2, and re-enables both the combo entry and the combo.
        /// </summary>
        private void RemoveCableTab2(string tag)
        {
            try
            {
                if (_ParameterGroups.Keys.Contains(_DOMScannerObj.ConfiguredCables[1]) && _DOMScannerObj.ConfiguredCables[1] == tag)
                {
                    // Controls are reset before the scanner group, and ResetUIElements also
                    // refreshes the " ^" markers.
                    ResetUIElements(_ParameterGroups[_DOMScannerObj.ConfiguredCables[1]]);
                    _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[1]);
                    _DOMScannerObj.ConfiguredCables[1] = "";

                    if (this.chkSetAsDefault2.IsChecked.HasValue)
                    {
                        if (this.chkSetAsDefault2.IsChecked.Value)
                        {
                            this.chkSetAsDefault2.IsChecked = false;
                            // The reboot default moves to tab 3 if it is visible, otherwise to tab
                            // 4. Unchecking already fired chkSetAsDefault2_Unchecked, which
                            // blanked RebootDefaultCable until a new box is checked.
                            if (this.Cable3.Visibility == Visibility.Visible)
                                this.chkSetAsDefault3.IsChecked = true;
                            else if (this.Cable4.Visibility == Visibility.Visible)
                                this.chkSetAsDefault4.IsChecked = true;

                        }
                    }
                    this.Cable2.Visibility = Visibility.Collapsed;
                    // Reads the title before it is cleared two lines below, so the combo entry can
                    // be found.
                    ucNGCableCombo.EnableItem(this.txtCable2Header.Text);
                    this.spCable2Parameters.Children.Clear();
                    this.txtCable2Header.Text = "";
                    this.txtCable2Header.Tag = null;
                    this.txtCable2Header.ToolTip = null;

                    // Returns to the first tab, whose handler then restyles the headers.
                    this.ucNGCustomTabControl.SelectedIndex = 0;
                    _CableCount--;

                    if (!ucNGCableCombo.IsEnabled)
                    {
                        ucNGCableCombo.IsEnabled = true;
                        ucNGCableCombo.Opacity = 1.0;
                    }
                }
            }
            catch (Exception)
            {
            }

            
        }
        /// <summary>
        /// Closing tab 3 looks for tag first in slot 2, then in slot 1, and resets whichever slot
        /// holds it before collapsing tab 3.
        /// </summary>
        private void RemoveCableTab3(string tag)
        {
            try
            {
                if (_ParameterGroups.Keys.Contains(_DOMScannerObj.ConfiguredCables[2]) && _DOMScannerObj.ConfiguredCables[2] == tag)
                {
                    ResetUIElements(_ParameterGroups[_DOMScannerObj.ConfiguredCables[2]]);
                    _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[2]);
                    _DOMScannerObj.ConfiguredCables[2] = "";

                    if (this.chkSetAsDefault3.IsChecked.HasValue)
                    {
                        if (this.chkSetAsDefault3.IsChecked.Value)
                        {
                            this.chkSetAsDefault3.IsChecked = false;

                            if (this.Cable2.Visibility == Visibility.Visible)
                                this.chkSetAsDefault2.IsChecked = true;
                            else if (this.Cable4.Visibility == Visibility.Visible)
                                this.chkSetAsDefault4.IsChecked = true;
                        }
                    }

                    this.Cable3.Visibility = Visibility.Collapsed;
                }
                else if (_ParameterGroups.Keys.Contains(_DOMScannerObj.ConfiguredCables[1]) && _DOMScannerObj.ConfiguredCables[1] == tag)
                {
                    // Resets the group found in slot 1, clears that slot and collapses tab 3.
                    ResetUIElements(_ParameterGroups[_DOMScannerObj.ConfiguredCables[1]]);
                    _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[1]);
                    _DOMScannerObj.ConfiguredCables[1] = "";

                    if (this.chkSetAsDefault2.IsChecked.HasValue)
                    {
                        if (this.chkSetAsDefault2.IsChecked.Value)
                        {
                            this.chkSetAsDefault3.IsChecked = false;
                            if (this.Cable3.Visibility == Visibility.Visible)
                                this.chkSetAsDefault3.IsChecked = true;
                            else if (this.Cable4.Visibility == Visibility.Visible)
                                this.chkSetAsDefault4.IsChecked = true;
                        }
                    }
                    this.Cable3.Visibility = Visibility.Collapsed;

                }
                // The title is read before the header is cleared, so the combo entry for the tab-3
                // cable can be re-enabled.
                ucNGCableCombo.EnableItem(this.txtCable3Header.Text);
                this.spCable3Parameters.Children.Clear();
                this.txtCable3Header.Text = "";
                this.txtCable3Header.ToolTip = null;
                this.txtCable3Header.Tag = null;

                // A tab has been freed, so the limit flag is cleared and a disabled combo is
                // re-enabled.
                this.ucNGCustomTabControl.SelectedIndex = 0;
                _CableCount--;
                maxTabsReached = false;

                if(!ucNGCableCombo.IsEnabled)
                {
                    ucNGCableCombo.IsEnabled = true;
                    ucNGCableCombo.Opacity = 1.0;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Closing tab 4 looks for tag in slots 3, 2 and 1, in that order. When it is found in slot
        /// 3, scanner slots behind any collapsed tab 3 or tab 2 are also reset and blanked.
        /// Example: tabs 2 and 4 shown and tab 4 closed clears slot 3 and, because tab 3 is
        /// collapsed, slot 2 as well.
        /// </summary>
        private void RemoveCableTab4(string tag)
        {
            try
            {
                if (_ParameterGroups.Keys.Contains(_DOMScannerObj.ConfiguredCables[3]) && _DOMScannerObj.ConfiguredCables[3] == tag)
                {
                    ResetUIElements(_ParameterGroups[_DOMScannerObj.ConfiguredCables[3]]);
                    _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[3]);
                    _DOMScannerObj.ConfiguredCables[3] = "";

                    // Resets and blanks slot 2 whenever tab 3 is not shown.
                    if(this.Cable3.Visibility== Visibility.Collapsed)
                    {
                        _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[2]);
                        _DOMScannerObj.ConfiguredCables[2] = "";
                    }
                    if (this.Cable2.Visibility == Visibility.Collapsed)
                    {
                        _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[1]);
                        _DOMScannerObj.ConfiguredCables[1] = "";
                    }

                    if (this.chkSetAsDefault4.IsChecked.HasValue)
                    {
                        if (this.chkSetAsDefault4.IsChecked.Value)
                        {
                            this.chkSetAsDefault4.IsChecked = false;
                            if (this.Cable2.Visibility == Visibility.Visible)
                                this.chkSetAsDefault2.IsChecked = true;
                            else if (this.Cable3.Visibility == Visibility.Visible)
                                this.chkSetAsDefault3.IsChecked = true;
                        }
                    }

                    this.Cable4.Visibility = Visibility.Collapsed;
                }
                else if (_ParameterGroups.Keys.Contains(_DOMScannerObj.ConfiguredCables[2]) && _DOMScannerObj.ConfiguredCables[2] == tag)
                {
                    ResetUIElements(_ParameterGroups[_DOMScannerObj.ConfiguredCables[2]]);
                    _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[2]);
                    _DOMScannerObj.ConfiguredCables[2] = "";

                    if (this.chkSetAsDefault3.IsChecked.HasValue)
                    {
                        if (this.chkSetAsDefault3.IsChecked.Value)
                        {
                            this.chkSetAsDefault3.IsChecked = false;

                            if (this.Cable2.Visibility == Visibility.Visible)
                                this.chkSetAsDefault2.IsChecked = true;
                            else if (this.Cable4.Visibility == Visibility.Visible)
                                this.chkSetAsDefault4.IsChecked = true;
                        }
                    }

                    this.Cable4.Visibility = Visibility.Collapsed;
                }
                else if (_ParameterGroups.Keys.Contains(_DOMScannerObj.ConfiguredCables[1]) && _DOMScannerObj.ConfiguredCables[1] == tag)
                {
                    ResetUIElements(_ParameterGroups[_DOMScannerObj.ConfiguredCables[1]]);
                    _DOMScannerObj.SetGroupSettingsToDefault(_DOMScannerObj.ConfiguredCables[1]);
                    _DOMScannerObj.ConfiguredCables[1] = "";

                    if (this.chkSetAsDefault2.IsChecked.HasValue)
                    {
                        if (this.chkSetAsDefault2.IsChecked.Value)
                        {
                            this.chkSetAsDefault3.IsChecked = false;
                            if (this.Cable3.Visibility == Visibility.Visible)
                                this.chkSetAsDefault3.IsChecked = true;
                            else if (this.Cable4.Visibility == Visibility.Visible)
                                this.chkSetAsDefault4.IsChecked = true;
                        }
                    }
                    this.Cable4.Visibility = Visibility.Collapsed;
                }
                // Shared cleanup: the tab-4 title is re-enabled in the combo before the header is
                // cleared, the first tab is selected and the counters are updated.
                ucNGCableCombo.EnableItem(this.txtCable4Header.Text);
                this.spCable4Parameters.Children.Clear();
                this.txtCable4Header.Text = "";
                this.txtCable4Header.ToolTip = null;
                this.txtCable4Header.Tag = null;

                this.ucNGCustomTabControl.SelectedIndex = 0;
                _CableCount--;
                maxTabsReached = false;

                if (!ucNGCableCombo.IsEnabled)
                {
                    ucNGCableCombo.IsEnabled = true;
                    ucNGCableCombo.Opacity = 1.0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets each known parameter control to its default by matching the end of its type name,
        /// closes expanders, and recurses into nested panels. Types not listed, such as
        /// NGCodeLengthBox or NGLinkCheckBox, keep their values.
        /// </summary>
        private void ResetUIElements(StackPanel controlstack)
        {
            // The suffix checks run in order, and "Expander" is tested before "StackPanel", so
            // each child takes only one branch.
            foreach (UIElement child in controlstack.Children)
            {
                if (child.GetType().ToString().EndsWith("NGTextBox"))
                {
                    NGTextBox textbox = child as NGTextBox;
                    if (textbox != null)
                        textbox.ResetToDefault();
                }
                else if (child.GetType().ToString().EndsWith("NGCheckBoxStandard"))
                {
                    NGCheckBoxStandard s = child as NGCheckBoxStandard;
                    if (s != null) s.ResetToDefault();

                }
                else if (child.GetType().ToString().EndsWith("NGCheckBoxExtended"))
                {
                    NGCheckBoxExtended x = child as NGCheckBoxExtended;
                    if (x != null) x.ResetToDefault();
                }
                else if (child.GetType().ToString().EndsWith("NGComboBox"))
                {
                    NGComboBox c = child as NGComboBox;
                    if (c != null) c.ResetToDefault();
                }
                else if (child.GetType().ToString().EndsWith("NGListBox"))
                {
                    NGListBox l = child as NGListBox;
                    if (l != null) l.ResetToDefault();
                }
                else if (child.GetType().ToString().EndsWith("NGRadioList"))
                {
                    NGRadioList r = child as NGRadioList;
                    if (r != null) r.ResetToDefault();
                }
                else if (child.GetType().ToString().EndsWith("NGRangeBox"))
                {
                    NGRangeBox rb = child as NGRangeBox;
                    if (rb != null) rb.ResetToDefault();
                }
                else if (child.GetType().ToString().EndsWith("Expander"))
                {
                    Expander expander = child as Expander;
                    if (expander != null)
                    {
                        // Closed before its content is reset, so a removed cable's sections reopen
                        // collapsed.
                        expander.IsExpanded = false;
                        ResetUIElements(expander.Content as StackPanel);
                    }
                }
                else if (child.GetType().ToString().EndsWith("StackPanel"))
                {
                    StackPanel stackpanel = child as StackPanel;
                    if (stackpanel != null)
                        ResetUIElements(stackpanel);
                }
            }

            // Runs at every recursion level, so the " ^" markers match the restored defaults;
            // nested panels are therefore refreshed more than once.
            RefreshFactoryDefaultStatus(controlstack);
        }

        #region CheckBox Events

        /// <summary>
        /// Puts the label text back and lowers the header font. It records this tab's group in
        /// _prevRebootDefaultCable for SetPreviousRebootDefaultCable, then blanks
        /// RebootDefaultCable.
        /// </summary>
        private void chkSetAsDefault2_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.txtRebootDef2.Text.Contains("^"))
                this.txtRebootDef2.Text = this.RebootDefString;
            // Tag must still be set. Removal and placement uncheck the box before clearing or
            // replacing Tag.
            _prevRebootDefaultCable = this.txtCable2Header.Tag.ToString();
            _DOMScannerObj.RebootDefaultCable = "";
            this.txtCable2Header.FontWeight = System.Windows.FontWeights.Normal;

        }

        /// <summary>
        /// Marks the label with " ^" and bolds the header. When the tab holds a cable, it also
        /// makes this the only checked box and the scanner's reboot default.
        /// </summary>
        private void chkSetAsDefault2_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.txtRebootDef2.Text.Contains("^"))
                this.txtRebootDef2.Text = this.txtRebootDef2.Text + " ^";
            this.txtCable2Header.FontWeight = System.Windows.FontWeights.Heavy;
            // Tag is null for an empty tab, in which case only the visuals change.
            if (this.txtCable2Header.Tag != null)
            {
                // Unchecking another box fires its Unchecked handler, which blanks
                // RebootDefaultCable, so the scanner value has to be written after these two
                // lines.
                this.chkSetAsDefault3.IsChecked = false;
                this.chkSetAsDefault4.IsChecked = false;
                _DOMScannerObj.RebootDefaultCable = this.txtCable2Header.Tag.ToString();
            }

        }

        /// <summary>
        /// Same as tab 2's Unchecked handler, for tab 3.
        /// </summary>
        private void chkSetAsDefault3_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.txtRebootDef3.Text.Contains("^"))
                this.txtRebootDef3.Text = this.RebootDefString;
            _prevRebootDefaultCable = this.txtCable3Header.Tag.ToString();
            _DOMScannerObj.RebootDefaultCable = "";
            this.txtCable3Header.FontWeight = System.Windows.FontWeights.Normal;

        }

        /// <summary>
        /// Reached from a user click, from LoadCablesSetting, and from
        /// ShowThirdAndFourthConfigurations when the reboot default moves with a shifted cable.
        /// </summary>
        private void chkSetAsDefault3_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.txtRebootDef3.Text.Contains("^"))
                this.txtRebootDef3.Text = this.txtRebootDef3.Text + " ^";
            this.txtCable3Header.FontWeight = System.Windows.FontWeights.Heavy;
            if (this.txtCable3Header.Tag != null)
            {
                this.chkSetAsDefault2.IsChecked = false;
                this.chkSetAsDefault4.IsChecked = false;
                _DOMScannerObj.RebootDefaultCable = this.txtCable3Header.Tag.ToString();
            }

        }

        /// <summary>
        /// Same as tab 2's Unchecked handler, for tab 4. Removing tab 4's cable unchecks it before
        /// its Tag is cleared.
        /// </summary>
        private void chkSetAsDefault4_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.txtRebootDef4.Text.Contains("^"))
                this.txtRebootDef4.Text = this.RebootDefString;
            _prevRebootDefaultCable = this.txtCable4Header.Tag.ToString();
            _DOMScannerObj.RebootDefaultCable = "";
            this.txtCable4Header.FontWeight = System.Windows.FontWeights.Normal;
        }

        /// <summary>
        /// Same pattern for tab 4: the other two boxes are unchecked before RebootDefaultCable is
        /// written.
        /// </summary>
        private void chkSetAsDefault4_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.txtRebootDef4.Text.Contains("^"))
                this.txtRebootDef4.Text = this.txtRebootDef4.Text + " ^";
            this.txtCable4Header.FontWeight = System.Windows.FontWeights.Heavy;
            if (this.txtCable4Header.Tag != null)
            {
                this.chkSetAsDefault2.IsChecked = false;
                this.chkSetAsDefault3.IsChecked = false;
                _DOMScannerObj.RebootDefaultCable = this.txtCable4Header.Tag.ToString();
            }

        }
        #endregion

        #endregion Events
        #endregion Methods
    }
}
