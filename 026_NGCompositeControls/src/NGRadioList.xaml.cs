/*
 * Shows one parameter as a group of radio buttons, with optional dependent panels that are visible
 * only for the checked option. A caller passes a Parameter to the constructor and adds buttons
 * through AddRadioOption, whose index becomes each button's Tag. It then adds panels through
 * LoadDependetns, which hides panels that do not belong to the selected option. Checking a button
 * sets SelectedItem and SelectedIndex, switches the dependent panels by caption, and raises a
 * routed event with the old and new values, both looked up by position in the parameter's value
 * list. The title gets a trailing caret while the parameter's current value differs from its
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeltaLor;
using System.Windows.Media;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGRadioList.xaml
    /// </summary>
    public partial class NGRadioList : UserControl
    {
        /// <summary>
        /// Setting this runs CurrentObjectPropertyChanged, which refreshes the title and the
        /// tooltip from the new Parameter.
        /// </summary>
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(Parameter), typeof(NGRadioList), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(CurrentObjectPropertyChanged)));
        /// <summary>
        /// The default of -1 means no option is selected; LoadDependetns skips its visibility test
        /// while the value is -1. The change callback does nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(NGRadioList), new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(SelectedIndexPropertyChanged)));
        /// <summary>
        /// Assigned only in TempRadioButton_Checked, from the checked button's StoredItem.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(ParameterValue), typeof(NGRadioList), new UIPropertyMetadata(null));
        /// <summary>
        /// Turned on by EnableIDDisplay; the title's hover highlight and double-click handling act
        /// only while it is true.
        /// </summary>
        private bool isFromSearchBar = false;

        public delegate void PRGDefinitionIconClicked(Parameter CurrentParameter);
        /// <summary>
        /// Raised by a click on the description icon, with CurrentObject as the argument; nothing
        /// happens when there are no subscribers.
        /// </summary>
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;

        public NGRadioList(ref Parameter CreatingObject)
        {
            this.InitializeComponent();
            this.CurrentObject = CreatingObject;
            // The description icon is shown only when PRGDefinition is non-empty; a null Parameter
            // also leaves it collapsed.
            ImgParaDescription.Visibility = string.IsNullOrEmpty(CurrentObject?.PRGDefinition) ? Visibility.Collapsed : Visibility.Visible;
        }
        #region public functions

        /// <summary>
        /// Parses Value as an int and checks the first button whose Tag equals it; for example, "2"
        /// checks the button added with index 2. When no Tag matches, nothing changes. A
        /// non-numeric Value makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public void UpdateDisplayValue(string Value)
        {
            foreach (NGRadioButtonEmbedded item in this.icontRadioContainer.Items)
            {
                if (Convert.ToInt32(item.Tag) == Convert.ToInt32(Value))
                {
                    this.SelectedIndex = Convert.ToInt32(Value);
                    // In WPF, checking a button that was unchecked fires Checked, so
                    // TempRadioButton_Checked runs and raises the value-change event.
                    item.IsChecked = true;
                    // The caret depends on the Parameter's own current value, not on the Value
                    // passed in.
                    if (this.CurrentObject.DefaultValue.Value == this.CurrentObject.CurrentValue.Value)
                    {
                        tbkElementLabel.Text = this.CurrentObject.Title;
                    }
                    else
                    {
                        tbkElementLabel.Text = this.CurrentObject.Title + " ^";
                    }
                    break;
                }
            }
        }

        #endregion
        #region Public Properties
        public Parameter CurrentObject
        {
            get { return (Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGRadioList rlist = depObj as NGRadioList;
            if (rlist != null)
            {
                if (rlist.CurrentObject.DefaultValue.Value == rlist.CurrentObject.CurrentValue.Value)
                {
                    rlist.tbkElementLabel.Text = rlist.CurrentObject.Title;
                }
                else
                {
                    rlist.tbkElementLabel.Text = rlist.CurrentObject.Title + " ^";
                }

                // The tooltip is set only when the description contains something other than
                // whitespace.
                if (rlist.CurrentObject.Description.Trim().Length > 0)
                    rlist.icontRadioContainer.ToolTip = rlist.CurrentObject.Description;
                else
                    rlist.icontRadioContainer.ToolTip = null;
            }
        }
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }
        private static void SelectedIndexPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
        }
        public ParameterValue SelectedItem
        {
            get { return (ParameterValue)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        #endregion
        #region public methods
        /// <summary>
        /// The index passed in becomes the button's Tag and, when it is the current value,
        /// SelectedIndex. Options should be added before LoadDependetns so that SelectedIndex is
        /// already known.
        /// </summary>
        public void AddRadioOption(ParameterValue item, int loopcount)
        {
            this.icontRadioContainer.Items.Add(this.BuildRadioButton(item, loopcount));
        }

        /// <summary>
        /// Switches on search-bar mode: it shows the parameter ID and removes the description
        /// tooltip.
        /// </summary>
        public void EnableIDDisplay()
        {
            this.tblIDDisplay.Text = this.CurrentObject.ID;
            this.tblIDDisplay.Visibility = Visibility.Visible;
            this.icontRadioContainer.ToolTip = null;
            this.isFromSearchBar = true;
        }

        /// <summary>
        /// Each dependents panel is paired with a radio option by its caption, which is kept in the
        /// panel's ToolTip. A panel whose caption differs from the selected option starts
        /// collapsed. The test is skipped when SelectedIndex is -1, so with no option
        /// selected every panel stays visible until a button is checked.
        /// </summary>
        public void LoadDependetns(StackPanel dependents, string caption)
        {
            if (SelectedIndex >= 0)
            {
                // SelectedIndex is used directly as a position in Items, so it matches the
                // intended button only when each option's index equals the order in which it was
                // added.
                if (caption != ((NGRadioButtonEmbedded)icontRadioContainer.Items[SelectedIndex]).Content.ToString())
                    dependents.Visibility = Visibility.Collapsed;
            }
            // The caption kept in ToolTip is what TempRadioButton_Checked compares with a button's
            // Content.
            dependents.ToolTip = caption;
            spReadioListDependents.Children.Add(dependents);
        }
        #endregion
        #region private methods
        /// <summary>
        /// Builds one option button, checked when its value equals the parameter's current value.
        /// </summary>
        private NGRadioButtonEmbedded BuildRadioButton(ParameterValue NewItem, int Index)
        {
            NGRadioButtonEmbedded TempRadioButton = new NGRadioButtonEmbedded();
            TempRadioButton.Content = NewItem.Caption;
            if (NewItem.Value == this.CurrentObject.CurrentValue.Value)
            {
                TempRadioButton.IsChecked = true;
            }
            else
            {
                TempRadioButton.IsChecked = false;
            }

            // The Checked handler is attached only after IsChecked is set, so the initial check
            // does not raise the value-change event.
            TempRadioButton.Checked += new RoutedEventHandler(TempRadioButton_Checked);
            if (TempRadioButton.IsChecked == true)
            {

                this.SelectedIndex = Index;
            }
            TempRadioButton.Margin = new Thickness(0, 0, 0, 3);
            TempRadioButton.FocusVisualStyle = null;
            // Tag holds the index; UpdateDisplayValue, ResetToDefault and the Checked handler all
            // read it.
            TempRadioButton.Tag = Index;
            TempRadioButton.StoredItem = NewItem;
            return TempRadioButton;

        }
        /// <summary>
        /// Runs when the user or code checks a button. It records the selection, shows only the
        /// matching dependent panel, then finds the old and new values by position and raises the
        /// routed event.
        /// </summary>
        private void TempRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            int loopCount = -1;
            NGRadioButtonEmbedded source = sender as NGRadioButtonEmbedded;
            if (source != null)
            {
                SelectedItem = source.StoredItem;
                SelectedIndex = Convert.ToInt32(source.Tag);
                // The panel whose ToolTip caption equals the checked button's Content becomes
                // visible, and every other panel is collapsed.
                for (int i = 0; i < this.spReadioListDependents.Children.Count; i++)
                {
                    if (((StackPanel)this.spReadioListDependents.Children[i]).ToolTip.ToString() == source.Content.ToString())
                    {
                        this.spReadioListDependents.Children[i].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.spReadioListDependents.Children[i].Visibility = Visibility.Collapsed;
                    }
                }
            }
            // Finds the position of the current value in ParaValues. With values A, B and C and a
            // current value of B, loopCount ends at 1. When nothing matches, it ends at the last
            // position, 2. When ParaValues is empty, it stays at -1.
            foreach (ParameterValue item in CurrentObject.ParaValues.Values)
            {
                loopCount++;
                if (item.Value.Equals(CurrentObject.CurrentValue.Value))
                {
                    break;
                }
            }

            // loopCount is at least 0 exactly when ParaValues has entries, so the else branch is
            // reached only for an empty list.
            if (loopCount >= 0 && CurrentObject.ParaValues.Count > 0)
            {
                ParameterValue[] tempOptionsArray = new ParameterValue[CurrentObject.ParaValues.Count];
                CurrentObject.ParaValues.Values.CopyTo(tempOptionsArray, 0);
                // The values are copied to an array so they can be indexed. The old value is the
                // one at loopCount, and the new one is the one at SelectedIndex, so a Tag of 2
                // selects the third value.
                RaiseDynamicRoutedEvent(tempOptionsArray[loopCount].Value, tempOptionsArray[SelectedIndex].Value);
                // The caret reflects CurrentObject.CurrentValue as it stands after the event has
                // been raised.
                if (this.CurrentObject.DefaultValue.Value == this.CurrentObject.CurrentValue.Value)
                {
                    tbkElementLabel.Text = this.CurrentObject.Title;
                }
                else
                {
                    tbkElementLabel.Text = this.CurrentObject.Title + " ^";
                }
            }
            else
            {
                throw new ApplicationException(Properties.NGCompositeControlsRes.RadioListDataCurrupt_Message);
            }

        }
        /// <summary>
        /// Parses the default value as an int and checks the button whose Tag equals it, which can
        /// fire Checked and raise the event. It then stores the default as the current value and
        /// clears the caret.
        /// </summary>
        public void ResetToDefault()
        {
            int defaultKey = Convert.ToInt32(CurrentObject.DefaultValue.Value);
            foreach (NGRadioButtonEmbedded item in this.icontRadioContainer.Items)
            {
                if (Convert.ToInt32(item.Tag) == defaultKey)
                {
                    item.IsChecked = true;
                    break;
                }
            }
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
            tbkElementLabel.Text = this.CurrentObject.Title;

        }
        /// <summary>
        /// Builds the value-change arguments with the parameter ID. For parameters in a SYMBOLOGIES
        /// category it also adds a sub-category name, derived from the parameter's path, as
        /// UiControlName. It then raises PrimaryRoutedEvent from this control.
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
        /// event carries the TextBlock's DataContext as a ConfigSearchItem, or null when the
        /// DataContext is of another type.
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

        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            prgDefinitionIconClicked?.Invoke(CurrentObject);
        }

        #endregion

    }


    /// <summary>
    /// A radio button that also carries the ParameterValue it stands for; the Checked handler
    /// copies StoredItem into SelectedItem.
    /// </summary>
    public class NGRadioButtonEmbedded : RadioButton
    {
        public ParameterValue StoredItem;
    }
}
