/*
 * Defines WPF user controls that show scanner parameters and parameter groups from MeltaLor and
 * report user actions to an ancestor element. Most controls show the item's title, add a trailing
 * " ^" or a caret when its value differs from the default, and raise an NGDynamicRoutedEventArgs
 * on MasterDynamicEvents.PrimaryRoutedEvent. Each event is tagged with a UiControlType string
 * ("PS-TICK", "PS-CODE-LIST" or "SLOWEST-IMAGE-CODE-GROUP") so one handler up the tree can tell
 * the sources apart. NGListBox and NGSDICodeSelectionList have a search-result mode, switched on
 * by EnableIDDisplay, that shows the parameter ID, highlights the label on hover and raises
 * SearchDoubleClickRoutedEvent on a double-click. The controls that take their data in a
 * constructor call InitializeComponent first, because the property-changed callbacks and later
 * steps write into the named elements it creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MeltaLor;
using System.ComponentModel;

namespace NGCompositeControls
{
    /// <summary>
    /// Represents the header of the scanner in the properties section
    /// </summary>
    public partial class NGDisplayHeader : UserControl
    {
        // Properties
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(string), typeof(NGDisplayHeader), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(CurrentObjectPropertyChanged)));
        /// <summary>
        /// CLR wrapper over CurrentObjectProperty; setting it runs CurrentObjectPropertyChanged,
        /// which copies the string into the header's text block.
        /// </summary>
        public string CurrentObject
        {
            get { return (string)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        /// <summary>
        /// Redraws the NGDisplayHeader Component based on the values of the parameter
        /// whenever the new selection in the UI is made
        /// </summary>
        /// <param name="depObj">Whose value is changed</param>
        /// <param name="e">Event object</param>
        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared by every instance, so the changed element is
            // recovered from depObj; the as-cast leaves any other type unhandled.
            NGDisplayHeader ngDisplayHeader = depObj as NGDisplayHeader;
            if (ngDisplayHeader != null)
            {
                ngDisplayHeader.tbkDisplayValue.Text = ngDisplayHeader.CurrentObject;
            }
        }

        public NGDisplayHeader(string DisplayValue)
        {
            InitializeComponent();
            // Assigned after InitializeComponent so tbkDisplayValue exists when the callback runs;
            // passing an empty string matches the registered default, so WPF raises no change and
            // the text block keeps its markup value.
            CurrentObject = DisplayValue;
        }

    }

    /// <summary>
    /// Represents a Checkbox in the Parameter section
    /// </summary>
    public partial class NGLinkCheckBox : UserControl
    {
        /// <summary>
        /// Set only by SetStatus with a non-null category; it switches the action sent on check
        /// changes, the help text shown by btnWhatIsThis_Click, caret boldness and whether
        /// LinkChkBox_Loaded resets the tick.
        /// </summary>
        private Boolean IsMulticodeOverrideSetting = false;
        /// <summary>
        /// Tracks whether the preferred-symbol setting differs from its default; set by
        /// UpdateDisplayValue and SetPSValue, read by IsPSDefault, the Checked handler and
        /// LinkChkBox_Loaded.
        /// </summary>
        private Boolean IsPSChanged = false;
        private String CbkWhatIsThis = "";
        private String CbkWhatIsThisTitle = "";
        private String Title = "";
        /*Unique Events*/
        public delegate void PRGDefinitionIconClicked(Parameter CurrentParameter);
        /// <summary>
        /// Plain CLR event, not a routed one, so only direct subscribers are told when the
        /// definition icon is clicked.
        /// </summary>
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;
        /*Unique Events*/
        private string psdHelpText = "";
        private string psdHelpHeading = "";
        Boolean IsMDFOverrideEnabled = false;
        //Properties
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(MeltaLor.Parameter), typeof(NGLinkCheckBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(CurrentObjectPropertyChanged)));
        public Parameter CurrentObject
        {
            get { return (Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        /// <summary>
        /// Redraws the NGLinkCheckBox based on the values of the parameter
        /// whenenver the new selection in the UI is made
        /// </summary>
        /// <param name="depObj">Whose property changed</param>
        /// <param name="e">Event object</param>
        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGLinkCheckBox ngLinkCheckbox = depObj as NGLinkCheckBox;
            
            if (ngLinkCheckbox != null)
            {
                // The tick and the " ^" suffix come only from the parameter's string values: the
                // box is ticked only for "1", and the suffix appears when CurrentValue.Value
                // differs from DefaultValue.Value.
                ngLinkCheckbox.chkLinkDisplayValue.IsChecked = ConvertToBoolean(ngLinkCheckbox.CurrentObject.CurrentValue.Value);
                ngLinkCheckbox.chkLinkDisplayValue.ToolTip = null;
                if (ngLinkCheckbox.CurrentObject.DefaultValue.Value == ngLinkCheckbox.CurrentObject.CurrentValue.Value)
                {
                    ngLinkCheckbox.chkLinkDisplayValue.Content = ngLinkCheckbox.CurrentObject.Title;
                }
                else
                {
                    ngLinkCheckbox.chkLinkDisplayValue.Content = ngLinkCheckbox.CurrentObject.Title + " ^";
                }
            }
        }

        /// <summary>
        /// Exactly "1" gives true; "0", "", null or "true" all give false, so the nullable result
        /// is never null.
        /// </summary>
        private static Boolean? ConvertToBoolean(String value)
        {
            Boolean? returnValue = (value == "1");
            return returnValue;
        }

        //Constructor
        public NGLinkCheckBox(ref Parameter CreatingObject, Scanner scnObj)
        {
            InitializeComponent();
            // Setting CurrentObject here runs the property-changed callback, which fills the tick
            // state and title before the help text and icon visibility are taken from the same
            // parameter.
            CurrentObject = CreatingObject;
            CbkWhatIsThis = CurrentObject.Description;
            Title = CurrentObject.Title;

            // Help text for the preferred-symbol dialog stays empty unless a scanner with an MDF
            // parameter category is supplied.
            if(scnObj != null && scnObj.MDFParameterCat!=null) {
                psdHelpText = scnObj.MDFParameterCat.GlobalData.PreferredSymbolDialogHelpText;
                psdHelpHeading = scnObj.MDFParameterCat.GlobalData.PreferredSymbolDialogDialogHeading;
            }

            // The definition icon is shown only when the parameter has a non-empty PRGDefinition;
            // clicking it raises prgDefinitionIconClicked.
            if (!string.IsNullOrEmpty(CurrentObject?.PRGDefinition))
            {
                ImgParaDescription.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
				ImgParaDescription.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Leaves CurrentObject null, so raised events carry no ParamID until a parameter is
        /// assigned.
        /// </summary>
        public NGLinkCheckBox()
        {
            InitializeComponent();
        }

        public void EnableIDDisplay()
        {
            // Search-result mode shows the raw parameter ID and drops the tooltip.
            tblIDDisplay.Text = CurrentObject.ID;
            tblIDDisplay.Visibility = System.Windows.Visibility.Visible;
            chkLinkDisplayValue.ToolTip = null;
        }

        /// <summary>
        /// Shows the caret for a changed value, bold in multicode-override mode, and records the
        /// state that IsPSDefault and LinkChkBox_Loaded later read.
        /// </summary>
        public void UpdateDisplayValue(Boolean valueChanged)
        {
            if (valueChanged)
            {
                tblCaret.Visibility = System.Windows.Visibility.Visible;
                tblCaret.FontWeight = IsMulticodeOverrideSetting ? FontWeights.Bold : FontWeights.Normal;
                IsPSChanged = true;
            }
            else
            {
                tblCaret.Visibility = System.Windows.Visibility.Hidden;
                IsPSChanged = false;
            }
        }

        private void chkLinkDisplayValue_Checked(object sender, RoutedEventArgs e)
        {
            // Before the control is loaded, ticking it, for example from the constructor's
            // callback or from SetStatus, changes only the box; dependents and events are left
            // untouched.
            if (!this.IsLoaded)
                           return;

            // Each dependent panel carries its trigger value in ToolTip, set by LoadDependetns;
            // ticking shows the panels tagged "1" and collapses the rest. Every child must be a
            // StackPanel for the foreach cast.
            foreach (StackPanel elm in spCheckBoxDependents.Children)
            {
                if (elm.ToolTip.ToString().Equals("1"))
                {
                    elm.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    elm.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            // The "previous value" sent with a tick is whether the setting was already marked
            // changed: "1" if IsPSChanged, otherwise "0".
            String isChanged;
            if (IsPSChanged)
            {
                isChanged = "1";
            }
            else
            {
                isChanged = "0";
            }

            // NewValue is "1"; the action is OVERRIDE_MULTICODE_RULES in multicode-override mode
            // and OVERRIDE_PREFERREDSYMBOL_DIALOG otherwise.
            this.RaiseDynamicRoutedEvent("1", isChanged, IsMulticodeOverrideSetting ? MeltaLor.GlobalEnumerations.PreferredSymbolActions.OVERRIDE_MULTICODE_RULES : MeltaLor.GlobalEnumerations.PreferredSymbolActions.OVERRIDE_PREFERREDSYMBOL_DIALOG);

        }

        private void chkLinkDisplayValue_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded)
                           return;

            // Mirror of the Checked handler: panels tagged "0" become visible and all others
            // collapse.
            foreach (StackPanel elm in spCheckBoxDependents.Children)
            {
                if (elm.ToolTip.ToString().Equals("0"))
                {
                    elm.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    elm.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

			// Unticking always reports NewValue "0" and PreviousValue "1", whatever IsPSChanged
			// holds.
			this.RaiseDynamicRoutedEvent("0", "1", IsMulticodeOverrideSetting ? MeltaLor.GlobalEnumerations.PreferredSymbolActions.OVERRIDE_MULTICODE_RULES : MeltaLor.GlobalEnumerations.PreferredSymbolActions.OVERRIDE_PREFERREDSYMBOL_DIALOG);
        }

        /// <summary>
        /// ToolTip is used as a stored tag here ("0" or "1"), not as hover text; the check handlers
        /// compare it to decide which panels to show.
        /// </summary>
        public void LoadDependetns(StackPanel dependents, String value)
        {
            dependents.ToolTip = value;
            spCheckBoxDependents.Children.Add(dependents);
        }

        public void SetPSValue(Boolean IsEnabled)
        {
            IsPSChanged = IsEnabled;
        }

        public Boolean IsPSDefault()
        {
            return !IsPSChanged;
        }

        public void Check()
        {
            chkLinkDisplayValue.IsChecked = true;
        }

        public void Uncheck()
        {
            chkLinkDisplayValue.IsChecked = false;
        }

        public void SetTitle(String title)
        {
            // Stores the title and shows it in bold as the box content, replacing the title and "
            // ^" suffix written by the callback.
            this.Title = title;
            chkLinkDisplayValue.Content = title;
            chkLinkDisplayValue.FontWeight = FontWeights.Bold;
        }

        public void SetHelpText(String HelpText, String HelpTitle)
        {
            this.CbkWhatIsThis = HelpText;
            this.CbkWhatIsThisTitle = HelpTitle;
        }

        /// <summary>
        /// A null category leaves the control unchanged; a non-null one switches it to
        /// multicode-override mode and ticks the box from IsOverridenByMDF.
        /// </summary>
        public void SetStatus(MDFParaCat mdfCat)
        {
            if (mdfCat != null)
            {
                IsMulticodeOverrideSetting = true;
                IsMDFOverrideEnabled = mdfCat.PreferredSymbol.IsOverridenByMDF;
                if (IsMDFOverrideEnabled)
                {
                    Check();
                }
                else
                {
                    Uncheck();
                }
            }
        }

        /// <summary>
        /// This method raises the dynamic events with the Action value, the Value and the Title. 
        /// </summary>
        private void RaiseDynamicRoutedEvent(MeltaLor.GlobalEnumerations.PreferredSymbolActions CurrentAction, string Value, string TitleName)
        {
            // Help overload: Value goes into NewValue and TitleName into UiControlName, with no
            // ParamID or PreviousValue.
            NGDynamicRoutedEventArgs devent = new NGDynamicRoutedEventArgs();
            devent.EnumeratedValue = CurrentAction;
            devent.UiControlType = "PS-TICK";
            devent.UiControlName = TitleName;
            devent.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            devent.NewValue = Value;
            this.RaiseEvent(devent);
        }

        /// <summary>
        /// Multicode-override mode sends the texts given to SetHelpText; otherwise it sends the
        /// dialog help text and heading read from the scanner in the constructor.
        /// </summary>
        private void btnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            if (IsMulticodeOverrideSetting)
            {
                this.RaiseDynamicRoutedEvent(MeltaLor.GlobalEnumerations.PreferredSymbolActions.WHAT_IS_THIS, CbkWhatIsThis, CbkWhatIsThisTitle);
            }
            else
            {
                this.RaiseDynamicRoutedEvent(MeltaLor.GlobalEnumerations.PreferredSymbolActions.PSD_WHAT_IS_THIS, psdHelpText, psdHelpHeading);
            }
        }

        /// <summary>
        /// This method raises the dynamic events with From value, To value and Action Value.
        /// </summary>
        private void RaiseDynamicRoutedEvent(String NewValue, String OldValue, MeltaLor.GlobalEnumerations.PreferredSymbolActions EnumValue)
        {
            // Value-change overload: it carries both values and the parameter ID, so the receiver
            // can tell which parameter was switched and in which direction.
            NGDynamicRoutedEventArgs devent = new NGDynamicRoutedEventArgs();
            if (CurrentObject != null) devent.ParamID = CurrentObject.ID;
            devent.NewValue = NewValue;
            devent.PreviousValue = OldValue;
            devent.UiControlType = "PS-TICK";
            devent.EnumeratedValue = EnumValue;
            devent.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(devent);
        }

        private void ImgParaDescription_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           
            // Passes the bound parameter; nothing happens if no handler is attached.
            prgDefinitionIconClicked?.Invoke(this.CurrentObject);
        }
      
        /// <summary>
        /// The loaded event of the component
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event object</param>
        private void LinkChkBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Outside multicode-override mode the tick is reset on load from IsPSChanged rather
            // than from the parameter's value; in that mode SetStatus has already decided the
            // state.
            if (!IsMulticodeOverrideSetting)
            {
                if (IsPSChanged)
                {
					this.Check();
                }
                else
                {
                    this.Uncheck();
                }
            }
        }
    }

    /// <summary>
    /// Represents the link component in Parameter section
    /// </summary>
    public partial class NGLinkItem : UserControl
    {

        // Properties
        /// <summary>
        /// The parameter group corresponding to this Link component
        /// </summary>
        private MeltaLor.ParameterGroup currentGroup = new MeltaLor.ParameterGroup();
        /// <summary>
        /// Returns the current groupd data corresponding to this link component
        /// </summary>
        public MeltaLor.ParameterGroup CurrentGroup
        {
            // Starts as a new empty ParameterGroup, so an edit event carries a group object even
            // before a caller assigns one.
            get { return currentGroup; }
            set { currentGroup = value; }
        }
        private String Title = "";
        private Boolean isPSChanged = false;

        //Constructor
        public NGLinkItem()
        {
            InitializeComponent();
        }

        // Sets the title for this link component
        public void SetValues(String title, MDFGlobalData GlobalData, MeltaLor.ParameterGroup CurrGroup)
        {

            // The label keeps the plain title so UpdateDisplayValue can rebuild it with or without
            // the " ^" suffix.
            this.Title = title;
            this.tbkElementLabel.Text = title;
        }

        public void UpdateDisplayValue(Boolean valueChanged)
        {
            if (valueChanged)
            {
                // Example: a title of "Code 39" with a changed value is shown as "Code 39 ^".
                this.tbkElementLabel.Text = Title + " ^";
                isPSChanged = true;
            }
            else
            {
                this.tbkElementLabel.Text = Title;
                isPSChanged = false;
            }
        }

        public Boolean IsPSDefault()
        {
            if (isPSChanged)
            {
                return false;
            }
            return true;
        }

        private void btnEditLink_Click(object sender, RoutedEventArgs e)
        {
            // Opening the group for editing sends TABBED_VIEW with an empty value and the
            // CurrentGroup assigned by the caller.
            RaiseDynamicRoutedEvent(GlobalEnumerations.PreferredSymbolActions.TABBED_VIEW, "");
        }

        private void RaiseDynamicRoutedEvent(GlobalEnumerations.PreferredSymbolActions CurrentAction, string Value)
        {
            NGDynamicRoutedEventArgs devent = new NGDynamicRoutedEventArgs();
            devent.UiControlType = "PS-CODE-LIST";
            devent.EnumeratedValue = CurrentAction;
            devent.ParamGroup = this.CurrentGroup;
            devent.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            devent.NewValue = Value;
            RaiseEvent(devent);
            
        }


    }

    /// <summary>
    /// Represents the ListBox component. Basically an enumerator in the parameters with
    /// Caption and Value
    /// </summary>
    public partial class NGListBox : UserControl
    {
        /// <summary>
        /// Switched on by EnableIDDisplay; only then do the label's hover and double-click handlers
        /// act.
        /// </summary>
        Boolean isFromSearchBar = false;

        // Properties
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(MeltaLor.Parameter), typeof(NGListBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(CurrentObjectPropertyChanged)));
        public Parameter CurrentObject
        {
            get { return (Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }
        
        /// <summary>
        /// Redraws the ListBox component based on the values of the parameter whenever the
        /// new selection in the UI is made.
        /// </summary>
        /// <param name="depObj">Whose values is changing</param>
        /// <param name="e">Event object</param>
        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // Index of each added item, used to find the one whose Value matches the current
            // value.
            int i = 0;
            NGListBox ngListBox = depObj as NGListBox;
            if (ngListBox != null)
            {
                ngListBox.tbkElementLabel.Text = ngListBox.CurrentObject.Title;
                // An empty or whitespace-only description clears the tooltip instead of showing
                // blank hover text.
                if (ngListBox.CurrentObject.Description.Trim().Length > 0)
                {
					ngListBox.lstDisplayValues.ToolTip = ngListBox.CurrentObject.Description;
				}
                else
                {
                    ngListBox.lstDisplayValues.ToolTip = null;
                }

                // Items are added in the order of ParaValues.Values; the matching item becomes
                // selected, and if several values match the last one wins. Example: values
                // "0","1","2" with current "1" select index 1.
                foreach (ParameterValue value in ngListBox.CurrentObject.ParaValues.Values)
                {
                    ngListBox.lstDisplayValues.Items.Add(value);
                    if (ngListBox.CurrentObject.CurrentValue != null && value.Value == ngListBox.CurrentObject.CurrentValue.Value)
                    {
                        ngListBox.lstDisplayValues.SelectedIndex = i;
                    }
                    i++;
                }
            }
        }
        
        //Constructor
        public NGListBox(ref Parameter CreatingObject)
        {
            InitializeComponent();
            CurrentObject = CreatingObject;
        }

        public void EnableIDDisplay()
        {
            tblIDDisplay.Text = CurrentObject.ID;
            tblIDDisplay.Visibility = Visibility.Visible;
			lstDisplayValues.ToolTip = null;
            isFromSearchBar = true;
        }

        public void UpdateDisplayValue(String Value)
        {
            // The value string is used as the list position, so "2" selects the third item;
            // non-numeric text makes Convert.ToInt32 throw FormatException.
            lstDisplayValues.SelectedIndex = Convert.ToInt32(Value);
        }

        public void ResetToDefault()
        {
            // Resets both the view and the model: the default value string is used as the index,
            // then the parameter's current value is set to its default.
            lstDisplayValues.SelectedIndex = Convert.ToInt32(CurrentObject.DefaultValue.Value);
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
        }

        private void tbkElementLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            if(isFromSearchBar)
            {
                tbkElementLabel.Foreground = Brushes.DodgerBlue;
            }
        }

        private void tbkElementLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isFromSearchBar)
            {
                tbkElementLabel.Foreground = Brushes.Black;
            }
        }

        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (isFromSearchBar)
            {
                // A single click is ignored; only a double-click in search mode raises the search
                // event.
                if(e.ClickCount>1)
                {
                    NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
                    TextBlock tb = sender as TextBlock;
                    if (tb != null)
                    {
                        // The search item comes from the label's DataContext; if it is some other
                        // type the as-cast yields null and the event carries null.
                        ConfigSearchItem item = tb.DataContext as ConfigSearchItem;
                        eventArgs.EnumeratedValue = item;
                        eventArgs.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                        this.RaiseEvent(eventArgs);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Represents the custom component for the Slowest DI Code Selection
    /// </summary>
    public partial class NGSDICodeSelectionList : UserControl
    {
        private String Title = "";
        /// <summary>
        /// The parameter group that contains the symbologies list
        /// </summary>
        private MeltaLor.ParameterGroup currentGroup = new MeltaLor.ParameterGroup();
        /// <summary>
        /// Contains the parameter group of symbologies list
        /// </summary>
        public MeltaLor.ParameterGroup CurrentGroup
        {
            get { return currentGroup; }
            set { currentGroup = value; }
        }

        bool isFromSearchBar = false;
        /// <summary>
        /// The parameter given to the constructor; its ID and Title drive the name, tooltip, label
        /// and raised events.
        /// </summary>
        Parameter currentObject;
       
        //Constructor
        public NGSDICodeSelectionList(ref Parameter parameter)
        {
            InitializeComponent();
            currentObject = parameter;
            // The element is named "slowest" plus the trimmed ID, for example ID "123 " gives
            // "slowest123", while Tag keeps the untrimmed ID.
            this.Name = "slowest" + parameter.ID.Trim();
            this.Tag = parameter.ID;
            this.txtDisplayValues.ToolTip = NGCompositeControls.Properties.NGCompositeControlsRes.Attribute + currentObject.ID;
        } 
       
        private void btnEditLink_Click(object sender, RoutedEventArgs e)
        {
            // The edit button asks the receiver to configure code types, sending the group set by
            // SetGroupData with an empty value.
            RaiseDynamicRoutedEvent(GlobalEnumerations.SlowestDecodeImageConfigFileAction.CONFIGURE_CODETYPES, "");
		}
        
        private void RaiseDynamicRoutedEvent(GlobalEnumerations.SlowestDecodeImageConfigFileAction CurrentAction, string Value)
        {
            NGDynamicRoutedEventArgs devent = new NGDynamicRoutedEventArgs();
            devent.UiControlType = "SLOWEST-IMAGE-CODE-GROUP";
            devent.EnumeratedValue = CurrentAction;
            devent.ParamGroup = this.CurrentGroup;
            // Unlike NGLinkItem, this event also carries the parameter ID, so the receiver knows
            // which image-code setting started the request.
            devent.ParamID = currentObject.ID;
            devent.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            devent.NewValue = Value;
            RaiseEvent(devent);
        }

        public void SetSelectorCaption(String caption)
        {
            this.Title = caption;
            tbkElementLabel.Text = caption;
        }

        public void SetGroupData(MeltaLor.ParameterGroup codeListGroup)
        {
            this.CurrentGroup = codeListGroup;
        }

        public void SetCodetypeText(String CodeSelection)
        {
            txtDisplayValues.Text = CodeSelection;
        }

        public void UpdateDisplayValue(Boolean valueChanged)
        {
            if (valueChanged)
            {
                // The label is rebuilt from the parameter's own Title, not from the caption given
                // to SetSelectorCaption.
                tbkElementLabel.Text = currentObject.Title + " ^";
            }
            else
            {
                tbkElementLabel.Text = currentObject.Title;
            }
        }

        internal void EnableIDDisplay()
        {
            tblIDDisplay.Text = currentObject.ID;
            tblIDDisplay.Visibility = Visibility.Visible;
            isFromSearchBar = true;
        }

        /// <summary>
        /// Finds the first parameter value whose trimmed Value equals the code-type-count option
        /// and stores its Caption as the scanner's maximum number of code types. Example: a Caption
        /// of "5" sets MaxAllowedCodeTypes to 5.
        /// </summary>
        internal void SetParamValues(Parameter Item, Scanner scnObj)
        {
            //Setting the count for the maximum number of codetypes allowable.
            if (scnObj != null)
            {
                foreach (var value in Item.ParaValues.Values)
                {
                    if (value.Value.Trim().Equals(GlobalEnumerations.SlowestDecodeImageConfigFileOptions.SLOWEST_DECODE_IMAGE_CODETYPE_COUNT))
                    {
                        // The caption must be numeric text, or Convert.ToInt32 throws
                        // FormatException; if no value matches, the maximum is left as it was.
                        scnObj.DecodeImageConfiguration.MaxAllowedCodeTypes = Convert.ToInt32(value.Caption);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The hover highlight only appears in search-result mode, as a hint that the label can be
        /// double-clicked.
        /// </summary>
        private void tbkElementLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isFromSearchBar)
            {
                tbkElementLabel.Foreground = Brushes.DodgerBlue;
            }
        }

        private void tbkElementLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isFromSearchBar)
            {
                tbkElementLabel.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Same double-click handling as NGListBox: in search mode the label's ConfigSearchItem is
        /// sent on SearchDoubleClickRoutedEvent.
        /// </summary>
        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (isFromSearchBar)
            {
                if (e.ClickCount > 1)
                {
                    NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
                    TextBlock tb = sender as TextBlock;
                    if (tb != null)
                    {
                        ConfigSearchItem item = tb.DataContext as ConfigSearchItem;
                        eventArgs.EnumeratedValue = item;
                        eventArgs.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                        this.RaiseEvent(eventArgs);
                    }
                }
            }
        }
    }

}
