/*
 * Shows one MeltaLor.Parameter as a checkbox, where the value "1" means checked and any other
 * value means unchecked. Assigning CurrentObject runs a dependency-property callback that sets the
 * check state, the caption and the tooltip. The caption is the title, with " ^" added when the
 * current value differs from the default. LoadDependetns adds dependent panels, each tagged
 * through its ToolTip with the value it belongs to. Once the control is loaded, checking or
 * unchecking shows only the panels tagged "1" or "0" and raises PrimaryRoutedEvent with the new
 * and old values. EnableIDDisplay switches to search-bar mode, which turns on hover colouring and
 * makes a double-click raise SearchDoubleClickRoutedEvent.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGCheckBoxStandard.xaml
    /// </summary>
    public partial class NGCheckBoxStandard : UserControl
    {
        /// <summary>
        /// Set only by EnableIDDisplay; it gates the hover colouring and the double-click search
        /// event.
        /// </summary>
        bool isFromSearchBar;
        public NGCheckBoxStandard(ref MeltaLor.Parameter CreatingObject)
        {
            InitializeComponent();

            // Insert code required on object creation below this point.
            CurrentObject = CreatingObject;
            // The info icon is shown only for a non-empty PRGDefinition; a null parameter leaves
            // it collapsed. CurrentObject is assigned just before this, so its change callback has
            // already filled in the checkbox.
            ImgParaDescription.Visibility = !string.IsNullOrEmpty(CurrentObject?.PRGDefinition) ? Visibility.Visible : Visibility.Collapsed; 

        }

        /// <summary>
         /// E n a b l e I D D i s p l a y
        /// </summary>
        public void EnableIDDisplay()
        {
            // In search mode the label shows the parameter ID, and the description tooltip is
            // removed.
            tbkElementLabel.Text = CurrentObject.ID;
            chkDisplayValue.Visibility = Visibility.Visible;
            chkDisplayValue.ToolTip = null;
            isFromSearchBar = true;
        }

        /// <summary>
        /// The check state comes from Value, but the " ^" marker compares the parameter's own
        /// DefaultValue and CurrentValue, not Value. Changing IsChecked can also raise the
        /// checkbox's Checked or Unchecked event.
        /// </summary>
        public void UpdateDisplayValue(string Value)
        {
            chkDisplayValue.IsChecked = ConvertToBoolean(Value);

            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
                chkDisplayValue.Content = CurrentObject.Title;
            else
                chkDisplayValue.Content = CurrentObject.Title + " ^";

        }

        /// <summary>
        /// CurrentObject
        /// </summary>
        public MeltaLor.Parameter CurrentObject
        {
            get { return (MeltaLor.Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        /// <summary>
        /// The default is null, and every change runs CurrentObjectPropertyChanged to refresh the
        /// display.
        /// </summary>
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject",
                                                                typeof(MeltaLor.Parameter),
                                                                typeof(NGCheckBoxStandard),
                                                                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, CurrentObjectPropertyChanged));

        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGCheckBoxStandard uc = depObj as NGCheckBoxStandard;

            if (uc != null)
            {
                // A current value of "1" gives checked; anything else gives unchecked.
                uc.chkDisplayValue.IsChecked = ConvertToBoolean(uc.CurrentObject.CurrentValue.Value);

                if (uc.CurrentObject.DefaultValue.Value == uc.CurrentObject.CurrentValue.Value)
                    uc.chkDisplayValue.Content = uc.CurrentObject.Title;
                else
                    uc.chkDisplayValue.Content = uc.CurrentObject.Title + " ^";

                // An empty or all-space Description clears the tooltip and leaves the element name
                // untouched.
                if (uc.CurrentObject.Description.Trim().Length > 0)
                {
                    uc.chkDisplayValue.ToolTip = uc.CurrentObject.Description;

                    try
                    {
                        // The name is built from the last space-separated word of the description,
                        // with hyphens turned into underscores and the result upper-cased. For
                        // example, "Enable Code-128" becomes "chkstCtrl_CODE_128". Any exception,
                        // such as one for a word that is not a valid element name, is ignored and
                        // leaves the name unchanged.
                        uc.chkDisplayValue.Name = "chkstCtrl_" + uc.CurrentObject.Description.Split(new char[] { ' ' }).Last().Replace("-", "_").Replace(" ", "_").ToUpper();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    uc.chkDisplayValue.ToolTip = null;
                }
            }
        }

        /// <summary>
        /// Only the exact string "1" gives true; null, "0", "true" and " 1" all give false, so the
        /// result is never null.
        /// </summary>
        private static bool? ConvertToBoolean(string value)
        {
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// L o a d D e p e n d e t n s
        /// </summary>
        public void LoadDependetns(StackPanel dependents, string value)
        {
            // A panel stays visible only if its value matches the parameter's current value. The
            // value is kept in ToolTip, which the Checked and Unchecked handlers read as the key
            // for matching.
            if (value != CurrentObject.CurrentValue.Value)
            {
                dependents.Visibility = Visibility.Collapsed;
            }

            dependents.ToolTip = value;
            spCheckBoxDependents.Children.Add(dependents);
        }

        #region Event Handlers
        private void chkDisplayValue_Unchecked(object sender, RoutedEventArgs e)
        {
            // Changes made before the control is loaded, such as those from the CurrentObject
            // callback, neither toggle panels nor raise events.
            if (!IsLoaded)   //avoid processing during the initialize
            {
                return;
            }

            // Only StackPanel children tagged "0" are shown; every other child is collapsed.
            for (int nRow = 0; nRow < spCheckBoxDependents.Children.Count; nRow++)
            {
                if ((spCheckBoxDependents.Children[nRow] as StackPanel) != null && (spCheckBoxDependents.Children[nRow] as StackPanel).ToolTip.ToString() == "0")
                {
                    spCheckBoxDependents.Children[nRow].Visibility = Visibility.Visible;
                }
                else
                {
                    spCheckBoxDependents.Children[nRow].Visibility = Visibility.Collapsed;
                }
            }
            // Unchecking reports the new value "0" and the previous value "1".
            RaiseDynamicRoutedEvent("0", "1");

            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
                chkDisplayValue.Content = CurrentObject.Title;
            else
                chkDisplayValue.Content = CurrentObject.Title + " ^";
        }

        private void chkDisplayValue_Checked(object sender, RoutedEventArgs e)
        {
            if (!IsLoaded)   //avoid processing during the initialize
            {
                return;
            }

            for (int nRow = 0; nRow < spCheckBoxDependents.Children.Count; nRow++)
            {
                // Only StackPanel children tagged "1" are shown; every other child is collapsed.
                if ((spCheckBoxDependents.Children[nRow] as StackPanel) != null && (spCheckBoxDependents.Children[nRow] as StackPanel).ToolTip.ToString() == "1")
                {
                    spCheckBoxDependents.Children[nRow].Visibility = Visibility.Visible;
                }
                else
                {
                    spCheckBoxDependents.Children[nRow].Visibility = Visibility.Collapsed;
                }
            }
            RaiseDynamicRoutedEvent("1", "0");

            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
                chkDisplayValue.Content = CurrentObject.Title;
            else
                chkDisplayValue.Content = CurrentObject.Title + " ^";
        }

        /// <summary>
        /// Once the control is loaded, Check and Uncheck go through the Checked and Unchecked
        /// handlers, so dependents switch and an event is raised.
        /// </summary>
        public void Check()
        {
            chkDisplayValue.IsChecked = true;
        }

        public void Uncheck()
        {
            chkDisplayValue.IsChecked = false;
        }

        public void ResetToDefault()
        {
            // The checkbox changes before the parameter's current value is reset, so any Checked
            // or Unchecked handler runs while the old current value is still stored. If the
            // default matches the present state, no handler runs.
            chkDisplayValue.IsChecked = ConvertToBoolean(CurrentObject.DefaultValue.Value);
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
        }



        /// <summary>
        /// Raises the dynamic routed event.
        /// </summary>
        /// <param name="NewValue">The new value.</param>
        /// <param name="OldValue">The previous value.</param>
        private void RaiseDynamicRoutedEvent(string NewValue, string OldValue)
        {
            NGDynamicRoutedEventArgs rtEventArgs = new NGDynamicRoutedEventArgs();
            rtEventArgs.NewValue = NewValue;
            rtEventArgs.PreviousValue = OldValue;
            rtEventArgs.ParamID = CurrentObject.ID;
            // "TICK" identifies this control type to the handlers of PrimaryRoutedEvent.
            rtEventArgs.UiControlType = "TICK";
            
            
            NGDOMParser oNGDOMParser = new NGDOMParser();

            // The subcategory from the parser is filled in only for groups whose category name
            // contains "SYMBOLOGIES"; otherwise UiControlName is left unset.
            if (CurrentObject.ScannerParameterGroup.CategoryName.Contains("SYMBOLOGIES"))
                rtEventArgs.UiControlName = oNGDOMParser.GetSymbologyElementSubCategory(CurrentObject.AbsolutePath);
            
            rtEventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(rtEventArgs);
        }

        private void chkDisplayValue_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover highlight applies only in search mode; it is restored to black on
            // MouseLeave.
            if (isFromSearchBar)
                chkDisplayValue.Foreground = Brushes.DodgerBlue;
        }

        private void chkDisplayValue_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isFromSearchBar)
                chkDisplayValue.Foreground = Brushes.Black;
        }


        public delegate void PRGDefinitionIconClicked(MeltaLor.Parameter CurrentParameter);
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;

        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Listeners receive the parameter behind this control; with no subscribers, nothing
            // happens.
            prgDefinitionIconClicked?.Invoke(CurrentObject);
        }

        private void chkDisplayValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This runs in the preview phase, before the checkbox handles the click. A ClickCount
            // above 1 in search mode counts as a double-click.
            if (isFromSearchBar && e.ClickCount > 1)
            {
                NGDynamicRoutedEventArgs rtEventArgs = new NGDynamicRoutedEventArgs();
                CheckBox root = sender as CheckBox;
                if (root != null)
                {
                    // If DataContext is not a ConfigSearchItem, the event is still raised, with a
                    // null EnumeratedValue.
                    MeltaLor.ConfigSearchItem singleSearchInfoRow = root.DataContext as MeltaLor.ConfigSearchItem;
                    rtEventArgs.EnumeratedValue = singleSearchInfoRow;
                    rtEventArgs.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                    this.RaiseEvent(rtEventArgs);
                }
            }
        }
        #endregion
    }
}
