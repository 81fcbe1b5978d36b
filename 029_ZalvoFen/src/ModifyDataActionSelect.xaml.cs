/*
 * Edits the value of one rule action through a WPF user control. SetRule stores the rule, whose
 * GlobalData.SpecialKeys feed the special-character lists. SetAction stores the action and sets
 * edit mode, then DisplayActionSelectValueInput shows only the input panel that matches the
 * action's DataType and fills it from the action's current value. Every input's change handler
 * writes straight back into _CurrentAction through a SetCurrentValue overload, so that action
 * object is the state all handlers share. The save buttons validate it and raise a routed event
 * that carries a clone of the action and an Add, Update or Cancel style code for an ancestor to
 * handle. SetRule has to run before SetAction for the CHAR, STRING and STRING-PAIR types, because
 * their setup reads _CurrentRule.
 */
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using MeltaLor;
using NGCompositeControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ZalvoFen.Properties;


namespace ZalvoFen
{
	public partial class ModifyDataActionSelect : UserControl

    {
        /// <summary>
        /// Rule that owns the action. It supplies the special keys for the character combo and the
        /// button map, and is passed to the help dialog. It is set only by SetRule.
        /// </summary>
        IAdfRule _CurrentRule;
        /// <summary>
        /// Action being edited, null until SetAction. Most change handlers check it for null first.
        /// The keycode-list, special-character, list-box and radio handlers read it directly, so
        /// those inputs must only fire once an action is set.
        /// </summary>
        ADFAction _CurrentAction;
        /// <summary>
        /// Children of spMDActionValueForm before this index stay as they are when an action is
        /// displayed. From this index on, the panels are collapsed and one is shown again. Restart
        /// instead collapses every child, starting from index 0.
        /// </summary>
        private const int INPUT_VALUE_CONTROL_INDEX = 2;
        /// <summary>
        /// Picks word limits over byte limits, but only when the action's SupportedLengths also
        /// contains "WORD". It starts true, SetAction overwrites it, and the numeric
        /// SetCurrentValue calls receive it as well.
        /// </summary>
        bool isWordFormatRule = true;
        /// <summary>
        /// True after SetAction, so a save sends Update or UpdateAndNew instead of Add or
        /// AddAndNew. Save-and-add clears it, so the next save after that is treated as an add.
        /// </summary>
        bool _IsEdit;
        /// <summary>
        /// Holds "STRING", "FIND", "REPLACE" or empty. btnKey_Click inserts into stbMDActionValue
        /// for "STRING" and into the primary box for "FIND". Any other value, empty included, goes
        /// to the secondary box.
        /// </summary>
        private string _SpecialCharacterTarget = string.Empty;

        public ModifyDataActionSelect()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the three text boxes it changes are created
            // there.
            UpdateTextFormattings();
        }

        #region delegate
        public delegate void LoadDialogTitleValueDelegate(string TitleValue); 
        #endregion

        /// <summary>
        /// Sets FormatHigherASCII to false on the single-string box and on both boxes of the string
        /// pair.
        /// </summary>
        private void UpdateTextFormattings()
        {
            stbMDActionValuePrimary.FormatHigherASCII = false;
            stbMDActionValueSecondary.FormatHigherASCII = false;
            stbMDActionValue.FormatHigherASCII = false;
        }
      
