/*
 * Shows one numeric parameter as a spinner. Its minimum, maximum, step and value are parsed with
 * the invariant culture from a Parameter, and the title is marked with a caret when the value
 * differs from the default. Setting CurrentObject configures the spinner, and changes after load
 * raise a routed event with the old and new values as invariant-culture strings.
 * SetValuesForPrefSymbol turns the box into a preferred-symbol timing box: it builds its own
 * Parameter from PreferredSymbolData, and its changes go through a separate PS-CODE-LIST event,
 * with isPSChanged tracking whether the value differs from the default. EnableIDDisplay switches
 * on search-bar mode, which shows the ID and enables the title highlight and double-click.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using MeltaLor;
using System.Globalization;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGRangeBox.xaml
    /// </summary>
    public partial class NGRangeBox : UserControl
    {

        /// <summary>
        /// Setting this runs CurrentObjectPropertyChanged, which configures the spinner, title,
        /// tooltip and inline help.
        /// </summary>
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(Parameter), typeof(NGRangeBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(CurrentObjectPropertyChanged)));
        public delegate void PRGDefinitionIconClicked(Parameter CurrentParameter);
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;

        /// <summary>
        /// Set true only at the end of SetValuesForPrefSymbol. It selects the preferred-symbol
        /// event path and the result of IsPSDefault.
        /// </summary>
        private bool IsPreferredSymbolRangeBox = false;
        /// <summary>
        /// This field is static, so a single flag is shared by every NGRangeBox: after one
        /// preferred-symbol box has handled Loaded, no other box repeats the reload.
        /// </summary>
        private static bool isLoaded = false;
        /// <summary>
        /// True while the preferred-symbol value differs from its default. UpdateDisplayValue and
        /// spinner changes keep it up to date, and IsPSDefault reads it.
        /// </summary>
        private bool isPSChanged = false;
        private bool isFromSearchBar = false;
        /// <summary>
        /// Holds the timing value chosen by SetValuesForPrefSymbol, so that Rangebox_Loaded can
        /// show it again.
        /// </summary>
        private string PrioritizationValue = "0";


        /// <summary>
        /// Leaves CurrentObject null until a caller sets it or calls SetValuesForPrefSymbol.
        /// </summary>
        public NGRangeBox()
        {
            this.InitializeComponent();
        }
        public NGRangeBox(ref Parameter CreatingObject)
        {
            this.InitializeComponent();
            this.CurrentObject = CreatingObject;
            ImgParaDescription.Visibility = string.IsNullOrEmpty(CurrentObject?.PRGDefinition) ? Visibility.Collapsed : Visibility.Visible;
        }

        public void EnableIDDisplay()
        {
            this.tblIDDisplay.Text = this.CurrentObject.ID;
            this.tblIDDisplay.Visibility = Visibility.Visible;
            // Hides the description tooltip on the spinner and switches on search-bar mode.
            this.HideToolTip();
            this.isFromSearchBar = true;
        }
        public void HideToolTip()
        {
            this.spnDisplayValue.ToolTip = null;
        }
        /// <summary>
        /// Parses value with the invariant culture, so "1.5" gives 1.5, and shows it in the
        /// spinner. Null or empty text is ignored. Any exception, such as one from text that does
        /// not parse, is swallowed and leaves the display unchanged. The caret and isPSChanged
        /// follow the Parameter's default and current values, not the text passed in.
        /// </summary>
        public void UpdateDisplayValue(string value)
        {
            try
            {
                if (!(string.IsNullOrEmpty(value)))
                {
                    this.spnDisplayValue.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    if (this.CurrentObject != null)
                    {
                        if (this.CurrentObject.DefaultValue.Value == this.CurrentObject.CurrentValue.Value)
                        {
                            tbkElementLabel.Text = this.CurrentObject.Title;
                            this.isPSChanged = false;
                        }
                        else
                        {
                            tbkElementLabel.Text = this.CurrentObject.Title + " ^";
                            this.isPSChanged = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        #region Public Properties
        public Parameter CurrentObject
        {
            get { return (Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        /// <summary>
        /// A failure in any step is swallowed, and the steps after it are skipped. For example, an
        /// unparsable SpinnerStep leaves the value, title and tooltip as they were.
        /// </summary>
        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGRangeBox rBox = depObj as NGRangeBox;
            if (rBox != null)
            {
                try
                {
                    rBox.spnDisplayValue.LowerRange = Convert.ToDouble(rBox.CurrentObject.SpinnerMin, CultureInfo.InvariantCulture);
                    rBox.spnDisplayValue.UpperRange = Convert.ToDouble(rBox.CurrentObject.SpinnerMax, CultureInfo.InvariantCulture);
                    rBox.spnDisplayValue.IncrememtAmount = Convert.ToDouble(rBox.CurrentObject.SpinnerStep, CultureInfo.InvariantCulture);
                    rBox.spnDisplayValue.Value = Convert.ToDouble(rBox.CurrentObject.CurrentValue.Value, CultureInfo.InvariantCulture);
                    if (rBox.CurrentObject.DefaultValue.Value == rBox.CurrentObject.CurrentValue.Value)
                    {
                        rBox.tbkElementLabel.Text = rBox.CurrentObject.Title;
                    }
                    else
                    {
                        rBox.tbkElementLabel.Text = rBox.CurrentObject.Title + " ^";
                    }

                    if (rBox.CurrentObject.Description.Trim().Length > 0)
                        rBox.spnDisplayValue.ToolTip = rBox.CurrentObject.Description;
                    else
                        rBox.spnDisplayValue.ToolTip = null;


                    // Inline help is shown only for non-blank text; nothing here hides it again
                    // once it is shown.
                    if (rBox.CurrentObject.InlineInfo != null && rBox.CurrentObject.InlineInfo.Trim().Length > 0)
                    {
                        rBox.tbkInlineHelp.Visibility = Visibility.Visible;
                        rBox.tbkInlineHelp.Text = rBox.CurrentObject.InlineInfo;
                    }
                }
                catch (Exception)
                {

                }
            }
        }
        #endregion


        /// <summary>
        /// Reacts only after the control is loaded, checked through the framework's IsLoaded and
        /// not the static flag, so spinner changes made during setup raise no event.
        /// </summary>
        private void spnDisplayValue_ValueChanged(object sender, double Value)
        {
            if (this.IsLoaded)
            {
                string OldValue = this.CurrentObject.CurrentValue.Value;
                if (this.IsPreferredSymbolRangeBox)
                {
                    // The new value is formatted with the invariant culture, matching the
                    // parsing used elsewhere.
                    this.RaiseDynamicRoutedEventPS(OldValue, Value.ToString(CultureInfo.InvariantCulture));
                    // The preferred-symbol path compares the default with the new spinner value,
                    // because this method does not change CurrentValue itself.
                    if (this.CurrentObject.DefaultValue.Value == Value.ToString(CultureInfo.InvariantCulture))
                    {
                        tbkElementLabel.Text = this.CurrentObject.Title;
                        this.isPSChanged = false;
                    }
                    else
                    {
                        tbkElementLabel.Text = this.CurrentObject.Title + " ^";
                        this.isPSChanged = true;
                    }

                }
                else
                {
                    this.RaiseDynamicRoutedEvent(OldValue, Value.ToString(CultureInfo.InvariantCulture));
                    // The ordinary path compares the default with CurrentObject.CurrentValue,
                    // which this method does not update.
                    if (this.CurrentObject.DefaultValue.Value == this.CurrentObject.CurrentValue.Value)
                    {
                        tbkElementLabel.Text = this.CurrentObject.Title;
                    }
                    else
                    {
                        tbkElementLabel.Text = this.CurrentObject.Title + " ^";
                    }
                }
            }
        }


        #region public methods
        /// <summary>
        /// Only a preferred-symbol box can report a non-default value; isPSChanged is set by
        /// UpdateDisplayValue and by spinner changes.
        /// </summary>
        public bool IsPSDefault()
        {
            if (this.IsPreferredSymbolRangeBox)
            {
                if (this.isPSChanged)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Moves the spinner to the default, then stores the default as the parameter's current
        /// value. The title is not refreshed here.
        /// </summary>
        public void ResetToDefault()
        {
            this.spnDisplayValue.Value = Convert.ToDouble(CurrentObject.DefaultValue.Value, CultureInfo.InvariantCulture);
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
        }

        #endregion



        #region private methods
        /// <summary>
        /// Builds the value-change arguments with the parameter ID. For parameters in a SYMBOLOGIES
        /// category it adds a sub-category name from the parameter's path. It then raises
        /// PrimaryRoutedEvent from this control.
        /// </summary>
        private void RaiseDynamicRoutedEvent(string OldValue, string NewValue)
        {
            NGDynamicRoutedEventArgs TempDynmicRoutedEventArgs = new NGDynamicRoutedEventArgs();
            TempDynmicRoutedEventArgs.NewValue = NewValue;
            TempDynmicRoutedEventArgs.PreviousValue = OldValue;
            TempDynmicRoutedEventArgs.ParamID = this.CurrentObject.ID;
            NGDOMParser parser = new NGDOMParser();

            if (this.CurrentObject.ScannerParameterGroup.CategoryName.Contains("SYMBOLOGIES"))
            {

                TempDynmicRoutedEventArgs.UiControlName = parser.GetSymbologyElementSubCategory(this.CurrentObject.AbsolutePath);
            }

            TempDynmicRoutedEventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(TempDynmicRoutedEventArgs);
        }

        /// <summary>
        /// Raises the preferred-symbol variant, marked PS-CODE-LIST and PS_TIMING_CHANGED. It reads
        /// nothing from CurrentObject, so no parameter ID or category is sent.
        /// </summary>
        private void RaiseDynamicRoutedEventPS(string OldValue, string NewValue)
        {
            NGDynamicRoutedEventArgs TempDynmicRoutedEventArgs = new NGDynamicRoutedEventArgs();
            TempDynmicRoutedEventArgs.UiControlType = "PS-CODE-LIST";
            TempDynmicRoutedEventArgs.NewValue = NewValue;
            TempDynmicRoutedEventArgs.PreviousValue = OldValue;
            TempDynmicRoutedEventArgs.EnumeratedValue = GlobalEnumerations.PreferredSymbolActions.PS_TIMING_CHANGED;
            TempDynmicRoutedEventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(TempDynmicRoutedEventArgs);
        }

        #endregion

        #region Setting Preferred Symbol specific parameters
        /// <summary>
        /// Builds a Parameter for the timing from PreferredSymbolData and assigns it to
        /// CurrentObject, whose callback sets the spinner limits and value. UpdateDisplayValue then
        /// sets isPSChanged from the default and current values. The preferred-symbol flag is set
        /// last.
        /// </summary>
        public void SetValuesForPrefSymbol(string title, PreferredSymbolData PrefSymbol)
        {
            Parameter runtimeParam = new Parameter();
            runtimeParam.DefaultValue = new ParameterValue("PrefSymbol Def Value", PrefSymbol.DefaultPrioritizationTime.ToString());
            runtimeParam.CurrentValue = new ParameterValue("PrefSymbol Curr Value", PrefSymbol.PriorotizationTime.ToString());
            runtimeParam.Title = title + " (ms)";
            runtimeParam.SpinnerMax = PrefSymbol.MaxPrioritizationTime;
            runtimeParam.SpinnerMin = PrefSymbol.MinPrioritizationTime;
            runtimeParam.SpinnerStep = PrefSymbol.IncrementPrioritizationTime;
            // A stored time of "0" falls back to the default, so with a default of 500 the box
            // shows 500 and starts unchanged.
            if (runtimeParam.CurrentValue.Value == "0")
                runtimeParam.CurrentValue.Value = runtimeParam.DefaultValue.Value;
            PrioritizationValue = runtimeParam.CurrentValue.Value;
            CurrentObject = runtimeParam;
            ImgParaDescription.Visibility = string.IsNullOrEmpty(CurrentObject?.PRGDefinition) ? Visibility.Collapsed : Visibility.Visible;
            UpdateDisplayValue(PrioritizationValue);
            IsPreferredSymbolRangeBox = true;
        }

        private void Rangebox_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows PrioritizationValue again on the first Loaded of a preferred-symbol box; the
            // shared static flag blocks the same reload in later boxes.
            if (!isLoaded && IsPreferredSymbolRangeBox)
            {
                isLoaded = true;
                UpdateDisplayValue(PrioritizationValue);
            }
        }

        public void HideSpinner()
        {
            spnDisplayValue.Visibility = System.Windows.Visibility.Collapsed;
        }

        public void setMargin(int left, int top, int right, int bottom)
        {
            LayoutRoot.Margin = new Thickness(left, top, right, bottom);
        }
        /// <summary>
        /// Hides the title, inline help and ID; ShowLabel restores the title and ID but not the
        /// inline help.
        /// </summary>
        public void HideLabel()
        {
            tbkElementLabelMain.Visibility = Visibility.Collapsed;
            tbkInlineHelp.Visibility = Visibility.Collapsed;
            tblIDDisplay.Visibility = Visibility.Collapsed;
        }
        #endregion

        public void ShowLabel()
        {
            this.tbkElementLabelMain.Visibility = Visibility.Visible;
            this.tblIDDisplay.Visibility = Visibility.Visible;
        }



        /// <summary>
        /// Highlights the title on hover only in search-bar mode; MouseLeave restores black.
        /// </summary>
        private void tbkElementLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.isFromSearchBar)
            {
                this.tbkElementLabel.Foreground = Brushes.DodgerBlue;
            }
        }
        private void tbkElementLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.isFromSearchBar)
            {
                this.tbkElementLabel.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// In search-bar mode, a double-click on the title raises SearchDoubleClickRoutedEvent. The
        /// event carries the TextBlock's DataContext as a ConfigSearchItem, or null when it is of
        /// another type.
        /// </summary>
        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.isFromSearchBar)
            {
                if (e.ClickCount > 1)
                {

                    NGDynamicRoutedEventArgs TempDynmicRoutedEventArgs = new NGDynamicRoutedEventArgs();
                    TextBlock txtBlock = sender as TextBlock;
                    if (txtBlock != null)
                    {
                        ConfigSearchItem si = txtBlock.DataContext as ConfigSearchItem;
                        TempDynmicRoutedEventArgs.EnumeratedValue = si;
                        TempDynmicRoutedEventArgs.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                        this.RaiseEvent(TempDynmicRoutedEventArgs);
                    }
                }
            }
        }
        /// <summary>
        /// Passes CurrentObject to subscribers of prgDefinitionIconClicked; nothing happens when
        /// there are none.
        /// </summary>
        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            prgDefinitionIconClicked?.Invoke(CurrentObject);
        }
    }
}
