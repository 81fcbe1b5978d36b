/*
 * Shows one parameter as a labelled drop-down whose items are the captions of the parameter's
 * values, and reports each selection change upward as a routed event carrying the previous and new
 * values. Assigning CurrentObject, which the constructor does, fills the label, tooltip and inline
 * help. Items are then added one at a time by AddComboOption, and dependent panels by
 * LoadDependetns. Each panel's caption is later matched against the selected item, so only the
 * matching panel is shown. A title ending in " ^" marks a parameter whose current value differs
 * from its default. EnableIDDisplay switches the control into a search-result mode, where the
 * label highlights on hover and a double-click raises a search event.
 */
using DorriLia;
using NGCompositeControls.Properties;
using MeltaLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGComboBox.xaml
    /// </summary>
    public partial class NGComboBox : UserControl
    {
        public NGComboBox(ref MeltaLor.Parameter CreatingObject)
        {
            InitializeComponent();
            // When CreatingObject is not null, setting the dependency property runs
            // CurrentObjectPropertyChanged. The label, tooltip and inline help are therefore
            // filled before the description icon is shown or hidden below.
            this.CurrentObject = CreatingObject;
            ImgParaDescription.Visibility = !string.IsNullOrEmpty(this.CurrentObject?.PRGDefinition) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Raised by the description icon's click handler with CurrentObject as the argument.
        /// </summary>
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;

        public delegate void PRGDefinitionIconClicked(MeltaLor.Parameter CurrentParameter);

        /// <summary>
        /// Set only by EnableIDDisplay; it gates the hover colouring and the double-click search
        /// event.
        /// </summary>
        bool isFromSearchBar = false;

        public void EnableIDDisplay()
        {
            this.tblIDDisplay.Text = this.CurrentObject.ID;
            this.tblIDDisplay.Visibility = System.Windows.Visibility.Visible;
            // This replaces the description tooltip set from CurrentObject; a later CurrentObject
            // assignment sets it again.
            comDisplayValues.ToolTip = null;
            this.isFromSearchBar = true;
        }

        /// <summary>
        /// Chnages the value dynamically
        /// </summary>
        /// <param name="Value"></param>
        public void UpdateDisplayValue(String Value)
        {
            // Value is parsed as an item position and is not matched against value strings: "2"
            // selects the third added caption. A non-numeric string makes Convert.ToInt32 throw
            // FormatException. Changing the index raises comDisplayValues_SelectionChanged, which
            // sends the routed event.
            this.comDisplayValues.SelectedIndex = Convert.ToInt32(Value);
            // The marker is decided from CurrentObject's stored values, which this method does not
            // change.
            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
            {
                this.tbkElementLabel.Text = this.CurrentObject.Title;
            }
            else
            {
                this.tbkElementLabel.Text = this.CurrentObject.Title + " ^";
            }
        }

        public MeltaLor.Parameter CurrentObject
        {
            get { return (MeltaLor.Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }
        /// <summary>
        /// Registered with a change callback, so each new Parameter refreshes the label, tooltip
        /// and inline help.
        /// </summary>
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register(
    "CurrentObject", typeof(MeltaLor.Parameter), typeof(NGComboBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, CurrentObjectPropertyChanged));

        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            if (depObj as NGComboBox != null)
            {
                if (((NGComboBox)depObj).CurrentObject.DefaultValue.Value == ((NGComboBox)depObj).CurrentObject.CurrentValue.Value)
                    ((NGComboBox)depObj).tbkElementLabel.Text = ((NGComboBox)depObj).CurrentObject.Title;
                else
                    ((NGComboBox)depObj).tbkElementLabel.Text = ((NGComboBox)depObj).CurrentObject.Title + " ^";

                // A description that is all whitespace counts as none and removes the tooltip.
                if (((NGComboBox)depObj).CurrentObject.Description.Trim().Length != 0)
                    (((NGComboBox)depObj)).comDisplayValues.ToolTip = ((NGComboBox)depObj).CurrentObject.Description;
                else
                    (((NGComboBox)depObj)).comDisplayValues.ToolTip = null;

                // Inline help is only ever made visible here. A null or blank InlineInfo leaves
                // the help's visibility and text as they were.
                if (((NGComboBox)depObj).CurrentObject.InlineInfo != null)
                    if (((NGComboBox)depObj).CurrentObject.InlineInfo.Trim().Length > 0)
                    {
                        ((NGComboBox)depObj).tbkInlineHelp.Visibility = Visibility.Visible;
                        ((NGComboBox)depObj).tbkInlineHelp.Text = ((NGComboBox)depObj).CurrentObject.InlineInfo;
                    }
            }
        }

        /// <summary>
        /// loopcount is used directly as SelectedIndex when the item's value equals the current
        /// value, so it must be the position this caption takes in the list. Setting the index
        /// raises SelectionChanged.
        /// </summary>
        public void AddComboOption(MeltaLor.ParameterValue item, int loopcount)
        {
            comDisplayValues.Items.Add(item.Caption);
            // Every call writes the same name, built from the parameter ID.
            comDisplayValues.Name = "cmboxCtrl_" + CurrentObject.ID;
            if (CurrentObject.CurrentValue.Value == item.Value)
                comDisplayValues.SelectedIndex = loopcount;
        }

        /// <summary>
        /// The caption is kept in the panel's ToolTip and serves as the key that
        /// comDisplayValues_SelectionChanged compares with the selected item. A panel whose caption
        /// is not the current selection starts collapsed.
        /// </summary>
        public void LoadDependetns(System.Windows.Controls.StackPanel dependents, string caption)
        {
            if (caption != comDisplayValues.SelectedItem.ToString())
                dependents.Visibility = Visibility.Collapsed;
            dependents.ToolTip = caption;
            spComboBoxDependents.Children.Add(dependents);
        }

        public bool IsDropped()
        {
            return comDisplayValues.IsDropDownOpen;
        }

        private void comDisplayValues_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shows each dependent panel whose ToolTip is the selected item and collapses the
            // rest. Both operands are typed object, so == compares references.
            for (int i = 0; i < spComboBoxDependents.Children.Count; i++)
            {
                StackPanel dependentPanel = spComboBoxDependents.Children[i] as StackPanel;
                if (dependentPanel != null && dependentPanel.ToolTip == comDisplayValues.SelectedItem)
                {
                    spComboBoxDependents.Children[i].Visibility = Visibility.Visible;
                    continue;
                }
                spComboBoxDependents.Children[i].Visibility = Visibility.Collapsed;
            }
            // Finds the position of the stored current value among ParaValues. With values A, B, C
            // and current B, the loop stops at 1. With no match it ends at Count - 1, and with no
            // values it stays -1.
            int loopCount = -1;
            foreach (MeltaLor.ParameterValue item in CurrentObject.ParaValues.Values)
            {
                loopCount++;
                if (item.Value.Equals(CurrentObject.CurrentValue.Value))
                    break;
            }

            if (loopCount >= 0 && CurrentObject.ParaValues.Count > 0)
            {
                // The values are copied to an array so both positions can be indexed.
                // SelectedIndex is used as a position in the same order in which the captions were
                // added.
                MeltaLor.ParameterValue[] TempValues = new MeltaLor.ParameterValue[CurrentObject.ParaValues.Count];
                CurrentObject.ParaValues.Values.CopyTo(TempValues, 0);
                string PreviousValue = TempValues[loopCount].Value;
                string NewValue = TempValues[comDisplayValues.SelectedIndex].Value;
                // CurrentObject is not updated here; the event carries both values to its handler.
                RaiseDynamicRoutedEvent(PreviousValue, NewValue);

                if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
                {
                    this.tbkElementLabel.Text = this.CurrentObject.Title;
                }
                else
                {
                    this.tbkElementLabel.Text = this.CurrentObject.Title + " ^";
                }
            }
        }

        public void ResetToDefault()
        {
            // Order matters: changing the index first raises SelectionChanged while CurrentValue
            // still holds the old value, so the event's PreviousValue is that old value. Only then
            // is the stored value reset. The default value must be a numeric position string.
            comDisplayValues.SelectedIndex = Convert.ToInt32(CurrentObject.DefaultValue.Value);
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
        }

        private void RaiseDynamicRoutedEvent(string OldValue, string NewValue)
        {
            NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
            eventArgs.NewValue = NewValue;
            eventArgs.PreviousValue = OldValue;
            eventArgs.ParamID = this.CurrentObject.ID;
            NGDOMParser parser = new NGDOMParser();
            // UiControlName is filled only for parameters whose category name contains
            // SYMBOLOGIES; otherwise it keeps its initial value.
            if (CurrentObject.ScannerParameterGroup.CategoryName.Contains("SYMBOLOGIES"))
                eventArgs.UiControlName = parser.GetSymbologyElementSubCategory(CurrentObject.AbsolutePath);
            eventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(eventArgs);
        }

        private void tbkElementLabel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isFromSearchBar)
                this.tbkElementLabel.Foreground = Brushes.DodgerBlue;
        }

        private void tbkElementLabel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.isFromSearchBar)
                this.tbkElementLabel.Foreground = Brushes.Black;
        }

        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click in search mode raises the search event. If the label's
            // DataContext is not a ConfigSearchItem, EnumeratedValue is null.
            if ((isFromSearchBar) && (e.ClickCount > 1))
            {
                NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
                TextBlock temp = sender as TextBlock;
                if (temp != null)
                {
                    ConfigSearchItem configsearch = (temp.DataContext) as ConfigSearchItem;
                    eventArgs.EnumeratedValue = configsearch;
                    eventArgs.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                    this.RaiseEvent(eventArgs);
                }
            }
        }

        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The null check skips the call when no handler is attached.
            if (prgDefinitionIconClicked != null)
            {
                prgDefinitionIconClicked(CurrentObject);
            }
        }
    }
}