        /// <summary>
        /// Does nothing while no action is set. It copies the action's OptionTitle to the label,
        /// hides the switchable panels and lets the DataType switch make one visible again. An
        /// unrecognised DataType leaves every switchable panel collapsed.
        /// </summary>
        private void DisplayActionSelectValueInput()
        {
            if (_CurrentAction != null)
            {

                tbkMDActionValueLabel.Text = _CurrentAction.OptionTitle;

                // Hides whatever the previous action showed, so that panels from two types are
                // never visible together.
                for (int i = INPUT_VALUE_CONTROL_INDEX; i < spMDActionValueForm.Children.Count; i++)
                {
                    spMDActionValueForm.Children[i].Visibility = Visibility.Collapsed;
                }
                switch (_CurrentAction.DataType)
                {
                    #region Char / String / String-Pair / Enum / Keycode / Range

                    case "CHAR":
                        InitTextBoxForChar();
                        break;

                    case "STRING":
                        InitTextBoxForString();
                        break;

                    case "STRING-PAIR":
                        InitStringPair();
                        break;

                    case "ENUM":
                        InitComboBox();
                        break;

                    case "KEYCODE":
                        InitKeyCodeList();
                        break;

                    case "RANGE":
                        InitSpinner();
                        break;
                    #endregion

                    #region Combo-lists
                    // The plain and CHARSET variants share one setup. InitComboListBox itself
                    // applies the CHARSET item template.
                    case "COMBO-LIST":
                    case "COMBO-LIST-CHARSET":
                        InitComboListBox();
                        break;

                    case "RANGE-PAIR":
                        InitRangePair();
                        break;

                    case "COMBO-KEYCODE-PAIR":
                        InitComboKeycodePair();
                        break;

                    case "COMBO-RANGE":
                    case "COMBO-RANGE-CHARSET":
                        InitComboRange();
                        break;

                    case "COMBO-PAIR":
                    case "COMBO-PAIR-CHARSET":
                        InitComboPair();
                        break;

                    #endregion

                    case "NONE":
                    case "CONST":
                       
                        // NONE and CONST take no input, so only the title text changes.
                        tbkMDActionSelectInputTitle.Text = ZalvoFenRes.NoValueRequiredText;
                        // Clears the label when it already shows the same no-value text, so the
                        // text does not appear twice.
                        if (tbkMDActionValueLabel.Text.Trim().Equals(ZalvoFenRes.NoValueRequiredText))
                        {
                            tbkMDActionValueLabel.Text = string.Empty;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets up the single-string box. The maximum length comes from MaxStringLengthWordFormat
        /// when the action supports "WORD" and the rule is in word format, and from
        /// MaxStringLengthByteFormat otherwise. The box is filled from the current value, and the
        /// special-character buttons are then rebuilt.
        /// </summary>
        private void InitTextBoxForString()
        {
            spnString.Visibility = Visibility.Visible;

            if (_CurrentAction.SupportedLengths.Contains("WORD") && isWordFormatRule)
            {
                stbMDActionValue.MaxLength = _CurrentAction.MaxStringLengthWordFormat;
            }
            else
            {
                stbMDActionValue.MaxLength = _CurrentAction.MaxStringLengthByteFormat;
            }                        

            string tempCurrentValue;
            // When the action reports no current string value, the box gets an empty string.
            if (_CurrentAction.GetCurrentValueAsObject(out tempCurrentValue))
            {
                stbMDActionValue.RawData = tempCurrentValue;
                if (!string.IsNullOrEmpty(tempCurrentValue))
                {
                    // The cancel button is enabled only when a non-empty current value exists.
                    btnMDActionSelectDialogCancel.IsEnabled = true;
                }
            }
            else
            {
                stbMDActionValue.RawData = "";
            }
            InitSpecialCharactersMap();
        
        }

        /// <summary>
        /// Sets up the single-character panel. It binds the special-character combo, then selects
        /// the first entry whose numeric Value equals the code of the current value's first
        /// character. For example, a current value "A" gives 65, and the entry with Value 65
        /// becomes selected. With an empty value, or with no matching entry, the selection made by
        /// InitSpecialCharacters stays as it is.
        /// </summary>
        private void InitTextBoxForChar()
        {
            spnChar.Visibility = Visibility.Visible;
            
            InitSpecialCharacters();

            string tempCurrentValue;
            // A missing value is treated as an empty string, which skips the search below.
            if (!_CurrentAction.GetCurrentValueAsObject(out tempCurrentValue))
            {
                tempCurrentValue = "";
            }
            if (tempCurrentValue.ToCharArray().Length > 0)
            {
                int Value = tempCurrentValue.ToCharArray()[0];
                cbmMDActionValueSpecialCharacters.IsEnabled = true;
                for (int i = 0; i < cbmMDActionValueSpecialCharacters.Items.Count; i++)
                {
                    if (((ADFActionValue)cbmMDActionValueSpecialCharacters.Items[i]).Value == Value)
                    {
                        cbmMDActionValueSpecialCharacters.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Binds the special-character combo one-way to the rule's special keys. The (0, "blank")
        /// object is only a holder that GetCurrentValueAsObject may replace. It is shown as the
        /// selection only when that call returns true.
        /// </summary>
        private void InitSpecialCharacters()
        {
            ADFActionValue SpecialActionValue = new ADFActionValue(0, "blank");
            cbmMDActionValueSpecialCharacters.Visibility = Visibility.Visible;
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();
            bind.Source = _CurrentRule.GlobalData.SpecialKeys;
            bind.Mode = System.Windows.Data.BindingMode.OneWay;

            cbmMDActionValueSpecialCharacters.SetBinding(ComboBox.ItemsSourceProperty, bind);

            if (_CurrentAction.GetCurrentValueAsObject(ref SpecialActionValue))
            {
                cbmMDActionValueSpecialCharacters.SelectedItem = SpecialActionValue;
            }

            bind = null;
        }

        /// <summary>
        /// Builds one button per special key of the rule. The caption is "value caption", the
        /// tooltip is the description, and the key itself is kept in Tag for btnKey_Click. The
        /// panel is cleared first because both SetRule and the string setups call this method, and
        /// without the clear the buttons would pile up.
        /// </summary>
        private void InitSpecialCharactersMap()
        {
            spSpecialCharacters.Children.Clear();

            foreach (ADFActionValue Key in _CurrentRule.GlobalData.SpecialKeys)
            {
                Button bt = new Button();
                bt.Width = 180;
                bt.Content = Key.Value.ToString() + " " + Key.Caption;
                bt.ToolTip = Key.Description;
                bt.Tag = Key;
                bt.Click += new RoutedEventHandler(btnKey_Click);
                // FindResource throws when "ADFActionSpecialCharKey" cannot be found in the
                // resource lookup.
                bt.Style = FindResource("ADFActionSpecialCharKey") as Style;

                spSpecialCharacters.Children.Add(bt);
                bt = null;
            }
        }

        /// <summary>
        /// Reads the key from the clicked button's Tag and casts its numeric Value to a char. It
        /// inserts that char, with its caption and description, into the box chosen by
        /// _SpecialCharacterTarget and moves keyboard focus there. Once the sender is a Button, the
        /// popup is closed even when Tag holds no key.
        /// </summary>
        void btnKey_Click(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            if (bt != null)
            {
                ADFActionValue key = bt.Tag as ADFActionValue;
                if (key != null)
                {
                    char[] val = { (char)key.Value };
                    if (_SpecialCharacterTarget.Equals("STRING"))
                    {
                        stbMDActionValue.InsertSpecialChracter((char)val[0], key.Caption, key.Description);
                        System.Windows.Input.Keyboard.Focus(stbMDActionValue);
                    }
                    else if (_SpecialCharacterTarget.Equals("FIND"))
                    {
                        stbMDActionValuePrimary.InsertSpecialChracter((char)val[0], key.Caption, key.Description);
                        System.Windows.Input.Keyboard.Focus(stbMDActionValuePrimary);
                    }
                    else
                    {
                        stbMDActionValueSecondary.InsertSpecialChracter((char)val[0], key.Caption, key.Description);
                        System.Windows.Input.Keyboard.Focus(stbMDActionValueSecondary);
                    }
                }
                bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
            }
       }

        /// <summary>
        /// Inserts a string at the caret by splitting the text around CaretIndex. For example,
        /// "abcd" with the caret at 2 and "X" inserted becomes "abXcd". Empty text is simply
        /// replaced.
        /// </summary>
        private void SetStringTextValue(ref TextBox TextFeild, string StringToInsert)
        {
            if (TextFeild.Text.Length > 0)
            {
                TextFeild.Text = TextFeild.Text.Substring(0, TextFeild.CaretIndex) + StringToInsert + TextFeild.Text.Substring(TextFeild.CaretIndex, TextFeild.Text.Length - TextFeild.CaretIndex);
            }
            else
            {
                TextFeild.Text = StringToInsert;
            }
        }

        /// <summary>
        /// Sets up the two string-pair boxes with the same word or byte length limit, then fills
        /// both from the action's two-string current value. When that value is missing, both boxes
        /// are set empty.
        /// </summary>
        private void InitStringPair()
        {
            spStringPair.Visibility = Visibility.Visible;
            if (_CurrentAction.SupportedLengths.Contains("WORD") && isWordFormatRule)
            {
                stbMDActionValuePrimary.MaxLength = _CurrentAction.MaxStringLengthWordFormat;
                stbMDActionValueSecondary.MaxLength = _CurrentAction.MaxStringLengthWordFormat;
            }
            else
            {
                stbMDActionValuePrimary.MaxLength = _CurrentAction.MaxStringLengthByteFormat;
                stbMDActionValueSecondary.MaxLength = _CurrentAction.MaxStringLengthByteFormat;
            }
            string tempStringValue, tempsecondValue;

            if (_CurrentAction.GetCurrentValueAsObject(out tempStringValue, out tempsecondValue))
            {
                stbMDActionValuePrimary.RawData = tempStringValue;
                stbMDActionValueSecondary.RawData = tempsecondValue;
            }
            else
            {
                stbMDActionValuePrimary.RawData = "";
                stbMDActionValueSecondary.RawData = "";
            }

            InitSpecialCharactersMap();
        }

        /// <summary>
        /// ENUM setup binds the combo one-way to the action's ActionValues.Values. The (0, "blank")
        /// object is only replaced and selected when the action reports a current value.
        /// </summary>
        private void InitComboBox()
        {
            ADFActionValue tempValue = new ADFActionValue(0, "blank");
            cbmMDActionValue.Visibility = Visibility.Visible;
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();
            bind.Source = _CurrentAction.ActionValues.Values;
            bind.Mode = System.Windows.Data.BindingMode.OneWay;

            cbmMDActionValue.SetBinding(ComboBox.ItemsSourceProperty, bind);

            if (_CurrentAction.GetCurrentValueAsObject(ref tempValue))
            {
                cbmMDActionValue.SelectedItem = tempValue;
            }

            bind = null;
        }

        /// <summary>
        /// Sets up three linked combos: a value list, a keycode category and a keycode within that
        /// category. All value lists in ComboListCollection are merged, then sorted by their hex
        /// Value.
        /// </summary>
        private void InitComboKeycodePair()
        {
            spComboKeycodePair.Visibility = Visibility.Visible;

            System.Windows.Data.Binding bindingKeyCodeReplaceCombovalue = new System.Windows.Data.Binding();
            if (_CurrentAction.ComboListCollection != null && _CurrentAction.ComboListCollection.Count > 0)
            {
                List<AdfComboListItem> temp = new List<AdfComboListItem>();
                foreach (List<AdfComboListItem> list in _CurrentAction.ComboListCollection)
                {
                    temp.AddRange(list);
                }
                // Parses Value as hex, so each item must hold plain hex digits or int.Parse throws
                // a FormatException. For example, "1A" sorts as 26.
                temp = temp.OrderBy(s => int.Parse(s.Value, System.Globalization.NumberStyles.HexNumber)).ToList<AdfComboListItem>();
                foreach (AdfComboListItem item in temp)
                {
                    // Stores the decimal form of the hex value for display, so "1A" gets
                    // IndexForUI "26".
                    item.IndexForUI = int.Parse(item.Value, System.Globalization.NumberStyles.HexNumber).ToString();
                }
                bindingKeyCodeReplaceCombovalue.Source = temp;
            }
            else
            {
                bindingKeyCodeReplaceCombovalue.Source = null;
            }
            bindingKeyCodeReplaceCombovalue.Mode = System.Windows.Data.BindingMode.OneWay;
            cbComboKeyCodeReplaceCombovalue.SetBinding(ComboBox.ItemsSourceProperty, bindingKeyCodeReplaceCombovalue);
            bindingKeyCodeReplaceCombovalue = null;

            System.Windows.Data.Binding bindingKeyCodeReplaceCategories = new System.Windows.Data.Binding();
            List<ADFKeyCodeGroup> keyCodeGroups = new List<ADFKeyCodeGroup>();
            if (_CurrentAction.KeyCodeListCollection != null && _CurrentAction.KeyCodeListCollection.Count > 0)
            {
                // The categories list takes the groups in the dictionary's enumeration order.
                foreach (KeyValuePair<int, ADFKeyCodeGroup> item in _CurrentAction.KeyCodeListCollection)
                {
                    keyCodeGroups.Add(item.Value);
                }
                bindingKeyCodeReplaceCategories.Source = keyCodeGroups;
               
            }
            else
            {
                bindingKeyCodeReplaceCategories.Source = null;
            }
            bindingKeyCodeReplaceCategories.Mode = System.Windows.Data.BindingMode.OneWay;
            cbComboKeyCodeReplaceCategories.SetBinding(ComboBox.ItemsSourceProperty, bindingKeyCodeReplaceCategories);
            bindingKeyCodeReplaceCategories = null;

            ADFKeyCodeGroup keyCodeGroupTmp = null;
            ADFKeyCode keyCodeTmp = null;
            AdfComboListItem actionValueTmp = null;

            // Fills the selected value, category and keycode from the action's current value.
            _CurrentAction.GetCurrentComboKeyCodePairValues(ref actionValueTmp, ref keyCodeGroupTmp, ref keyCodeTmp);

            cbComboKeyCodeReplaceCombovalue.SelectedItem = actionValueTmp;

            // The category is selected before the keycode combo is rebound and its item set at the
            // end, so the keycode chosen here is the last selection applied.
            cbComboKeyCodeReplaceCategories.SelectedItem = keyCodeGroupTmp;

            System.Windows.Data.Binding bindingKeyCodeReplaceKeycodeValue = new System.Windows.Data.Binding();
            // Reads keyCodeGroupTmp.KeyCodes directly, so the call above must have supplied a
            // group.
            bindingKeyCodeReplaceKeycodeValue.Source = keyCodeGroupTmp.KeyCodes.Values;
            bindingKeyCodeReplaceKeycodeValue.Mode = System.Windows.Data.BindingMode.OneWay;
            cbComboKeycodeReplaceKeycodeValue.SetBinding(ComboBox.ItemsSourceProperty, bindingKeyCodeReplaceKeycodeValue);
            bindingKeyCodeReplaceKeycodeValue = null;
            cbComboKeycodeReplaceKeycodeValue.SelectedItem = keyCodeTmp;
        }

        /// <summary>
        /// Sets up two spinners for RANGE-PAIR with the same word or byte limits and the same
        /// Stepper increment. It shows Measurement as inline help and loads both current integers.
        /// </summary>
        private void InitRangePair()
        {
            spRangePair.Visibility = Visibility.Visible;
            if (_CurrentAction.SupportedLengths.Contains("WORD") && isWordFormatRule)
            {
                spnMDActionValue1.LowerRange = _CurrentAction.MinWord;
                spnMDActionValue1.UpperRange = _CurrentAction.MaxWord;               
                spnMDActionValue2.LowerRange = _CurrentAction.MinWord;
                spnMDActionValue2.UpperRange = _CurrentAction.MaxWord;               
            }
            else
            {
                spnMDActionValue1.LowerRange = _CurrentAction.Min;
                spnMDActionValue1.UpperRange = _CurrentAction.Max;              
                spnMDActionValue2.LowerRange = _CurrentAction.Min;
                spnMDActionValue2.UpperRange = _CurrentAction.Max;
            }
            spnMDActionValue1.IncrememtAmount = _CurrentAction.Stepper;
            spnMDActionValue2.IncrememtAmount = _CurrentAction.Stepper;

            tbkInlineHelp.Visibility = Visibility.Visible;
            tbkInlineHelp.Text = _CurrentAction.Measurement;

            int tempCurrentValue1, tempCurrentValue2;
            _CurrentAction.GetCurrentValueAsObject(out tempCurrentValue1, out tempCurrentValue2);
            spnMDActionValue1.Value = tempCurrentValue1;
            spnMDActionValue2.Value = tempCurrentValue2;
        }

        /// <summary>
        /// Sets up the COMBO-PAIR inputs: two combos, captions picked from the action's ADFValue,
        /// and lists taken from the action.
        /// </summary>
        private void InitComboPair()
        {
            AdfComboListItem tempValue = new AdfComboListItem();
            AdfComboListItem tempValue2 = new AdfComboListItem();
            cbmMDComboListValue.Visibility = Visibility.Visible;
            cbmMDComboListSecondaryValue.Visibility = Visibility.Visible;

            txtLedTitle.Visibility = System.Windows.Visibility.Visible;
            txtLedDuration.Visibility = System.Windows.Visibility.Visible;

            // "X2" formats the value as uppercase hex with at least two digits. The result is
            // compared with the case labels. Any other value leaves the captions as they are.
            string actionVal = _CurrentAction.ADFValue.ToString("X2");

            switch (actionVal)
            {
                case "FF16":
                    txtLedTitle.Text = ZalvoFenRes.SelectDelimiter;
                    txtLedDuration.Text = ZalvoFenRes.SelectBeepSequence;
                    break;
                case "FF17":
                    txtLedTitle.Text = ZalvoFenRes.SelectDelimiter;
                    txtLedDuration.Text = ZalvoFenRes.SelectLEDSequence;
                    break;
                case "FF18":
                    txtLedTitle.Text = ZalvoFenRes.SelectDelimiter;
                    txtLedDuration.Text = ZalvoFenRes.SelectVibrateSequence;
                    break;
            }
                                    
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();
            System.Windows.Data.Binding secondaryBind = new System.Windows.Data.Binding();
                        
            // Both lists are bound only when ComboListCollection holds exactly two lists.
            // Otherwise both combos are bound to null and stay empty.
            if (_CurrentAction.ComboListCollection != null && _CurrentAction.ComboListCollection.Count == 2)
            {
                if (_CurrentAction.DataType.Contains("CHARSET"))
                {
                    var list = _CurrentAction.ComboListCollection[0].OrderBy(s => int.Parse(s.Value, System.Globalization.NumberStyles.HexNumber));

                    // For CHARSET only the first list is sorted by its hex value, and the sorted
                    // list replaces the action's own list. The secondary list keeps its order.
                    _CurrentAction.ComboListCollection[0] = list.ToList<AdfComboListItem>();

                    bind.Source = _CurrentAction.ComboListCollection[0];
                    foreach (AdfComboListItem item in _CurrentAction.ComboListCollection[0])
                    {
                        item.IndexForUI = int.Parse(item.Value, System.Globalization.NumberStyles.HexNumber).ToString();
                    }
                    cbmMDComboListValue.ItemTemplate = FindResource("ComboListTemplate") as DataTemplate;
                }
                else
                {
                    bind.Source = _CurrentAction.ComboListCollection[0];
                }
                secondaryBind.Source = _CurrentAction.ComboListCollection[1];
            }
            else
            {
                bind.Source = null;
                secondaryBind.Source = null;
            }

            bind.Mode = System.Windows.Data.BindingMode.OneWay;
            secondaryBind.Mode = System.Windows.Data.BindingMode.OneWay;
            cbmMDComboListValue.SetBinding(ComboBox.ItemsSourceProperty, bind);
            cbmMDComboListSecondaryValue.SetBinding(ComboBox.ItemsSourceProperty, secondaryBind);

            // Both selections are restored together, and only when the action returns a current
            // pair.
            if (_CurrentAction.GetCurrentValueAsObject(ref tempValue, ref tempValue2))
            {
                cbmMDComboListValue.SelectedItem = tempValue;
                cbmMDComboListSecondaryValue.SelectedItem = tempValue2;
            }
            bind = null;

        }

        /// <summary>
        /// Sets up COMBO-RANGE: a duration spinner plus one combo bound to the action's ComboList.
        /// </summary>
        private void InitComboRange()
        {
            // An action whose Name contains the AdfVibrate resource text gets the repeat-count
            // title.
            if (_CurrentAction.Name.Contains(ZalvoFenRes.AdfVibrate))
            {
                txtLedVibrateTitle.Text = ZalvoFenRes.AdfActionRepeatCountTitle;
            }
                        
            if (_CurrentAction.SupportedLengths.Contains("WORD") && isWordFormatRule)
            {
                spnDuration.LowerRange = _CurrentAction.MinWord;
                spnDuration.UpperRange = _CurrentAction.MaxWord;
            }
            else
            {
                spnDuration.LowerRange = _CurrentAction.Min;
                spnDuration.UpperRange = _CurrentAction.Max;
            }
            spnDuration.IncrememtAmount = _CurrentAction.Stepper;
            tbkInlineHelp.Visibility = Visibility.Visible;
            tbkInlineHelp.Text = _CurrentAction.Measurement;
           
            int tempCurrentValue;
            _CurrentAction.GetCurrentValueAsObject(out tempCurrentValue);
            spnDuration.Value = tempCurrentValue;

            // This ADFValue check comes after the name check above, so when both match, its title
            // wins.
            if (_CurrentAction.ADFValue.ToString("X2") == "FF15")
            {
                txtLedVibrateTitle.Text = ZalvoFenRes.SelectDelimiter;
                txtDuration.Text = ZalvoFenRes.SelectPauseDuration;
            }

            AdfComboListItem tempValue = new AdfComboListItem();

            spComboRange.Visibility = Visibility.Visible;
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();

            // A null or empty ComboList leaves the combo with no items.
            if (_CurrentAction.ComboList != null && _CurrentAction.ComboList.Count > 0)
            {
                if (_CurrentAction.DataType.Contains("CHARSET"))
                {
                    var list = _CurrentAction.ComboList.OrderBy(s => int.Parse(s.Value, System.Globalization.NumberStyles.HexNumber));

                    // For CHARSET the list is sorted by its hex value and written back to the
                    // action, and every item gets its decimal IndexForUI.
                    _CurrentAction.ComboList = list.ToList<AdfComboListItem>();

                    bind.Source = _CurrentAction.ComboList;
                    foreach (AdfComboListItem item in _CurrentAction.ComboList)
                    {
                        item.IndexForUI = int.Parse(item.Value, System.Globalization.NumberStyles.HexNumber).ToString();
                    }
                    cbmMDComboListValueLedVibrate.ItemTemplate = FindResource("ComboListTemplate") as DataTemplate;
                }
                else
                {
                    bind.Source = _CurrentAction.ComboList;
                }
            }
            else
            {
                bind.Source = null;
            }
            bind.Mode = System.Windows.Data.BindingMode.OneWay;
            cbmMDComboListValueLedVibrate.SetBinding(ComboBox.ItemsSourceProperty, bind);


            if (_CurrentAction.GetCurrentValueAsObject(ref tempValue))
            {
                cbmMDComboListValueLedVibrate.SelectedItem = tempValue;
            }
            bind = null;
        }

        /// <summary>
        /// Prefers the action's ComboList, which is sorted by hex and written back to the action.
        /// When that list is null or empty, it merges ComboListCollection into a sorted copy that
        /// only this combo uses. Every bound item gets its decimal IndexForUI.
        /// </summary>
        private void InitComboListBox()
        {
            AdfComboListItem tempValue = new AdfComboListItem();
            cbmMDComboListValue.Visibility = Visibility.Visible;
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();

            if (_CurrentAction.ComboList != null && _CurrentAction.ComboList.Count > 0)
            {
                var list = _CurrentAction.ComboList.OrderBy(s => int.Parse(s.Value, System.Globalization.NumberStyles.HexNumber));

                _CurrentAction.ComboList = list.ToList<AdfComboListItem>();

                bind.Source = _CurrentAction.ComboList;
                foreach (AdfComboListItem item in _CurrentAction.ComboList)
                {
                    item.IndexForUI = int.Parse(item.Value, System.Globalization.NumberStyles.HexNumber).ToString();
                }
            }
            else if (_CurrentAction.ComboListCollection != null && _CurrentAction.ComboListCollection.Count > 0)
            {
                List<AdfComboListItem> temp = new List<AdfComboListItem>();
                foreach (List<AdfComboListItem> list in _CurrentAction.ComboListCollection)
                {
                    temp.AddRange(list);
                }
                temp = temp.OrderBy(s => int.Parse(s.Value, System.Globalization.NumberStyles.HexNumber)).ToList<AdfComboListItem>();
                foreach (AdfComboListItem item in temp)
                {
                    item.IndexForUI = int.Parse(item.Value, System.Globalization.NumberStyles.HexNumber).ToString();
                }
                bind.Source = temp;
            }
            else
            {
                bind.Source = null;
            }
            bind.Mode = System.Windows.Data.BindingMode.OneWay;

            cbmMDComboListValue.SetBinding(ComboBox.ItemsSourceProperty, bind);
            if (_CurrentAction.GetCurrentValueAsObject(ref tempValue))
            {
                cbmMDComboListValue.SelectedItem = tempValue;

            }
            // The CHARSET template is applied after binding and selection. It only changes how
            // items are drawn.
            if (_CurrentAction.DataType.Contains("CHARSET"))
            {
                cbmMDComboListValue.ItemTemplate = FindResource("ComboListTemplate") as DataTemplate;


            }
            bind = null;
        }

        /// <summary>
        /// KEYCODE setup binds the combo to the action's KeyCodeList values. The zero-filled
        /// ADFKeyCode is only a holder that GetCurrentValueAsObject may replace.
        /// </summary>
        private void InitKeyCodeList()
        {
            ADFKeyCode TempCurrentValue = new ADFKeyCode("",0, 0, 0, "", 0);
            cbmMDActionValueKeyCodeList.Visibility = Visibility.Visible;
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();
            bind.Source = _CurrentAction.KeyCodeList.Values;
            bind.Mode = System.Windows.Data.BindingMode.OneWay;

            cbmMDActionValueKeyCodeList.SetBinding(ComboBox.ItemsSourceProperty, bind);

            if (_CurrentAction.GetCurrentValueAsObject(ref TempCurrentValue))
            {
                cbmMDActionValueKeyCodeList.SelectedItem = TempCurrentValue;
            }
            bind = null;
        }

        /// <summary>
        /// Binds the list box one-way to ActionValues and sets its selection from the action's
        /// CurrentValue converted to a string.
        /// </summary>
        private void InitListBox()
        {
            lstMDActionValue.Visibility = Visibility.Visible;
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();
            bind.Source = _CurrentAction.ActionValues;
            bind.Mode = System.Windows.Data.BindingMode.OneWay;

            lstMDActionValue.SetBinding(ListBox.ItemsSourceProperty, bind);
            lstMDActionValue.SelectedItem = _CurrentAction.CurrentValue.ToString();
            bind = null;
        }

        /// <summary>
        /// Sets up the RANGE spinner with word or byte limits, the Stepper increment and the
        /// Measurement help, then loads the current integer.
        /// </summary>
        private void InitSpinner()
        {
            spnMDActionValue.Visibility = Visibility.Visible;

            if (_CurrentAction.SupportedLengths.Contains("WORD") && isWordFormatRule)
            {
                spnMDActionValue.LowerRange = _CurrentAction.MinWord;
                spnMDActionValue.UpperRange = _CurrentAction.MaxWord;
            }
            else
            {
                spnMDActionValue.LowerRange = _CurrentAction.Min;
                spnMDActionValue.UpperRange = _CurrentAction.Max;
            }
            spnMDActionValue.IncrememtAmount = _CurrentAction.Stepper;
            tbkInlineHelp.Visibility = Visibility.Visible;
            tbkInlineHelp.Text = _CurrentAction.Measurement;

            int tempCurrentvalue;
            _CurrentAction.GetCurrentValueAsObject(out tempCurrentvalue);
            spnMDActionValue.Value = tempCurrentvalue;
        }

        /// <summary>
        /// Resets the form for another entry. It collapses every child of the value form, including
        /// those before INPUT_VALUE_CONTROL_INDEX, and disables save-and-close.
        /// </summary>
        private void Restart()
        {
            for (int i = 0; i < spMDActionValueForm.Children.Count; i++)
            {
                spMDActionValueForm.Children[i].Visibility = Visibility.Collapsed;
            }
            btnMDActionSelectDialogSaveAndClose.IsEnabled = false;
        }

        /// <summary>
        /// Tells the host to cancel. The event carries no action.
        /// </summary>
        private void btnMDActionSelectDialogCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.AdfActionOptions, GlobalEnumerations.ConfigDialogAction.Cancel, null));
        }

        /// <summary>
        /// Does nothing when no action is set, and stops when IsValidInput fails. A default library
        /// rule that is being viewed in the library is not updated. The host first gets a Cancel,
        /// then a modal warning names the rule. In every other case the host receives a clone of
        /// the action with Update in edit mode or Add otherwise.
        /// </summary>
        private void btnMDActionSelectDialogSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                if (!IsValidInput())
                {
                    return;
                }

            if (_IsEdit)
            {
                if (_CurrentRule.IsDefaultLibraryRule && _CurrentRule.IsRuleViewedInLib)
                {
                    RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.AdfActionOptions, GlobalEnumerations.ConfigDialogAction.Cancel, null));
                    MessageDialog MessageDialog = new MessageDialog();
                    MessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AdfEditRuleWarning, _CurrentRule.Name);
                    MessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                    MessageDialog.ShowDialog();
                    return;
                }

                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.AdfActionOptions, GlobalEnumerations.ConfigDialogAction.Update, _CurrentAction.Clone()));
            }
            else
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.AdfActionOptions, GlobalEnumerations.ConfigDialogAction.Add, _CurrentAction.Clone()));
            }
        }

        }
        /// <summary>
        /// Closes the popup, validates, and sends UpdateAndNew or AddAndNew with a clone of the
        /// action. _IsEdit is cleared so that the next entry counts as an add. Restart runs after
        /// the event, and also when no action is set, but not when validation fails.
        /// </summary>
        private void btnMDActionSelectDialogSaveAndAdd_Click(object sender, RoutedEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
            if (_CurrentAction != null)
            {
                if (!IsValidInput())
                {
                    return;
                }

                if (_IsEdit)
                {
                    _IsEdit = false;
                    RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.AdfActionOptions, GlobalEnumerations.ConfigDialogAction.UpdateAndNew, _CurrentAction.Clone()));
                }
                else
                {
                    RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.AdfActionOptions, GlobalEnumerations.ConfigDialogAction.AddAndNew, _CurrentAction.Clone()));
                }
            }

            Restart();
        }

        /// <summary>
        /// Validates only some types. CHAR fails when CurrentValue is -1. STRING and STRING-PAIR
        /// fail when String1WithEscape is empty, so for a pair only the first string is checked.
        /// Every other DataType passes.
        /// </summary>
        private bool IsValidInput()
        {
            //ADF Limitation Fixes-Validation added for Char and string and string pair for blank values
            if ((_CurrentAction.DataType.ToUpper() == "CHAR") && (_CurrentAction.CurrentValue == -1))
            {
                ShowCharValidationError();
                return false;
            }
            else if ((_CurrentAction.DataType.ToUpper() == "STRING") || (_CurrentAction.DataType.ToUpper() == "STRING-PAIR"))
            {
                if (_CurrentAction.String1WithEscape == string.Empty)
                {
                    ShowStringValidationError();
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Shows the empty-field message for strings as a modal dialog owned by the main window.
        /// </summary>
        private void ShowStringValidationError()
        {
            MessageDialog MessageDialog = new MessageDialog();
            MessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.EmptyStringValueField, "STRING");
            MessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
            MessageDialog.ShowDialog();
        }

        /// <summary>
        /// Shows the same message type with "CHAR" as its argument.
        /// </summary>
        private void ShowCharValidationError()
        {
            MessageDialog MessageDialog = new MessageDialog();
            MessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.EmptyStringValueField, "CHAR");
            MessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
            MessageDialog.ShowDialog();
        }

        /// <summary>
        /// Wraps the source into ZalvoFenRoutedEventArgs and raises ZalvoFenRoutedEvent from this
        /// control. An ancestor handler reads the source from NGDialogReturnObject.
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs eventArgs = new ZalvoFenRoutedEventArgs();

            eventArgs.NGDialogReturnObject = EventSource;
            eventArgs.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            RaiseEvent(eventArgs);
        }

        /// <summary>
        /// A single control character (code below 32) or DEL (127) anywhere in the text clears the
        /// whole box instead of being stripped. For example, "ab\tc" is cleared because tab is 9.
        /// Clearing raises TextChanged again with empty text, which then reaches SetCurrentValue as
        /// "".
        /// </summary>
        private void tbxMDActionValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                TextBox tbx = sender as TextBox;
                if (tbx != null)
                {
                    string inputString = tbx.Text;
                    for (int i = 0; i < inputString.Length; i++)
                    {
                        char c = inputString[i];
                        // Check for ASCII control characters (excluding DEL) and DEL in a single comparison
                        if (c < 32 || c == 127)
                        {
                            tbx.Text = "";
                            return;
                        }
                    }
                    _CurrentAction.SetCurrentValue(tbx.Text);
                }
            }
        }

        private void stbMDActionValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                // Uses RawData rather than Text, so the value comes from the special text box's
                // own data.
                _CurrentAction.SetCurrentValue(stbMDActionValue.RawData);
            }
        }

        private void stbMDActionValuePrimary_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                // The primary and secondary handlers both send the full pair, so an edit in either
                // box updates both halves together.
                _CurrentAction.SetCurrentValue(stbMDActionValuePrimary.RawData, stbMDActionValueSecondary.RawData);
            }
        }

        private void stbMDActionValueSecondary_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                _CurrentAction.SetCurrentValue(stbMDActionValuePrimary.RawData, stbMDActionValueSecondary.RawData);
            }
        }

        /// <summary>
        /// Reads the spinners directly rather than the Value argument. For COMBO-RANGE types the
        /// first value is the selected combo item's hex converted to decimal. With nothing
        /// selected, it is the first stored string when the current list has more than one entry,
        /// or else the first ComboList item. The duration is cast to int, so 2.7 becomes 2. Other
        /// types send spnMDActionValue with the word-format flag.
        /// </summary>
        private void spnMDActionValue_Changed(object sender, double Value)
        {
            if (_CurrentAction != null)
            {
                if (_CurrentAction.DataType == "COMBO-RANGE" || _CurrentAction.DataType == "COMBO-RANGE-CHARSET")
                {
                    string Value1 = string.Empty;

                    if (cbmMDComboListValueLedVibrate.SelectedItem == null)
                    {
                        if (_CurrentAction.CurrentStringValueList.Count > 1)
                        {
                            Value1 = _CurrentAction.CurrentStringValueList[0];
                        }
                        else
                        {
                            Value1 = int.Parse(_CurrentAction.ComboList.First().Value, System.Globalization.NumberStyles.HexNumber).ToString();
                        }
                    }
                    else
                    {
                        Value1 = int.Parse((cbmMDComboListValueLedVibrate.SelectedItem as AdfComboListItem).Value, System.Globalization.NumberStyles.HexNumber).ToString();
                    }

                    _CurrentAction.SetCurrentValue(Value1, ((int)spnDuration.Value).ToString());


                }
                else
                {
                    _CurrentAction.SetCurrentValue((int)spnMDActionValue.Value, isWordFormatRule);
                }
            }


        }

        private void spnMDActionValuePair_Changed(object sender, double Value)
        {
            if (_CurrentAction != null)
            {
                // Both spinners are sent on every change, so the pair is always stored together.
                _CurrentAction.SetCurrentValue((int)spnMDActionValue1.Value, (int)spnMDActionValue2.Value, isWordFormatRule);
            }
        }

        private void cbmMDActionValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                ComboBox cb = sender as ComboBox;
                if (cb != null)
                {
                    // A cleared selection passes null through the "as" cast.
                    _CurrentAction.SetCurrentValue(cb.SelectedItem as ADFActionValue);
                }

            }
        }

        /// <summary>
        /// COMBO-RANGE sends the selected item's hex as decimal together with the truncated
        /// duration. COMBO-PAIR sends both combos as decimals. Every other type sends the item
        /// itself. Any exception is swallowed and the action is left unchanged. For example, a null
        /// selection makes .Value throw inside the try.
        /// </summary>
        private void cbmMDComboList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                try
                {
                    ComboBox cb = sender as ComboBox;
                    if (cb != null)
                    {

                        if (_CurrentAction.DataType == "COMBO-RANGE" || _CurrentAction.DataType == "COMBO-RANGE-CHARSET")
                        {
                            _CurrentAction.SetCurrentValue(int.Parse((cb.SelectedItem as AdfComboListItem).Value, System.Globalization.NumberStyles.HexNumber).ToString(), ((int)spnDuration.Value).ToString());
                        }
                        else if (_CurrentAction.DataType == "COMBO-PAIR" || _CurrentAction.DataType == "COMBO-PAIR-CHARSET")
                        {
                            _CurrentAction.SetCurrentValue(int.Parse((cbmMDComboListValue.SelectedItem as AdfComboListItem).Value, System.Globalization.NumberStyles.HexNumber).ToString(), int.Parse((cbmMDComboListSecondaryValue.SelectedItem as AdfComboListItem).Value, System.Globalization.NumberStyles.HexNumber).ToString());
                        }
                        else
                        {
                            _CurrentAction.SetCurrentValue(cb.SelectedItem as AdfComboListItem);
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// When the sender's new selection is a category, the keycode combo is rebound to that
        /// group's keycodes and its first keycode is selected. First throws on an empty group.
        /// After that, with an action set, the value, the category ID and the keycode's ADFValue
        /// are sent as strings. Any combo without a selection contributes an empty string.
        /// </summary>
        private void cbComboKeycodePair_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                if (comboBox.SelectedItem is ADFKeyCodeGroup)
                {
                    System.Windows.Data.Binding bindingKeyCodeReplaceKeycodeValue = new System.Windows.Data.Binding();
                    bindingKeyCodeReplaceKeycodeValue.Source = (cbComboKeyCodeReplaceCategories.SelectedItem as ADFKeyCodeGroup).KeyCodes.Values;
                    bindingKeyCodeReplaceKeycodeValue.Mode = System.Windows.Data.BindingMode.OneWay;
                    cbComboKeycodeReplaceKeycodeValue.SetBinding(ComboBox.ItemsSourceProperty, bindingKeyCodeReplaceKeycodeValue);
                    cbComboKeycodeReplaceKeycodeValue.SelectedItem = (cbComboKeyCodeReplaceCategories.SelectedItem as ADFKeyCodeGroup).KeyCodes.Values.First();
                    bindingKeyCodeReplaceKeycodeValue = null;
                }
            }

            if (_CurrentAction != null)
            {
                // The combo value is stored as decimal, so "1A" becomes "26".
                string ActionValue = (cbComboKeyCodeReplaceCombovalue.SelectedItem!=null)?int.Parse((cbComboKeyCodeReplaceCombovalue.SelectedItem as AdfComboListItem).Value, System.Globalization.NumberStyles.HexNumber).ToString() :string.Empty;
                string KeyCodeGroupCode = (cbComboKeyCodeReplaceCategories.SelectedItem!=null)?(cbComboKeyCodeReplaceCategories.SelectedItem as ADFKeyCodeGroup).ID.ToString():string.Empty;
                string KeycodeValue = (cbComboKeycodeReplaceKeycodeValue.SelectedItem!=null) ? (cbComboKeycodeReplaceKeycodeValue.SelectedItem as ADFKeyCode).ADFValue.ToString() :string.Empty;
                _CurrentAction.SetCurrentValue(ActionValue, KeyCodeGroupCode, KeycodeValue);
            }
        }
                
        private void cbmMDActionValueKeyCodeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                // Passes the selected ADFKeyCode, or null when the selection is cleared.
                _CurrentAction.SetCurrentValue(cb.SelectedItem as ADFKeyCode);
            }
        }
        
        /// <summary>
        /// Stores the selected special character and shows its description as the combo's tooltip.
        /// The tooltip is left unchanged when the selection is null.
        /// </summary>
        private void cbmMDActionValueSpecialCharacters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                ADFActionValue ss = cb.SelectedItem as ADFActionValue;
                _CurrentAction.SetCurrentValue(ss);
                if (ss != null)
                {
                    cb.ToolTip = ss.Description;
                }
            }
        }
        

        /// <summary>
        /// The "as" cast passes null when the selected item is not an ADFActionValue.
        /// </summary>
        private void lstMDActionValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox cb = sender as ListBox;
            if (cb != null)
            {
                _CurrentAction.SetCurrentValue(cb.SelectedItem as ADFActionValue);
            }
        }

        /// <summary>
        /// Skipped until the control is loaded, so a Checked raised while the XAML is first set up
        /// writes nothing. Once loaded, it enables the combo and stores its selection. With nothing
        /// selected, the first item is picked before storing.
        /// </summary>
        private void rdSpecial_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                cbmMDActionValueSpecialCharacters.IsEnabled = true;
                if (cbmMDActionValueSpecialCharacters.Items.Count > 0 && cbmMDActionValueSpecialCharacters.SelectedItem != null)
                {
                    _CurrentAction.SetCurrentValue(cbmMDActionValueSpecialCharacters.SelectedItem as ADFActionValue);
                }
                else
                {
                    cbmMDActionValueSpecialCharacters.SelectedIndex = 0;
                    _CurrentAction.SetCurrentValue(cbmMDActionValueSpecialCharacters.SelectedItem as ADFActionValue);
                }
            }
        }

        /// <summary>
        /// Switches to edit mode, marks the action as current and keeps it as the shared state. The
        /// "what is this" button is shown when the action has help or error content. The input
        /// panel is then rebuilt for the action's DataType.
        /// </summary>
        public void SetAction(MeltaLor.ADFAction action, Boolean isWordFormat)
        {
            _IsEdit = true;

            action.IsCurrent = true;

            _CurrentAction = action;

            isWordFormatRule = isWordFormat;

            if (_CurrentAction.HasHelpContent || _CurrentAction.HasErrorContent)
            {
                btnTriggerModeWhatIsThis.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btnTriggerModeWhatIsThis.Visibility = System.Windows.Visibility.Collapsed;
            }

            DisplayActionSelectValueInput();
        }

        /// <summary>
        /// Stores the rule and rebuilds the special-character buttons from its special keys, so the
        /// rule must not be null.
        /// </summary>
        public void SetRule(MeltaLor.IAdfRule rule)
        {
            _CurrentRule = rule;
            InitSpecialCharactersMap();
        }

        /// <summary>
        /// Toggles the popup for the find box. A click while the popup is open closes it and clears
        /// the target, even when another box opened it. For example, with the popup open for
        /// STRING, clicking here closes it, and a second click opens it for FIND.
        /// </summary>
        private void btnFindSpecial_Click(object sender, RoutedEventArgs e)
        {
            if(bdSpecialCharacters.Visibility == Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
                _SpecialCharacterTarget = "";

            }
            else
            {
                bdSpecialCharacters.Visibility = Visibility.Visible;
                _SpecialCharacterTarget = "FIND";
            }
           
        }

        /// <summary>
        /// Same toggle for the replace box. A click while open closes the popup whichever box
        /// opened it, and only the next click opens it for REPLACE.
        /// </summary>
        private void btnReplaceSpecial_Click(object sender, RoutedEventArgs e)
        {
            if(bdSpecialCharacters.Visibility == Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
                _SpecialCharacterTarget = "";
            }
            else
            {
                bdSpecialCharacters.Visibility = Visibility.Visible;
                _SpecialCharacterTarget = "REPLACE";
            }
           
        }

        /// <summary>
        /// Same toggle for the single-string box, which sets the target to "STRING" when it opens
        /// the popup.
        /// </summary>
        private void btnStringSpecial_Click(object sender, RoutedEventArgs e)
        {
           
            if (bdSpecialCharacters.Visibility == Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
                _SpecialCharacterTarget = "";

            }
            else
            {
                bdSpecialCharacters.Visibility = Visibility.Visible;
                _SpecialCharacterTarget = "STRING";
            }

            

        }

        /// <summary>
        /// A click on the layout root, the columns, the form row or the input grid closes the
        /// special-character popup. The target string is left as it was.
        /// </summary>
        private void gdLayoutRoot_Click(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void spMDActionSelectListCol_MouseDown(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void spMDActionSelectValueCol_Click(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void gdMDActionSelectFormRow_Click(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void ActionSelectValueInputGird_MouseDown(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
        }


        /// <summary>
        /// Closes the popup without clearing _SpecialCharacterTarget. The next toggle click reopens
        /// the popup and sets a new target.
        /// </summary>
        private void btnCloseSpecialKeys_Click(object sender, RoutedEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Collapsed;
        }
        
        /// <summary>
        /// Opens the modal help dialog for the current action and rule, owned by the main window
        /// and titled with the action's HelpDialogHeading.
        /// </summary>
        private void BtnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {

            ConfigPopupDialog MessageDialog = new ConfigPopupDialog();

            MessageDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.AdfActionHelp, _CurrentAction, _CurrentRule);

            MessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;

            MessageDialog.SetDialogTitle(_CurrentAction.HelpDialogHeading);

            MessageDialog.ShowDialog();
        }
	}
}
