/*
 * Lets the user pick an action from a tree of action groups drawn from a rule's global data, edit
 * that action's value with an input that matches its data type, and report the result to ancestor
 * elements through a routed event. SetRule must be called first: it stores the rule and fills the
 * tree and the special-character buttons, and SetAction relies on that filled tree to expand and
 * mark the action being edited. Choosing a tree item clones the action into _CurrentAction and
 * shows one input control, and each input's change handler writes the value to both that clone and
 * the selected tree item. The save buttons validate the value and raise the event with a fresh
 * clone, and Save & Add also resets the form. A shared special-character popup inserts a chosen
 * key into the text box named by _SpecialCharacterTarget.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MDFActionSelect.xaml
    /// </summary>
    public partial class MDFActionSelect : UserControl
    {
        public delegate void LoadDialogTitleValueDelegate(String TitleValue);

        #region"Private Members"
        /// <summary>
        /// Set by SetRule; its GlobalData supplies the action library and the special keys. It
        /// stays null until then, so CreateBinder, InitSpecialCharacters and
        /// InitSpecialCharactersMap need SetRule to have run.
        /// </summary>
        private MDFRule _CurrentRule;
        /// <summary>
        /// Clone of the action selected in the tree, made in treeAction_SelectedItemChanged. It is
        /// null until an action is selected, which is why most handlers return early on null.
        /// </summary>
        private MDFAction _CurrentAction;
        /// <summary>
        /// Children of spMDActionValueForm below this index keep their visibility when the input
        /// type changes; Restart and the group-selected branch hide from index 0 instead.
        /// </summary>
        private const int INPUT_VALUE_CONTROL_INDEX = 2;
        /// <summary>
        /// Set to "STRING", "FIND" or "REPLACE" when the popup opens and cleared when it is toggled
        /// shut. btnKey_Click sends "STRING" to the single string box and "FIND" to the primary
        /// box; any other value, including empty, goes to the secondary box.
        /// </summary>
        private string _SpecialCharacterTarget = string.Empty;
        /// <summary>
        /// Action handed to SetAction for editing; Init and FindAction match tree entries against
        /// it by Name only.
        /// </summary>
        private MDFAction _Action;
        /// <summary>
        /// Set by SetAction and chooses the "Edited" dialog actions. Save &amp; Add clears it, but
        /// Save &amp; Close leaves it set.
        /// </summary>
        private bool _IsEdit = false;
        #endregion

        #region"Constructors"
        public MDFActionSelect()
        {
            // InitializeComponent must come first, because the next two calls touch named elements
            // such as stbMDActionValue.
            InitializeComponent();
            GenerateEventHandlers();
            UpdateTextFormattings();
        }
        #endregion

        #region"Private Methods"

        /// <summary>
        /// Rebuilds the tree's source from the rule's action library. Each group is collapsed and
        /// every action's IsCurrent is reset, so an earlier SetAction highlight does not carry
        /// over. If the provider's instance is not an MDFActionBINDER, neither the tree nor the
        /// special-character buttons are rebuilt.
        /// </summary>
        private void CreateBinder()
        {
            var _binder = (this.FindResource("MDFActionBINDERS") as ObjectDataProvider).ObjectInstance as MDFActionBINDER;

            if (_binder != null)
            {
                // Cleared before adding, so calling SetRule again replaces the groups instead of
                // appending duplicates.
                _binder.Clear();
                

                foreach (MDFActionGroup actiongroup in _CurrentRule.GlobalData.ActionLibrary.ActionGroups.Values)
                {
                    actiongroup.IsExpanded = false;
                    foreach (MDFAction action in actiongroup.MDFActions)
                    {
                        action.IsCurrent = false;
                    }
                    _binder.Add(actiongroup);
                }
                InitSpecialCharactersMap();
            }
        }

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(ActionSelectActionsTree_Loaded);
        }

        private void UpdateTextFormattings()
        {
            stbMDActionValue.IsAlphaNumeric = true;
        }

        /// <summary>
        /// Shows the input for the current action's DataType. For example, "RANGE" makes the
        /// spinner visible and "ENUM" the combo box. A type not in the switch leaves every
        /// type-specific input hidden, and only the label is updated.
        /// </summary>
        private void DisplayActionSelectValueInput()
        {
            if (_CurrentAction == null)
            {
                return;
            }

            tbkMDActionValueLabel.Text = _CurrentAction.OptionTitle;

            // hide all the controls of different types
            for (int i = INPUT_VALUE_CONTROL_INDEX; i < spMDActionValueForm.Children.Count; i++)
            {
                // Starting at INPUT_VALUE_CONTROL_INDEX leaves the first two children as they are;
                // only the type-specific inputs are reset before one is shown again.
                spMDActionValueForm.Children[i].Visibility = Visibility.Collapsed;
            }

            // The match is case-sensitive, while IsValidInput upper-cases DataType before
            // comparing, so a lower-case type is validated but gets no input control here.
            switch (_CurrentAction.DataType)
            {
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
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the stored string into the single string box, or an empty string when the action
        /// reports no value.
        /// </summary>
        private void InitTextBoxForString()
        {
            spnString.Visibility = Visibility.Visible;

            String _StringValue;
            if (_CurrentAction.GetCurrentValueAsObject(out _StringValue) == false)
            {
                stbMDActionValue.RawData = "";
            }
            else
            {
                stbMDActionValue.RawData = _StringValue;
            }
        }


        /// <summary>
        /// Chooses between the typed-character and special-character modes from the stored value's
        /// first character. A stored "A" (code 65) checks rdChar and puts "A" in the text box. A
        /// stored tab (code 9) checks rdSpecial and selects the special key whose Value is 9. An
        /// empty value checks rdChar with a blank box.
        /// </summary>
        private void InitTextBoxForChar()
        {
            spnChar.Visibility = Visibility.Visible;
            // Runs before the search below, so the combo box already has the special keys bound
            // when the loop looks for a matching Value.
            InitSpecialCharacters();
            String _CharValue;

            if (_CurrentAction.GetCurrentValueAsObject(out _CharValue) == false)
            {
                _CharValue = "";
            }

            if (_CharValue.ToCharArray().Length > 0)
            {
                int _CharAsciiCode = (int)_CharValue[0];

                // Cleared first so that in the special-character branch the typed box is left
                // empty.
                tbxMDActionValue.Text = "";

                // Codes 0 to 32 are the ASCII control characters plus space, which cannot be typed
                // visibly, so they are picked from the special list. If no key has a matching
                // Value, the selection stays as InitSpecialCharacters left it.
                if (_CharAsciiCode >= 0 && _CharAsciiCode <= 32)
                {
                    rdSpecial.IsChecked = true;
                    cbmMDActionValueSpecialCharacters.IsEnabled = true;

                    for (int i = 0; i < cbmMDActionValueSpecialCharacters.Items.Count; i++)
                    {
                        if ((cbmMDActionValueSpecialCharacters.Items[i] as MDFActionValue).Value == _CharAsciiCode)
                        {
                            cbmMDActionValueSpecialCharacters.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    rdChar.IsChecked = true;
                    tbxMDActionValue.Text = _CharValue;
                }
            }
            else
            {
                rdChar.IsChecked = true;
                tbxMDActionValue.Text = "";
            }
        }

        /// <summary>
        /// Binds the special-character combo OneWay to the rule's special keys and preselects the
        /// stored key when there is one. The "blank" value assigned first is always overwritten,
        /// since an out argument is written by the method it is passed to.
        /// </summary>
        private void InitSpecialCharacters()
        {
            //Reset list
            MDFActionValue _EmptyKeyValue = new MDFActionValue(0, "blank");

            cbmMDActionValueSpecialCharacters.Visibility = Visibility.Visible;

            System.Windows.Data.Binding _SpecialKeysBinding = new System.Windows.Data.Binding();
            _SpecialKeysBinding.Source = _CurrentRule.GlobalData.SpecialKeys;
            _SpecialKeysBinding.Mode = System.Windows.Data.BindingMode.OneWay;
            cbmMDActionValueSpecialCharacters.SetBinding(ComboBox.ItemsSourceProperty, _SpecialKeysBinding);

            if (_CurrentAction.GetCurrentValueAsObject(out _EmptyKeyValue) == true)
            {
                // WPF keeps this selection only if the object is found among the bound items.
                cbmMDActionValueSpecialCharacters.SelectedItem = _EmptyKeyValue;
            }
            _SpecialKeysBinding = null;

        }

        /// <summary>
        /// Builds one popup button per special key. For example, a key with Value 9 shows "9 "
        /// followed by its Caption. The key is kept in Tag for btnKey_Click. The panel is cleared
        /// first so repeated calls do not duplicate buttons.
        /// </summary>
        private void InitSpecialCharactersMap()
        {

            spSpecialCharacters.Children.Clear();
            foreach (MDFActionValue _SpecialKey in _CurrentRule.GlobalData.SpecialKeys)
            {
                Button _button = new Button();
                _button.Width = 180;
                _button.Content = (_SpecialKey.Value.ToString() + " " + _SpecialKey.Caption);
                _button.ToolTip = _SpecialKey.Description;
                _button.Tag = _SpecialKey;
                _button.Click += new System.Windows.RoutedEventHandler(this.btnKey_Click);
                _button.Style = this.FindResource("ADFActionSpecialCharKey") as Style;
                spSpecialCharacters.Children.Add(_button);
                _button = null;
            }
        }

        /// <summary>
        /// Converts the clicked key's Value to a char and inserts it, with its caption and
        /// description, into the box chosen by _SpecialCharacterTarget, then gives that box
        /// keyboard focus. The popup is hidden even when the Tag holds no key.
        /// </summary>
        private void btnKey_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Button _AsciiButton = sender as Button;

            if (_AsciiButton != null)
            {
                MDFActionValue _AsciiKey = _AsciiButton.Tag as MDFActionValue;
                char[] b = new char[1];

                if (_AsciiKey != null)
                {
                    b[0] = (char)_AsciiKey.Value;

                    // "REPLACE", set by btnReplaceSpecial_Click, reaches the default branch and so
                    // the secondary box.
                    switch (_SpecialCharacterTarget)
                    {
                        case "STRING": //default only has a single stbMDActionValue
                            stbMDActionValue.InsertSpecialChracter(b[0], _AsciiKey.Caption, _AsciiKey.Description);
                            Keyboard.Focus(stbMDActionValue);
                            break;
                        case "FIND": //already types has a find and replace field, two targets 
                            stbMDActionValuePrimary.InsertSpecialChracter(b[0], _AsciiKey.Caption, _AsciiKey.Description);
                            Keyboard.Focus(stbMDActionValuePrimary);
                            break;
                        default:
                            stbMDActionValueSecondary.InsertSpecialChracter(b[0], _AsciiKey.Caption, _AsciiKey.Description);
                            Keyboard.Focus(stbMDActionValueSecondary);
                            break;
                    }
                }
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Fills the find and replace boxes from the two-value overload; both are blanked when the
        /// action reports no pair.
        /// </summary>
        private void InitStringPair()
        {
            spStringPair.Visibility = Visibility.Visible;

            String _StringValue;
            String _SecondStringValue;
            if (_CurrentAction.GetCurrentValueAsObject(out _StringValue, out _SecondStringValue) == false)
            {
                stbMDActionValuePrimary.RawData = "";
                stbMDActionValueSecondary.RawData = "";
            }
            else
            {
                stbMDActionValuePrimary.RawData = _StringValue;
                stbMDActionValueSecondary.RawData = _SecondStringValue;
            }
        }

        /// <summary>
        /// Used for "ENUM". It binds the values of the action's ActionValues collection and
        /// preselects the stored value. As in InitSpecialCharacters, the placeholder object is
        /// replaced by the out argument.
        /// </summary>
        private void InitComboBox()
        {
            //Reset list
            MDFActionValue _EmptyKeyValue = new MDFActionValue(0, "blank");

            cbmMDActionValue.Visibility = Visibility.Visible;

            System.Windows.Data.Binding _ActionValue = new System.Windows.Data.Binding();
            _ActionValue.Source = _CurrentAction.ActionValues.Values;
            _ActionValue.Mode = System.Windows.Data.BindingMode.OneWay;
            cbmMDActionValue.SetBinding(ComboBox.ItemsSourceProperty, _ActionValue);

            if (_CurrentAction.GetCurrentValueAsObject(out _EmptyKeyValue) == true)
            {
                cbmMDActionValue.SelectedItem = _EmptyKeyValue;

            }
            _ActionValue = null;

        }

        /// <summary>
        /// Used for "KEYCODE". It binds the values of the action's KeyCodeList and preselects the
        /// stored key code. The placeholder built with empty and zero arguments is always
        /// overwritten by the out argument.
        /// </summary>
        private void InitKeyCodeList()
        {
            MDFKeyCode _KeyCodeList = new MDFKeyCode("", 0, 0, 0, "", 0);

            cbmMDActionValueKeyCodeList.Visibility = Visibility.Visible;

            System.Windows.Data.Binding _ActionValue = new System.Windows.Data.Binding();
            _ActionValue.Source = _CurrentAction.KeyCodeList.Values;
            _ActionValue.Mode = System.Windows.Data.BindingMode.OneWay;
            cbmMDActionValueKeyCodeList.SetBinding(ComboBox.ItemsSourceProperty, _ActionValue);

            if (_CurrentAction.GetCurrentValueAsObject(out _KeyCodeList) == true)
            {
                cbmMDActionValueKeyCodeList.SelectedItem = _KeyCodeList;

            }
            _ActionValue = null;
        }

        /// <summary>
        /// Binds the ActionValues collection itself, not its Values, and selects by CurrentValue's
        /// string form, so a selection appears only if a bound item equals that string.
        /// </summary>
        private void InitListBox()
        {
            lstMDActionValue.Visibility = Visibility.Visible;

            System.Windows.Data.Binding _ActionValue = new System.Windows.Data.Binding();
            _ActionValue.Source = _CurrentAction.ActionValues;
            _ActionValue.Mode = System.Windows.Data.BindingMode.OneWay;
            lstMDActionValue.SetBinding(ListBox.ItemsSourceProperty, _ActionValue);

            lstMDActionValue.SelectedItem = _CurrentAction.CurrentValue.ToString();

            _ActionValue = null;
        }

        /// <summary>
        /// Configures the spinner from the action's Min, Max and Stepper and shows its Measurement
        /// as inline help. For example, Min 0, Max 100 and Stepper 5 allow 0, 5, …, 100. The bool
        /// result of GetCurrentValueAsObject is not checked, so the spinner shows whatever int the
        /// call writes out.
        /// </summary>
        private void InitSpinner()
        {
            spnMDActionValue.Visibility = Visibility.Visible;
            spnMDActionValue.LowerRange = (double)_CurrentAction.Min;
            spnMDActionValue.UpperRange = (double)_CurrentAction.Max;
            spnMDActionValue.IncrememtAmount = (double)_CurrentAction.Stepper;
            tbkInlineHelp.Visibility = Visibility.Visible;
            tbkInlineHelp.Text = _CurrentAction.Measurement;
            int _SpinnerValue;
            _CurrentAction.GetCurrentValueAsObject(out _SpinnerValue);
            spnMDActionValue.Value = (double)_SpinnerValue;
        }
        /// <summary>
        /// Returns the form to its "no action" state after Save &amp; Add. Unlike
        /// DisplayActionSelectValueInput, it hides every child from index 0. It does not clear
        /// _CurrentAction or the tree's selection.
        /// </summary>
        private void Restart()
        {

            treeAction.Items.Refresh();

            // hide all the controls of different types
            for (int i = 0; i < spMDActionValueForm.Children.Count; i++)
            {
                spMDActionValueForm.Children[i].Visibility = Visibility.Collapsed;
            }

            this.btnMDActionSelectDialogSaveAndClose.IsEnabled = false;
            this.btnMDActionSelectDialogSaveAndAdd.IsEnabled = false;
            this.tbkNoActionLabel.Visibility = Visibility.Visible;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion
        #region"Event Handlers"
        /// <summary>
        /// The tree holds both groups and actions. Selecting an action clones it and shows its
        /// input, while selecting a group hides all inputs and disables both save buttons. Either
        /// way, the special-character popup is closed first.
        /// </summary>
        private void treeAction_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
            if (treeAction.SelectedItem != null)
            {
                // This compares the full type name exactly, so an instance of a type derived from
                // MDFAction would take the group branch.
                if (treeAction.SelectedItem.GetType().ToString() == "MeltaLor.MDFAction")
                {
                    _CurrentAction = ((MDFAction)treeAction.SelectedItem).Clone();
                    this.tbkNoActionLabel.Visibility = Visibility.Collapsed;
                    this.tbkMDActionValueLabel.Visibility = Visibility.Visible;
                    this.btnMDActionSelectDialogSaveAndClose.IsEnabled = true;
                    this.btnMDActionSelectDialogSaveAndAdd.IsEnabled = true;

                    DisplayActionSelectValueInput();
                }
                else
                {
                    for (int i = 0; i < spMDActionValueForm.Children.Count; i++)
                    {
                        spMDActionValueForm.Children[i].Visibility = Visibility.Collapsed;
                    }
                    this.btnMDActionSelectDialogSaveAndClose.IsEnabled = false;
                    this.btnMDActionSelectDialogSaveAndAdd.IsEnabled = false;
                    this.tbkNoActionLabel.Visibility = Visibility.Visible;
                }
            }
         }

        private void btnMDActionSelectDialogCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel sends no payload object.
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFSelectAction, GlobalEnumerations.ConfigDialogAction.Cancel, null));
        }

        /// <summary>
        /// Sends a new clone of _CurrentAction, so the receiver's object does not change with later
        /// edits in this control. This path neither calls Restart nor clears _IsEdit.
        /// </summary>
        private void btnMDActionSelectDialogSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentAction == null || IsValidInput() == false)
            {
                return;
            }

            if (IsValidInput() == false)
            {
                return;
            }

            if (_IsEdit == true)
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFSelectAction, GlobalEnumerations.ConfigDialogAction.SaveEditedClose, _CurrentAction.Clone()));
            }
            else
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFSelectAction, GlobalEnumerations.ConfigDialogAction.SaveAndClose, _CurrentAction.Clone()));
            }
        }
         
        /// <summary>
        /// Saves like Save &amp; Close but keeps the dialog open. Clearing _IsEdit makes later
        /// saves count as new actions, and Restart hides the inputs and disables the buttons until
        /// another action is chosen.
        /// </summary>
        private void btnMDActionSelectDialogSaveAndAdd_Click(object sender, RoutedEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
            if (_CurrentAction == null || IsValidInput() == false)
            {
                return;
            }

            if (_IsEdit == true)
            {
                _IsEdit = false;
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFSelectAction, GlobalEnumerations.ConfigDialogAction.SaveEditedAndReset, _CurrentAction.Clone()));
            }
            else
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MDFSelectAction, GlobalEnumerations.ConfigDialogAction.SaveAndReset, _CurrentAction.Clone()));
            }

            Restart();
        }

        /// <summary>
        /// Returns false and shows a modal warning when the value is incomplete. CHAR fails when
        /// CurrentValue is -1 or when typed mode is checked with a blank box. STRING and
        /// STRING-PAIR fail when String1WithEscape trims to empty, so only the first string of a
        /// pair is checked. For example, find "" and replace "x" is rejected, while find "a" and
        /// replace "" is accepted. All other types pass.
        /// </summary>
        private bool IsValidInput()
        {
            // char - that there is a either a char or something chosen
            if (_CurrentAction.DataType.ToUpper() == "CHAR")
            { 
                if ((_CurrentAction.CurrentValue == -1) || (rdChar.IsChecked == true && tbxMDActionValue.Text.Trim() == "") )
                {
                    ShowCharValidationError();
                    return false; // char must be a value
                }
            }
            
            // string or string pair - typing something
            if (_CurrentAction.DataType.ToUpper() == "STRING" ||
                _CurrentAction.DataType.ToUpper() == "STRING-PAIR")
            {
                if (_CurrentAction.String1WithEscape.Trim() == string.Empty)
                {
                    ShowStringValidationError();
                    return false; // string must be a value or pair of strings
                }
            }
            return true;
        }

        private void ShowStringValidationError()
        {
            // ShowDialog blocks until the user closes the warning; the dialog is owned by the
            // application's main window, and "STRING" selects the message text.
            MessageDialog _StringError = new MessageDialog();
            _StringError.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WarnActionValueEntryError, "STRING");
            _StringError.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            _StringError.ShowDialog();
        }

        private void ShowCharValidationError()
        {
            MessageDialog _CharError = new MessageDialog();
            _CharError.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WarnActionValueEntryError, "CHAR");
            _CharError.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            _CharError.ShowDialog();
        }

        /// <summary>
        /// Wraps the source in ZalvoFenRoutedEventArgs and raises ZalvoFenRoutedEvent from this
        /// control, so ancestor elements that handle it receive the dialog result.
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs _ReturnCallbackEvent = new ZalvoFenRoutedEventArgs();

            _ReturnCallbackEvent.NGDialogReturnObject = EventSource;
            _ReturnCallbackEvent.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            this.RaiseEvent(_ReturnCallbackEvent);
        }

        /// <summary>
        /// Used in edit mode. It walks the tree's groups in order, puts _Action itself in place of
        /// any entry with the same Name, then marks and expands the first group that contains it
        /// and stops. Later groups are not visited. It needs the tree items that SetRule creates.
        /// </summary>
        private void Init()
        {
            foreach (MDFActionGroup actiongroup in treeAction.Items)
            {
                for (int i = 0; i < actiongroup.MDFActions.Count; i++)
                {
                    if (actiongroup.MDFActions[i].Name.Equals(_Action.Name) == true)
                    {
                        // An index loop is used because assigning to a list inside foreach over it
                        // would throw.
                        actiongroup.MDFActions[i] = _Action;
                    }
                }

                if (FindAction(actiongroup) == true)
                {
                    actiongroup.IsExpanded = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Marks the first action whose Name matches _Action as current and returns true; it
        /// returns false when the group has no such action.
        /// </summary>
        private bool FindAction(MDFActionGroup actiongroup)
        {
            bool ret = false;
            for (int i = 0; i < actiongroup.MDFActions.Count; i++)
            {
                if (actiongroup.MDFActions[i].Name.Equals(_Action.Name) == true)
                {
                    actiongroup.MDFActions[i].IsCurrent = true;
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Handles the typed character for CHAR actions. The regex drops every character outside
        /// U+0020–U+00AF, so typing "aé" leaves "a", since é is U+00E9. The value is then written
        /// to the clone and the tree item, and the tooltip shows the escaped form.
        /// </summary>
        private void tbxMDActionValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction == null)
            {
                return;
            }

            TextBox _TextBox = sender as TextBox;
            if (_TextBox == null)
            {
                return;
            }

            _TextBox.Text = System.Text.RegularExpressions.Regex.Replace(_TextBox.Text, @"[^\x20-\xAF]+", "");

            _CurrentAction.SetCurrentValue(_TextBox.Text);
            ((MDFAction)treeAction.SelectedItem).SetCurrentValue(_TextBox.Text);
            _TextBox.ToolTip = ((MDFAction)treeAction.SelectedItem).String1WithEscape;
        }

        private void stbMDActionValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Trims to MaxLength before the null check, even with no action selected. For example,
            // with MaxLength 10 a 12-character value keeps its first 10.
            if (stbMDActionValue.RawData.Length > stbMDActionValue.MaxLength)
            {
                stbMDActionValue.RawData = stbMDActionValue.RawData.Substring(0, (int)(stbMDActionValue.MaxLength));
            }
            if (_CurrentAction == null)
            {
                return;
            }
            _CurrentAction.SetCurrentValue(stbMDActionValue.RawData);
            ((MDFAction)treeAction.SelectedItem).SetCurrentValue(stbMDActionValue.RawData);
            stbMDActionValue.ToolTip = ((MDFAction)treeAction.SelectedItem).String1WithEscape;
        }

        private void stbMDActionValuePrimary_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                // Both halves are written together whichever box changed, so the stored pair
                // always matches the two boxes.
                _CurrentAction.SetCurrentValue(stbMDActionValuePrimary.RawData, stbMDActionValueSecondary.RawData);
                ((MDFAction)treeAction.SelectedItem).SetCurrentValue(stbMDActionValuePrimary.RawData, stbMDActionValueSecondary.RawData);
                stbMDActionValuePrimary.ToolTip = ((MDFAction)treeAction.SelectedItem).String1WithEscape;
            }
        }

        private void stbMDActionValueSecondary_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                _CurrentAction.SetCurrentValue(stbMDActionValuePrimary.RawData, stbMDActionValueSecondary.RawData);
                ((MDFAction)treeAction.SelectedItem).SetCurrentValue(stbMDActionValuePrimary.RawData, stbMDActionValueSecondary.RawData);                
                // The secondary box's tooltip uses String2WithEscape, the primary's
                // String1WithEscape.
                stbMDActionValueSecondary.ToolTip = ((MDFAction)treeAction.SelectedItem).String2WithEscape;
            }
        }

        /// <summary>
        /// Reads the spinner's Value property rather than the argument, and the int cast truncates
        /// toward zero, so 7.9 is stored as 7.
        /// </summary>
        void spnMDActionValue_Changed(object sender, double Value)
        {
            if (_CurrentAction != null)
            {
                _CurrentAction.SetCurrentValue((int)spnMDActionValue.Value);
                ((MDFAction)treeAction.SelectedItem).SetCurrentValue((int)spnMDActionValue.Value);
            }
        }

        private void cbmMDActionValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_CurrentAction != null)
            {
                ComboBox _ComboBox = sender as ComboBox;
                if (_ComboBox != null)
                {
                    // When the selection is cleared, SelectedItem is null and null is passed on to
                    // SetCurrentValue.
                    _CurrentAction.SetCurrentValue(_ComboBox.SelectedItem as MDFActionValue);
                    ((MDFAction)treeAction.SelectedItem).SetCurrentValue(_ComboBox.SelectedItem as MDFActionValue);
                }
            }
        }

        private void cbmMDActionValueKeyCodeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox _ComboBox = sender as ComboBox;
            if (_ComboBox != null)
            {
                // Writes the selected key code, or null, to both the clone and the selected tree
                // item.
                _CurrentAction.SetCurrentValue(_ComboBox.SelectedItem as MDFKeyCode);
                ((MDFAction)treeAction.SelectedItem).SetCurrentValue(_ComboBox.SelectedItem as MDFKeyCode);

            }
        }

        private void cbmMDActionValueSpecialCharacters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox _ComboBox = sender as ComboBox;
            if (_ComboBox != null)
            {
                MDFActionValue _ToolTip = _ComboBox.SelectedItem as MDFActionValue;
                _CurrentAction.SetCurrentValue(_ToolTip);
                ((MDFAction)treeAction.SelectedItem).SetCurrentValue(_ToolTip);
                // The tooltip is updated only for a non-null selection, so clearing the combo
                // keeps the previous description.
                if (_ToolTip != null)
                {
                    _ComboBox.ToolTip = _ToolTip.Description;
                }
            }
        }

        private void lstMDActionValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           ListBox _ListBox = sender as ListBox;
           if (_ListBox != null)
           {
               // Writes the chosen list item, or null if it is not an MDFActionValue, to the clone
               // and the selected tree item.
               _CurrentAction.SetCurrentValue(_ListBox.SelectedItem as MDFActionValue);
               ((MDFAction)treeAction.SelectedItem).SetCurrentValue(_ListBox.SelectedItem as MDFActionValue);
            }
        }
        #endregion

        #region"Public Mehods"
        /// <summary>
        /// Puts the control into edit mode for an existing action and expands its group. Call it
        /// after SetRule, because Init walks the tree items that CreateBinder creates.
        /// </summary>
        public void SetAction(MDFAction action)
        {
            _IsEdit = true;
            action.IsCurrent = true;
            _Action = action;
            Init();
        }

        public void SetRule(MDFRule rule)
        {
            // Calling this again rebuilds the tree, collapsing groups and clearing IsCurrent
            // marks.
            _CurrentRule = rule;
            CreateBinder();
        }

        private void rdChar_Checked(object sender, RoutedEventArgs e)
        {
            // IsLoaded skips the work while the control is still loading, when _CurrentAction can
            // still be null.
            if (this.IsLoaded)
            {
                tbxMDActionValue.IsEnabled = true;
                cbmMDActionValueSpecialCharacters.IsEnabled = false;
                _CurrentAction.SetCurrentValue(tbxMDActionValue.Text);
                if (treeAction.SelectedItem != null)
                {
                    ((MDFAction)treeAction.SelectedItem).SetCurrentValue(tbxMDActionValue.Text);
                }
            }
        }

        private void rdSpecial_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                tbxMDActionValue.IsEnabled = false;
                cbmMDActionValueSpecialCharacters.IsEnabled = true;

                // With nothing selected, the first special key is chosen before the value is
                // stored. Setting SelectedIndex also raises
                // cbmMDActionValueSpecialCharacters_SelectionChanged, which stores the same key on
                // the tree item.
                if (cbmMDActionValueSpecialCharacters.Items.Count > 0 && cbmMDActionValueSpecialCharacters.SelectedItem != null)
                {
                    _CurrentAction.SetCurrentValue(cbmMDActionValueSpecialCharacters.SelectedItem as MDFActionValue);
                }
                else
                {
                    cbmMDActionValueSpecialCharacters.SelectedIndex = 0;
                    _CurrentAction.SetCurrentValue(cbmMDActionValueSpecialCharacters.SelectedItem as MDFActionValue);
                }
            }
        }

        /// <summary>
        /// Toggles the shared popup. Opening it points inserts at the primary (find) box, and
        /// closing it this way clears the target.
        /// </summary>
        private void btnFindSpecial_Click(object sender, RoutedEventArgs e)
        {

            if (bdSpecialCharacters.Visibility == Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
                _SpecialCharacterTarget = "";
            }
            else // this is !visible
            {
                bdSpecialCharacters.Visibility = Visibility.Visible;
                _SpecialCharacterTarget = "FIND";
            }
           
        }

        /// <summary>
        /// Same toggle as btnFindSpecial_Click; "REPLACE" sends inserts to the secondary box.
        /// </summary>
        private void btnReplaceSpecial_Click(object sender, RoutedEventArgs e)
        {
            if (bdSpecialCharacters.Visibility == Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
                _SpecialCharacterTarget = "";
            }
            else // this is !visible
            {
                bdSpecialCharacters.Visibility = Visibility.Visible;
                _SpecialCharacterTarget = "REPLACE";
            }
        }

        /// <summary>
        /// Same toggle, aimed at the single string box used by STRING actions.
        /// </summary>
        private void btnStringSpecial_Click(object sender, RoutedEventArgs e)
        {
            if (bdSpecialCharacters.Visibility == Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = Visibility.Collapsed;
                _SpecialCharacterTarget = "";
            }
            else // this is !visible
            {
                bdSpecialCharacters.Visibility = Visibility.Visible;
                _SpecialCharacterTarget = "STRING";
            }

        }

        /// <summary>
        /// Clicks on the surrounding layout close the popup without clearing
        /// _SpecialCharacterTarget; the next open sets it again.
        /// </summary>
        private void gdLayoutRoot_Click(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
        }

        private void spMDActionSelectListCol_MouseDown(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
        }

        private void spMDActionSelectValueCol_Click(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
        }

        private void gdMDActionSelectFormRow_Click(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
        }

        private void ActionSelectValueInputGird_MouseDown(object sender, MouseButtonEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Closes the popup and leaves the target as it is, like the layout click handlers.
        /// </summary>
        private void btnCloseSpecialKeys_Click(object sender, RoutedEventArgs e)
        {
            bdSpecialCharacters.Visibility = Visibility.Collapsed;
        }

        #endregion
    }
}
