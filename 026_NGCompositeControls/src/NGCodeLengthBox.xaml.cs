using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using MeltaLor;
using XCodersSpinnerControl;
using System.Globalization;

namespace NGCompositeControls
{
    public partial class NGCodeLengthBox : UserControl
    {
        /// <summary>
        /// Signature of the handler raised when one of the five description icons is clicked; it
        /// receives the Parameter of the length box that owns the icon.
        /// </summary>
        public delegate void PRGDefinitionIconClicked(Parameter CurrentParameter);

        /// <summary>
        /// Raised only when subscribed; icons 1 to 3 pass length 1's parameter, icons 4 and 5 pass
        /// length 2's.
        /// </summary>
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;

        /// <summary>
        /// Set by the Loaded handler; until then combo selection changes are ignored, and
        /// SetSelection's explicit ToggleVisibility call is what lays out the panels before load.
        /// </summary>
        private bool _IsLoaded;
        /// <summary>
        /// False until SetSelection or SetSelectionForVariants finishes; while false, the SwitchTo
        /// methods only change visibility and leave spinner values and bounds untouched.
        /// </summary>
        private bool _IsSelectionSet;
        /// <summary>
        /// Overall spinner bounds, with -1 meaning not yet captured; the selection methods copy
        /// them once from length 1's spinner, and ResetBoundaries later restores both spinners to
        /// them.
        /// </summary>
        private double _Min = -1;
        private double _Max = -1;

        /// <summary>
        /// Lengths read from the range boxes or passed to SetSelectionForVariants; they decide the
        /// combo index and are the values restored when the combo returns to the default option.
        /// </summary>
        private int _Length1;
        private int _Length2;

        /// <summary>
        /// Combo index chosen by SetSelection from the initial lengths, -1 until then;
        /// SetSelectionForVariants leaves it unchanged. When the combo returns to this index, the
        /// SwitchTo methods restore _Length1 and _Length2 instead of the parameter limits.
        /// </summary>
        private int DefaultSelection = -1;

        /// <summary>
        /// Set by SetIDDiplay; enables ID text updates, caption hover colouring and the
        /// double-click search event.
        /// </summary>
        private bool IsForSearch = false;

        /// <summary>
        /// Range boxes supplied through SetLength1Control; the selection, display and range methods
        /// dereference both, so both must be set first. Every step used to keep the two lengths
        /// apart comes from length 1's parameter.
        /// </summary>
        private NGRangeBox _NGRangeBoxLength1;
        private NGRangeBox _NGRangeBoxLength2;
        private Parameter currentObject;

       

        /// <summary>
        /// Hooks Loaded so that combo selection handling starts only once WPF raises that event.
        /// </summary>
        public NGCodeLengthBox()
        {
            InitializeComponent();
            Loaded += NGCodeLengthBox_Loaded;
        }

        #region Internals

        private void NGCodeLengthBox_Loaded(object sender, RoutedEventArgs e)
        {
            _IsLoaded = true;
        }

        #endregion

        #region Property (get) / Event

        /// <summary>
        /// Ignored before Loaded; afterwards lays out the new mode and, once a selection is set,
        /// re-seeds the spinners for it, then refreshes the caption marker.
        /// </summary>
        private void comLengthOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_IsLoaded) return;

            ToggleVisibility(comLengthOptions.SelectedIndex);
            this.CaretSymbol();
        }

        /// <summary>
        /// Lets callers check whether the option drop-down is open.
        /// </summary>
        public bool ComboIsDropped()
        {
            return comLengthOptions.IsDropDownOpen;
        }

        /// <summary>
        /// Appends " ^" to the caption when IsFactoryDefaults is false and strips it when true; the
        /// Contains checks keep it from doubling, e.g. "Length" becomes "Length ^" and stays so on
        /// repeated calls.
        /// </summary>
        public void CaretSymbol()
        {
            if (IsFactoryDefaults())
            {
                if (tbkElementLabel.Text.Contains(" ^"))
                {
                    tbkElementLabel.Text = tbkElementLabel.Text.Replace(" ^", null);
                }
            }
            else
            {
                if (!tbkElementLabel.Text.Contains(" ^"))
                {
                    tbkElementLabel.Text = tbkElementLabel.Text + " ^";
                }
            }
        }

        public int GetSelectedComboOption()
        {
            return comLengthOptions.SelectedIndex;
        }

        /// <summary>
        /// Pushes externally held values into the control: it sets the combo index, shows that
        /// mode's panels and captions directly, and writes each length only when its string is
        /// non-empty, so a null or empty string keeps the spinner's present value. Any exception is
        /// caught and ignored.
        /// </summary>
        public void UpdateDisplayValue(String Len1, String Len2, int ComboOption)
        {
            try
            {

                // When this changes the index after load, SelectionChanged runs ToggleVisibility
                // first, and the switch below then sets the same visibility again.
                comLengthOptions.SelectedIndex = ComboOption;

                switch (ComboOption)
                {
                    // None: both spinners are zeroed regardless of the strings passed.
                    case 0:
                        HideAllSpinners();
                        _NGRangeBoxLength1.spnDisplayValue.Value = 0;
                        _NGRangeBoxLength2.spnDisplayValue.Value = 0;
                        break;
                    // Range: the minimum and maximum captions and both spinners are shown.
                    case 1:
                        HideAllSpinners();

                        tbkMinLength.Visibility = Visibility.Visible;
                        tbkMaxLength.Visibility = Visibility.Visible;
                        spLenght1.Visibility = Visibility.Visible;
                        spLenght2.Visibility = Visibility.Visible;
                        if (!String.IsNullOrEmpty(Len1))
                            _NGRangeBoxLength1.UpdateDisplayValue(Len1);
                        if (!String.IsNullOrEmpty(Len2))
                            _NGRangeBoxLength2.UpdateDisplayValue(Len2);
                        break;
                    // Single length: only the first spinner and its caption are shown, and Len2 is
                    // ignored.
                    case 2:
                        HideAllSpinners();
                        spLenght1.Visibility = Visibility.Visible;
                        tbkLength.Visibility = Visibility.Visible;
                        if (!String.IsNullOrEmpty(Len1))
                            _NGRangeBoxLength1.UpdateDisplayValue(Len1);

                        break;

                    // Two discrete lengths: both spinners are shown, each with its own caption.
                    case 3:
                        HideAllSpinners();
                        tbkLengthTwo.Visibility = Visibility.Visible;
                        tbkLengthOne.Visibility = Visibility.Visible;
                        spLenght1.Visibility = Visibility.Visible;
                        spLenght2.Visibility = Visibility.Visible;
                        if (!String.IsNullOrEmpty(Len1))
                            _NGRangeBoxLength1.UpdateDisplayValue(Len1);
                        if (!String.IsNullOrEmpty(Len2))
                            _NGRangeBoxLength2.UpdateDisplayValue(Len2);
                        break;
                }
                CaretSymbol();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches on search mode and fills both ID text blocks from the range boxes' parameters,
        /// so both boxes must already be set. Later combo changes keep the ID texts matching the
        /// visible spinners.
        /// </summary>
        public void SetIDDiplay()
        {
            IsForSearch = true;
            tblIDDisplay.Text = _NGRangeBoxLength1.CurrentObject.ID;
            tblIDDisplay2.Text = _NGRangeBoxLength2.CurrentObject.ID;
            _NGRangeBoxLength1.HideToolTip();
            _NGRangeBoxLength2.HideToolTip();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// For indexes 0 to 3, collapses everything and then lets the matching SwitchTo method show
        /// and seed that mode's spinners. In search mode the ID texts follow, blank for a hidden
        /// spinner. Any other index leaves visibility unchanged.
        /// </summary>
        private void ToggleVisibility(int SelectedIndex)
        {
            switch (SelectedIndex)
            {
                case 0:
                    HideAllSpinners();
                    SwitchToNone();
                    if (IsForSearch)
                    {
                        tblIDDisplay.Text = "";
                        tblIDDisplay2.Text = "";
                    }
                    break;
                case 1:
                    HideAllSpinners();
                    SwitchToRange();
                    if (IsForSearch)
                    {
                        tblIDDisplay.Text = _NGRangeBoxLength1.CurrentObject.ID;
                        tblIDDisplay2.Text = _NGRangeBoxLength2.CurrentObject.ID;
                    }
                    break;
                case 2:
                    HideAllSpinners();
                    SwitchToDescreteOne();
                    if (IsForSearch)
                    {
                        tblIDDisplay.Text = _NGRangeBoxLength1.CurrentObject.ID;
                        tblIDDisplay2.Text = "";
                    }
                    break;
                case 3:
                    HideAllSpinners();
                    SwitchToDescreteTwo();
                    if (IsForSearch)
                    {
                        tblIDDisplay.Text = _NGRangeBoxLength1.CurrentObject.ID;
                        tblIDDisplay2.Text = _NGRangeBoxLength2.CurrentObject.ID;
                    }
                    break;
            }
        }

        /// <summary>
        /// Restores both spinners to the captured _Min and _Max so that bounds tightened in another
        /// mode do not carry over.
        /// </summary>
        private void ResetBoundaries()
        {
            _NGRangeBoxLength1.spnDisplayValue.LowerRange = _Min;
            _NGRangeBoxLength1.spnDisplayValue.UpperRange = _Max;

            _NGRangeBoxLength2.spnDisplayValue.LowerRange = _Min;
            _NGRangeBoxLength2.spnDisplayValue.UpperRange = _Max;
        }

        /// <summary>
        /// Like ResetBoundaries, but length 2's lower bound starts one step above _Min, e.g. _Min 0
        /// with step 1 gives 1, so length 2 cannot be zero in the two-discrete mode. If the step
        /// cannot be converted, the plain bounds are used.
        /// </summary>
        private void ResetBoundaries_TwoDescrete()
        {
            try
            {
                _NGRangeBoxLength1.spnDisplayValue.LowerRange = _Min;
                _NGRangeBoxLength1.spnDisplayValue.UpperRange = _Max;

                _NGRangeBoxLength2.spnDisplayValue.LowerRange = _Min + Convert.ToDouble(_NGRangeBoxLength1.CurrentObject.SpinnerStep, CultureInfo.InvariantCulture);
                _NGRangeBoxLength2.spnDisplayValue.UpperRange = _Max;
            }
            catch (Exception)
            {
                _NGRangeBoxLength1.spnDisplayValue.LowerRange = _Min;
                _NGRangeBoxLength1.spnDisplayValue.UpperRange = _Max;

                _NGRangeBoxLength2.spnDisplayValue.LowerRange = _Min;
                _NGRangeBoxLength2.spnDisplayValue.UpperRange = _Max;
            }

        }

        /// <summary>
        /// Zeroes both spinners, but only after a selection has been set.
        /// </summary>
        private void SwitchToNone()
        {
            if (_IsSelectionSet)
            {
                ResetBoundaries();
                _NGRangeBoxLength1.spnDisplayValue.Value = 0;
                _NGRangeBoxLength2.spnDisplayValue.Value = 0;
            }
        }

        private void SwitchToRange()
        {
            tbkMinLength.Visibility = Visibility.Visible;
            tbkMaxLength.Visibility = Visibility.Visible;
            spLenght1.Visibility = Visibility.Visible;
            spLenght2.Visibility = Visibility.Visible;

            if (_IsSelectionSet)
            {
                ResetBoundaries();
                // Back on the default option the initial lengths are restored. At any other time
                // the range opens to the parameters' full span, with length 1 at SpinnerMin and
                // length 2 at SpinnerMax.
                if (comLengthOptions.SelectedIndex == DefaultSelection)
                {
                    _NGRangeBoxLength1.UpdateDisplayValue(_Length1.ToString());
                    _NGRangeBoxLength2.UpdateDisplayValue(_Length2.ToString());
                }
                else
                {
                    _NGRangeBoxLength1.UpdateDisplayValue(_NGRangeBoxLength1.CurrentObject.SpinnerMin.ToString());
                    _NGRangeBoxLength2.UpdateDisplayValue(_NGRangeBoxLength2.CurrentObject.SpinnerMax.ToString());
                }
            }
        }

        private void SwitchToDescreteOne()
        {
            spLenght1.Visibility = Visibility.Visible;
            tbkLength.Visibility = Visibility.Visible;

            if (_IsSelectionSet)
            {
                ResetBoundaries();
                if (comLengthOptions.SelectedIndex == DefaultSelection)
                {
                    _NGRangeBoxLength1.UpdateDisplayValue(_Length1.ToString());
                    _NGRangeBoxLength2.UpdateDisplayValue(_Length2.ToString());
                }
                else
                {
                    _NGRangeBoxLength1.UpdateDisplayValue(_NGRangeBoxLength1.CurrentObject.SpinnerMin.ToString());
                    // A non-default single length puts length 1 at its minimum and copies length
                    // 1's current parameter value into length 2's parameter and display, so the
                    // pair satisfies the L1 == L2 case that the selection methods map to this
                    // option.
                    _NGRangeBoxLength2.CurrentObject.SetCurrentValue(_NGRangeBoxLength1.CurrentObject.CurrentValue.Value);
                    _NGRangeBoxLength2.UpdateDisplayValue(_NGRangeBoxLength1.CurrentObject.CurrentValue.Value);
                }
            }
        }

        /// <summary>
        /// Shows both spinners for two lengths with length 1 above length 2 and seeds their values;
        /// an error anywhere is caught and ignored.
        /// </summary>
        private void SwitchToDescreteTwo()
        {
            try
            {
                tbkLengthTwo.Visibility = Visibility.Visible;
                tbkLengthOne.Visibility = Visibility.Visible;
                spLenght1.Visibility = Visibility.Visible;
                spLenght2.Visibility = Visibility.Visible;

                if (_IsSelectionSet)
                {
                    ResetBoundaries_TwoDescrete();
                    if (comLengthOptions.SelectedIndex == DefaultSelection)
                    {
                        _NGRangeBoxLength1.UpdateDisplayValue(_Length1.ToString());
                        // A stored length 2 of zero falls below the one-step lower bound set just
                        // above, so it is shown as one step instead, e.g. step 1 gives 1.
                        if (_Length2 == 0)
                        {
                            int tempLength2 = _Length2 + _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                            _NGRangeBoxLength2.UpdateDisplayValue(tempLength2.ToString());
                            _NGRangeBoxLength2.spnDisplayValue.SetDownButtonState(Convert.ToInt32(_NGRangeBoxLength2.spnDisplayValue.Value));
                        }
                        else
                        {
                            _NGRangeBoxLength2.UpdateDisplayValue(_Length2.ToString());
                            _NGRangeBoxLength2.spnDisplayValue.SetDownButtonState(Convert.ToInt32(_NGRangeBoxLength2.spnDisplayValue.Value));
                        }
                    }
                    else
                    {

                        try
                        {
                            // A non-default entry spreads the pair: length 1 goes to its
                            // parameter's SpinnerMax and length 2 one step above its own
                            // SpinnerMin, e.g. min 0 with step 1 gives 1. If the conversion fails,
                            // length 2 falls back to SpinnerMin.
                            _NGRangeBoxLength1.UpdateDisplayValue(_NGRangeBoxLength1.CurrentObject.SpinnerMax.ToString());
                            _NGRangeBoxLength2.UpdateDisplayValue((Convert.ToDouble(_NGRangeBoxLength2.CurrentObject.SpinnerMin, CultureInfo.InvariantCulture) + _NGRangeBoxLength1.CurrentObject.SpinnerStep).ToString());
                            _NGRangeBoxLength2.spnDisplayValue.SetDownButtonState(Convert.ToInt32(_NGRangeBoxLength2.spnDisplayValue.Value));

                        }
                        catch (Exception)
                        {
                            _NGRangeBoxLength1.UpdateDisplayValue(_NGRangeBoxLength1.CurrentObject.SpinnerMax.ToString());
                            _NGRangeBoxLength2.UpdateDisplayValue(_NGRangeBoxLength2.CurrentObject.SpinnerMin.ToString());
                        }

                    }

                    // Re-tightens each spinner's bound against the other's new value so that
                    // length 2 stays below length 1.
                    UpdateRangesforL1();
                    UpdateRangesforL2();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Collapses all length captions and both spinner panels; each mode switch starts from
        /// here.
        /// </summary>
        private void HideAllSpinners()
        {
            tbkLength.Visibility = Visibility.Collapsed;
            tbkMinLength.Visibility = Visibility.Collapsed;
            tbkMaxLength.Visibility = Visibility.Collapsed;
            tbkLengthTwo.Visibility = Visibility.Collapsed;
            tbkLengthOne.Visibility = Visibility.Collapsed;
            spLenght1.Visibility = Visibility.Collapsed;
            spLenght2.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// True when both parameters hold their default values. For the single-length option,
        /// length 2 also passes when the stored _Length2 is zero, because a single length can be
        /// stored with length 2 at zero; this checks the field, not length 2's current value.
        /// </summary>
        public bool IsFactoryDefaults()
        {
            if (comLengthOptions.SelectedIndex == 2)
            {
                if (_NGRangeBoxLength1.CurrentObject.CurrentValue.Value == _NGRangeBoxLength1.CurrentObject.DefaultValue.Value && (_NGRangeBoxLength2.CurrentObject.CurrentValue.Value == _NGRangeBoxLength2.CurrentObject.DefaultValue.Value || _Length2 == 0))
                    return true;
                else
                    return false;
            }
            else if (_NGRangeBoxLength1.CurrentObject.CurrentValue.Value == _NGRangeBoxLength1.CurrentObject.DefaultValue.Value && _NGRangeBoxLength2.CurrentObject.CurrentValue.Value == _NGRangeBoxLength2.CurrentObject.DefaultValue.Value)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Find Length selction using Length1 and Length2 and set appropriatre Combination options
        /// Set Upper and Lower Boundries for Length1 and Length2.
        /// </summary>
        public void SetSelectionForVariants(List<String> Lengths)
        {
            // Requires a list of at least two entries that parse as integers. A single entry or
            // non-numeric text throws inside the try and the method stops there, keeping any field
            // already changed. Unlike SetSelection, it does not record DefaultSelection or call
            // ToggleVisibility, so panel layout here depends on SelectionChanged after load.
            if (Lengths != null && Lengths.Count > 0)
            {
                try
                {

                    // Overall bounds are captured from length 1's spinner only while _Min is still
                    // -1, which makes this the first call.
                    if (_Min.Equals(-1))
                    {
                        _Min = _NGRangeBoxLength1.spnDisplayValue.LowerRange;
                        _Max = _NGRangeBoxLength1.spnDisplayValue.UpperRange;
                    }

                    _Length1 = Convert.ToInt32(Lengths[0]);
                    _Length2 = Convert.ToInt32(Lengths[1]);

                    // A length outside the captured bounds is replaced by its parameter's default,
                    // and the parameter's current value is reset to that default too.
                    if (_Length1 > _Max || _Length1 < _Min)
                    {
                        _Length1 = Convert.ToInt32(_NGRangeBoxLength1.CurrentObject.DefaultValue.Value);
                        _NGRangeBoxLength1.CurrentObject.SetCurrentValue(_NGRangeBoxLength1.CurrentObject.DefaultValue.Value);
                    }
                    if (_Length2 > _Max || _Length2 < _Min)
                    {
                        _Length2 = Convert.ToInt32(_NGRangeBoxLength2.CurrentObject.DefaultValue.Value);
                        _NGRangeBoxLength2.CurrentObject.SetCurrentValue(_NGRangeBoxLength2.CurrentObject.DefaultValue.Value);
                    }

                    //Zero for both is invalid data, instead of throwing exception, setting the dropdown selection to first item, zero.
                    if (_Length1 == 0 && _Length2 == 0)
                    {
                        comLengthOptions.SelectedIndex = 0;
                    }
                    else if (_Length1 < _Length2)
                    {
                        // Range example: L1 3, L2 8 and step 1 give length 1 an upper bound of 7
                        // and length 2 a lower bound of 4, so the two cannot cross.
                        comLengthOptions.SelectedIndex = 1;
                        _NGRangeBoxLength1.spnDisplayValue.UpperRange = _Length2 - _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                        _NGRangeBoxLength2.spnDisplayValue.LowerRange = _Length1 + _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                    }
                    else if ((_Length1 > 0 && (_Length1 == _Length2 || _Length2 == 0)))
                    {
                        // Single length when L1 is positive and L2 equals it or is zero, e.g. 5/5
                        // or 5/0.
                        comLengthOptions.SelectedIndex = 2;
                        _NGRangeBoxLength1.spnDisplayValue.LowerRange = 1; //By Default Descrete values should start from 1.
                    }
                    else if (_Length2 < _Length1 && _Length2 != 0)
                    {
                        // Two discrete lengths when L2 is non-zero and below L1. With L1 10, L2 4
                        // and step 1, length 2's upper bound is 9, length 1's lower bound is 5,
                        // and length 2's lower bound is _Min + 1. Equal negative lengths match no
                        // branch and keep the previous index.
                        comLengthOptions.SelectedIndex = 3;
                        _NGRangeBoxLength2.spnDisplayValue.UpperRange = _Length1 - _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                        _NGRangeBoxLength1.spnDisplayValue.LowerRange = _Length2 + _NGRangeBoxLength1.CurrentObject.SpinnerStep;

                        _NGRangeBoxLength2.spnDisplayValue.LowerRange = _Min + Convert.ToDouble(_NGRangeBoxLength1.CurrentObject.SpinnerStep, CultureInfo.InvariantCulture);
                    }

                    // The spinners show the checked lengths, including any default substituted
                    // above.
                    _NGRangeBoxLength1.UpdateDisplayValue(_Length1.ToString());
                    _NGRangeBoxLength2.UpdateDisplayValue(_Length2.ToString());

                    if (comLengthOptions.SelectedIndex == 3)
                        _NGRangeBoxLength2.spnDisplayValue.SetDownButtonState(Convert.ToInt32(_NGRangeBoxLength2.spnDisplayValue.Value));

                    // From here on, combo changes also re-seed spinner values and bounds.
                    _IsSelectionSet = true;

                    // Same caption marker rule as CaretSymbol.
                    if (this.IsFactoryDefaults())
                    {
                        if (tbkElementLabel.Text.Contains(" ^"))
                        {
                            tbkElementLabel.Text = tbkElementLabel.Text.Replace(" ^", null);
                        }
                    }
                    else
                    {
                        if (!tbkElementLabel.Text.Contains(" ^"))
                        {
                            tbkElementLabel.Text = tbkElementLabel.Text + " ^";
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Find Length selction using Length1 and Length2 and set appropriatre Combination options
        /// Set Upper and Lower Boundries for Length1 and Length2.
        /// </summary>
        public void SetSelection()
        {
            // Same classification as SetSelectionForVariants, but the lengths come from _Length1
            // and _Length2 as read in SetLength1Control. The result is stored in DefaultSelection
            // so that returning to this option restores these lengths. Bounds here are computed
            // from the spinners' displayed values rather than from the fields.
            try
            {
                if (_Min.Equals(-1))
                {
                    _Min = _NGRangeBoxLength1.spnDisplayValue.LowerRange;
                    _Max = _NGRangeBoxLength1.spnDisplayValue.UpperRange;
                }

                if (_Length1 > _Max || _Length1 < _Min)
                {
                    _Length1 = Convert.ToInt32(_NGRangeBoxLength1.CurrentObject.DefaultValue.Value);
                    _NGRangeBoxLength1.CurrentObject.SetCurrentValue(_NGRangeBoxLength1.CurrentObject.DefaultValue.Value);
                }
                if (_Length2 > _Max || _Length2 < _Min)
                {
                    _Length2 = Convert.ToInt32(_NGRangeBoxLength2.CurrentObject.DefaultValue.Value);
                    _NGRangeBoxLength2.CurrentObject.SetCurrentValue(_NGRangeBoxLength2.CurrentObject.DefaultValue.Value);
                }

                //Zero for both is invalid data, instead of throwing exception, setting the dropdown selection to first item, zero.
                if (_Length1 == 0 && _Length2 == 0)
                {
                    comLengthOptions.SelectedIndex = 0;
                    DefaultSelection = 0;
                }
                else if (_Length1 < _Length2)
                {
                    DefaultSelection = 1;
                    comLengthOptions.SelectedIndex = 1;

                    // For example, length 2 showing 8 with step 1 limits length 1 to 7.
                    _NGRangeBoxLength1.spnDisplayValue.UpperRange = _NGRangeBoxLength2.spnDisplayValue.Value - _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                    _NGRangeBoxLength2.spnDisplayValue.LowerRange = _NGRangeBoxLength1.spnDisplayValue.Value + _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                }
                else if ((_Length1 > 0 && (_Length1 == _Length2 || _Length2 == 0)))
                {
                    DefaultSelection = 2;
                    _NGRangeBoxLength1.spnDisplayValue.LowerRange = 1; //By Default Descrete values should start from 1.
                    comLengthOptions.SelectedIndex = 2;
                }
                else if (_Length2 < _Length1 && _Length2 != 0)
                {
                    DefaultSelection = 3;
                    comLengthOptions.SelectedIndex = 3;

                    _NGRangeBoxLength2.spnDisplayValue.UpperRange = _NGRangeBoxLength1.spnDisplayValue.Value - _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                    _NGRangeBoxLength1.spnDisplayValue.LowerRange = _NGRangeBoxLength2.spnDisplayValue.Value + _NGRangeBoxLength1.CurrentObject.SpinnerStep;

                    // Here the step is converted with the current culture, while elsewhere the
                    // invariant culture is used.
                    _NGRangeBoxLength2.spnDisplayValue.LowerRange = _Min + Convert.ToDouble(_NGRangeBoxLength1.CurrentObject.SpinnerStep);
                    _NGRangeBoxLength2.spnDisplayValue.SetDownButtonState(Convert.ToInt32(_NGRangeBoxLength2.spnDisplayValue.Value));

                }

                // Called explicitly because the SelectionChanged handler returns early before
                // Loaded. On the first call _IsSelectionSet is still false, so only visibility
                // changes and the spinners keep their values.
                ToggleVisibility(comLengthOptions.SelectedIndex);
                _IsSelectionSet = true;

                if (this.IsFactoryDefaults())
                {
                    if (tbkElementLabel.Text.Contains(" ^"))
                    {
                        tbkElementLabel.Text = tbkElementLabel.Text.Replace(" ^", null);
                    }
                }
                else
                {
                    if (!tbkElementLabel.Text.Contains(" ^"))
                    {
                        tbkElementLabel.Text = tbkElementLabel.Text + " ^";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the control as length 1's box when index is 0 and as length 2's for any other
        /// index; a control that is not an NGRangeBox leaves that field null and nothing else
        /// happens. For a box, it subscribes to value changes, reads the current value into the
        /// matching length field, places the box in its panel and shows or collapses that length's
        /// description icons.
        /// </summary>
        public void SetLength1Control(UIElement control, byte index)
        {
            if (index == 0)
            {
                _NGRangeBoxLength1 = control as NGRangeBox;
                if (_NGRangeBoxLength1 != null)
                {
                    this.currentObject = _NGRangeBoxLength1.CurrentObject;

                    // Each value change of length 1 re-tightens length 2's bounds through
                    // UpdateRangesforL1.
                    _NGRangeBoxLength1.spnDisplayValue.ValueChanged += spnDisplayValue1_ValueChanged;

                    // Convert.ToInt32 throws on a non-numeric current value, and with no try here
                    // the exception reaches the caller.
                    _Length1 = Convert.ToInt32(_NGRangeBoxLength1.CurrentObject.CurrentValue.Value);
                    SetLength1Control(control);

                    // The description icons appear only when the parameter has a non-empty
                    // PRGDefinition.
                    if (!String.IsNullOrEmpty(_NGRangeBoxLength1.CurrentObject.PRGDefinition))
                    {
                        this.ImgParaDescription.Visibility = System.Windows.Visibility.Visible;
                        ImgParaDescription2.Visibility = System.Windows.Visibility.Visible;
                        ImgParaDescription3.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        this.ImgParaDescription.Visibility = System.Windows.Visibility.Collapsed;
                        ImgParaDescription2.Visibility = System.Windows.Visibility.Collapsed;
                        ImgParaDescription3.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
            else
            {
                _NGRangeBoxLength2 = control as NGRangeBox;
                if (_NGRangeBoxLength2 != null)
                {
                    this.currentObject = _NGRangeBoxLength2.CurrentObject;
                    _NGRangeBoxLength2.spnDisplayValue.ValueChanged += new Spinner.ValueChangedDelegate(spnDisplayValue2_ValueChanged);

                    _Length2 = Convert.ToInt32(_NGRangeBoxLength2.CurrentObject.CurrentValue.Value);
                    SetLength2Control(control);

                    if (!String.IsNullOrEmpty(_NGRangeBoxLength2.CurrentObject.PRGDefinition))
                    {
                        ImgParaDescription4.Visibility = System.Windows.Visibility.Visible;
                        ImgParaDescription5.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        ImgParaDescription4.Visibility = System.Windows.Visibility.Collapsed;
                        ImgParaDescription5.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
        }

        void spnDisplayValue1_ValueChanged(object sender, double Value)
        {
            UpdateRangesforL1();
        }

        void spnDisplayValue2_ValueChanged(object sender, double Value)
        {
            UpdateRangesforL2();
        }

        /// <summary>
        /// Keeps length 2 consistent with a changed length 1 for the current option, then refreshes
        /// the caption marker; any error is caught and ignored.
        /// </summary>
        private void UpdateRangesforL1()
        {
            try
            {
                // Range: length 2's minimum follows one step above length 1, e.g. length 1 at 5
                // with step 1 makes 6 the lowest length 2.
                if (comLengthOptions.SelectedIndex == 1)
                {
                    _NGRangeBoxLength2.spnDisplayValue.LowerRange = _NGRangeBoxLength1.spnDisplayValue.Value + _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                }
                else if (comLengthOptions.SelectedIndex == 2)
                {
                    // When the user picks the single length, length 2 mirrors length 1; when
                    // single length was the initial option, length 2 is left as loaded.
                    if (comLengthOptions.SelectedIndex != DefaultSelection)
                    {
                        _NGRangeBoxLength2.spnDisplayValue.Value = _NGRangeBoxLength1.spnDisplayValue.Value;
                    }
                }
                else if (comLengthOptions.SelectedIndex == 3)
                {
                    //If(x<L1) L2 cannot contain 0 value.
                    if (_NGRangeBoxLength1.spnDisplayValue.Value != 0)
                    {
                        // Two discrete lengths: length 2 must stay one step below length 1, e.g.
                        // 10 gives 9.
                        _NGRangeBoxLength2.spnDisplayValue.UpperRange = _NGRangeBoxLength1.spnDisplayValue.Value - _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                    }
                    else
                    {
                        // With length 1 at zero, length 2's upper bound becomes 0.
                        _NGRangeBoxLength2.spnDisplayValue.UpperRange = 0;
                    }
                }

                CaretSymbol();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counterpart of UpdateRangesforL1 for changes to length 2; it has no try, so an exception
        /// here reaches the spinner's ValueChanged caller.
        /// </summary>
        private void UpdateRangesforL2()
        {
            if (comLengthOptions.SelectedIndex == 1)
            {
                //If(y>L2) L1 cannot contain 0 value.
                if (_NGRangeBoxLength2.spnDisplayValue.Value != 0)
                {
                    // Range: length 1's maximum follows one step below length 2, e.g. 8 gives 7,
                    // and a zero length 2 caps length 1 at 0.
                    _NGRangeBoxLength1.spnDisplayValue.UpperRange = _NGRangeBoxLength2.spnDisplayValue.Value - _NGRangeBoxLength1.CurrentObject.SpinnerStep;
                }
                else
                {
                    _NGRangeBoxLength1.spnDisplayValue.UpperRange = 0;
                }
            }
            else if (comLengthOptions.SelectedIndex == 3)
            {
                // Two discrete lengths: length 1's minimum sits one step above length 2, e.g. 4
                // gives 5.
                _NGRangeBoxLength1.spnDisplayValue.LowerRange = _NGRangeBoxLength2.spnDisplayValue.Value + _NGRangeBoxLength1.CurrentObject.SpinnerStep;
            }

            CaretSymbol();
        }

        /// <summary>
        /// Gives the box a fixed negative left margin, hides its own label and makes it the only
        /// child of the length 1 panel; a control that is not an NGRangeBox is placed without these
        /// changes.
        /// </summary>
        public void SetLength1Control(UIElement control)
        {
            if (control as NGRangeBox != null)
            {
                NGRangeBox Temp = (control as NGRangeBox);
                Temp.Margin = new Thickness(-113, 0, 0, 0);
                Temp.HideLabel();
            }
            spLenght1.Children.Clear();
            spLenght1.Children.Add(control);
        }

        /// <summary>
        /// Same as SetLength1Control, but for the length 2 panel and with its own left margin.
        /// </summary>
        public void SetLength2Control(UIElement control)
        {
            if (control as NGRangeBox != null)
            {
                NGRangeBox Temp = (control as NGRangeBox);
                Temp.Margin = new Thickness(-108, 0, 0, 0);
                Temp.HideLabel();
            }
            spLenght2.Children.Clear();
            spLenght2.Children.Add(control);
        }

        /// <summary>
        /// Replaces the caption, dropping any " ^" marker until the next refresh.
        /// </summary>
        public void SetSelectorCaption(String caption)
        {
            tbkElementLabel.Text = caption;
        }

        #endregion

        /// <summary>
        /// Hover colouring applies only in search mode.
        /// </summary>
        private void tbkElementLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            if(IsForSearch)
                tbkElementLabel.Foreground = new SolidColorBrush(Colors.DodgerBlue);
        }

        private void tbkElementLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (IsForSearch)
                tbkElementLabel.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Each of the five icon handlers raises prgDefinitionIconClicked only when it has a
        /// subscriber.
        /// </summary>
        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if(prgDefinitionIconClicked!=null)
                prgDefinitionIconClicked(_NGRangeBoxLength1.CurrentObject);
        }

        private void ImgParaDescription2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (prgDefinitionIconClicked != null)
                prgDefinitionIconClicked(_NGRangeBoxLength1.CurrentObject);
        }

        private void ImgParaDescription3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (prgDefinitionIconClicked != null)
                prgDefinitionIconClicked(_NGRangeBoxLength1.CurrentObject);
        }

        /// <summary>
        /// Icons 4 and 5 belong to length 2 and pass its parameter.
        /// </summary>
        private void ImgParaDescription4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (prgDefinitionIconClicked != null)
                prgDefinitionIconClicked(_NGRangeBoxLength2.CurrentObject);
        }

        private void ImgParaDescription5_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (prgDefinitionIconClicked != null)
                prgDefinitionIconClicked(_NGRangeBoxLength2.CurrentObject);
        }

        /// <summary>
        /// In search mode, a click with ClickCount above one on the caption raises
        /// SearchDoubleClickRoutedEvent from this control. The event carries the caption's
        /// DataContext as ConfigSearchItem, which is null if it is another type. Single clicks,
        /// clicks outside search mode and senders that are not TextBlocks raise nothing.
        /// </summary>
        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsForSearch && e.ClickCount>1)
            {
                NGDynamicRoutedEventArgs Arg = new NGDynamicRoutedEventArgs();
                TextBlock parent = sender as TextBlock;
                if (parent != null)
                {
                    ConfigSearchItem CA = parent.DataContext as ConfigSearchItem;
                    Arg.EnumeratedValue = CA;
                    Arg.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                    this.RaiseEvent(Arg);
                }
            }
        }
    }
}
