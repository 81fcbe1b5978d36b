/*
 * Edits one MeltaLor.Parameter as text. The constructor stores the parameter in the CurrentObject
 * dependency property, whose change callback fills the box, tooltip, label and inline help. On
 * Loaded, a validation pattern is read from the parameter value keyed "999". Each text change is
 * tested against that pattern. Matches raise PrimaryRoutedEvent with the old and new values.
 * Non-matches put back the current value and turn the inline help red. The label gains a " ^"
 * suffix whenever the current value differs from the default. After EnableIDDisplay, the label
 * behaves as a search result: it highlights on hover and raises SearchDoubleClickRoutedEvent on
 * double-click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using MeltaLor;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Input;
using System;
using System.Windows.Markup;
namespace NGCompositeControls
{
    public partial class NGTextBox : UserControl
    {
        /// <summary>
        /// Set only by EnableIDDisplay; it switches on the label's hover colours and double-click
        /// event.
        /// </summary>
        bool isFromSearchBar = false;
        /// <summary>
        /// Stays empty until Loaded. An empty pattern matches any text, so every edit is accepted
        /// before the control loads.
        /// </summary>
        private string RegString = string.Empty;
        /// <summary>
        /// Assigning a non-null parameter differs from the null default, so the change callback
        /// runs here and fills the display. The description icon is shown only when PRGDefinition
        /// is non-empty.
        /// </summary>
        public NGTextBox(ref MeltaLor.Parameter CreatingObject)
        {
            this.InitializeComponent();
            CurrentObject = CreatingObject;
            this.Loaded += NGTextBox_Loaded;
            ImgParaDescription.Visibility = (!string.IsNullOrEmpty(CurrentObject?.PRGDefinition)) ? Visibility.Visible : Visibility.Collapsed;
        }
        private void NGTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The pattern is stored among the parameter's values under key "999". Without that
            // entry, RegString stays empty and all input passes.
            if (CurrentObject.ParaValues.ContainsKey(999.ToString()))
            {
                RegString = CurrentObject.ParaValues[999.ToString()].Value;
            }
        }
        public void EnableIDDisplay()
        {
            this.tblIDDisplay.Text = this.CurrentObject.ID;
            this.tblIDDisplay.Visibility = Visibility.Visible;
            this.txtDisplayValue.ToolTip = null;
            this.isFromSearchBar = true;
        }
        /// <summary>
        /// Setting Text fires txtDisplayValue_TextChanged, so this value is validated and raised
        /// like typed input before the label is refreshed.
        /// </summary>
        public void UpdateDisplayValue(string Value)
        {
            txtDisplayValue.Text = Value;
            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
            {
                tbkElementLabel.Text = CurrentObject.Title;
            }
            else
            {
                tbkElementLabel.Text = CurrentObject.Title + " ^";
            }
        }

        public MeltaLor.Parameter CurrentObject
        {
            get { return (MeltaLor.Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        // Using a DependencyProperty as the backing store for CurrentObject.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CurrentObjectProperty =
           DependencyProperty.Register("CurrentObject", typeof(MeltaLor.Parameter), typeof(NGTextBox), new FrameworkPropertyMetadata(null,
               FrameworkPropertyMetadataOptions.None, CurrentObjectPropertyChanged));

        /// <summary>
        /// Runs on each assignment of a different parameter. A description that is blank after
        /// trimming leaves no tooltip, and the inline help is shown only for non-blank InlineInfo.
        /// </summary>
        private static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGTextBox tbxCtrl = depObj as NGTextBox;
            if (tbxCtrl != null)
            {
                tbxCtrl.txtDisplayValue.Text = tbxCtrl.CurrentObject.CurrentValue.Value;
                tbxCtrl.txtDisplayValue.ToolTip = tbxCtrl.CurrentObject.Description.Trim().Length == 0 ? null : tbxCtrl.CurrentObject.Description;
                if (tbxCtrl.CurrentObject.DefaultValue.Value == tbxCtrl.CurrentObject.CurrentValue.Value)
                {
                    tbxCtrl.tbkElementLabel.Text = tbxCtrl.CurrentObject.Title;
                }
                else
                {
                    tbxCtrl.tbkElementLabel.Text = tbxCtrl.CurrentObject.Title + " ^";
                }

                if (tbxCtrl.CurrentObject.InlineInfo != null && tbxCtrl.CurrentObject.InlineInfo.Trim().Length > 0)
                {
                    tbxCtrl.tbkInlineHelp.Visibility = Visibility.Visible;
                    tbxCtrl.tbkInlineHelp.Text = tbxCtrl.CurrentObject.InlineInfo;
                }                
            }

        }
        /// <summary>
        /// The Text assignment fires TextChanged while CurrentValue still holds the old value, so
        /// the event carries old to default. SetCurrentValue then stores the default.
        /// </summary>
        public void ResetToDefault()
        {
            txtDisplayValue.Text = CurrentObject.DefaultValue.Value;
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
        }
        /// <summary>
        /// UiControlName is filled only for parameters whose group category name contains
        /// "SYMBOLOGIES"; otherwise it is left at the args' default.
        /// </summary>
        private void RaiseDynamicRoutedEvent(string OldValue, string NewValue)
        {                       
            MeltaLor.NGDynamicRoutedEventArgs args = new MeltaLor.NGDynamicRoutedEventArgs();
            args.NewValue = NewValue;
            args.PreviousValue = OldValue;
            args.ParamID = this.CurrentObject.ID;
            
            NGDOMParser domParser = new NGDOMParser();
            if (CurrentObject.ScannerParameterGroup.CategoryName.Contains("SYMBOLOGIES"))
            {
                args.UiControlName = domParser.GetSymbologyElementSubCategory(CurrentObject.AbsolutePath);
            }
            args.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            RaiseEvent(args);
        }
        /// <summary>
        /// The match is unanchored, so a pattern "[0-9]" accepts "a1". RaiseEvent runs handlers
        /// synchronously, so the label check afterwards sees any CurrentValue they set.
        /// </summary>
        private void txtDisplayValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            
            string oldValue;
            if (System.Text.RegularExpressions.Regex.Match(this.txtDisplayValue.Text, RegString).Success)
            {
                oldValue = this.CurrentObject.CurrentValue.Value;
                RaiseDynamicRoutedEvent(oldValue, this.txtDisplayValue.Text);
                txtDisplayValue.FontWeight = FontWeights.Normal;
                tbkInlineHelp.Foreground = new SolidColorBrush(Colors.Black);
                tbkInlineHelp.FontWeight = FontWeights.Normal;
                if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
                {
                    tbkElementLabel.Text = CurrentObject.Title;
                }
                else
                {
                    tbkElementLabel.Text = CurrentObject.Title + " ^";
                }
            }
            else
            {
                // Putting back the current value fires TextChanged again with that text. The caret
                // moves back one place: a character typed at index 3 leaves the caret at 4, and it
                // returns to 3.
                var x = ((TextBox)sender).CaretIndex;
                ((TextBox)sender).Text =  CurrentObject.CurrentValue.Value;
                if (x > 0)
                    x--;
                ((TextBox)sender).CaretIndex = x;

                tbkInlineHelp.Foreground = new SolidColorBrush(Colors.Red);
                tbkInlineHelp.FontWeight = FontWeights.Bold;
            }



        }

        /// <summary>
        /// Hover colouring applies only in search mode, where the label acts as a link.
        /// </summary>
        private void tbkElementLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isFromSearchBar)
            {
                tbkElementLabel.Foreground = System.Windows.Media.Brushes.DodgerBlue;
            }
        }

        private void tbkElementLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isFromSearchBar)
            {
                tbkElementLabel.Foreground = System.Windows.Media.Brushes.Black;
            }
        }
        public delegate void PRGDefinitionIconClicked(MeltaLor.Parameter CurrentParameter);
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;
        /// <summary>
        /// Hands the whole parameter to subscribers. Nothing happens when none are attached.
        /// </summary>
        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            prgDefinitionIconClicked?.Invoke(this.CurrentObject);
        }

        /// <summary>
        /// Only a double-click (ClickCount above 1) in search mode counts. The label's DataContext
        /// is passed as a ConfigSearchItem, which is null when the DataContext is another type.
        /// </summary>
        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.isFromSearchBar && e.ClickCount > 1)
            {
                MeltaLor.NGDynamicRoutedEventArgs args = new MeltaLor.NGDynamicRoutedEventArgs();
                TextBlock tb = sender as TextBlock;
                if (tb != null)
                {
                    MeltaLor.ConfigSearchItem _ConfigSearchItem = tb.DataContext as MeltaLor.ConfigSearchItem;
                    args.EnumeratedValue = _ConfigSearchItem;
                    args.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                    RaiseEvent(args);
                }
            }
        }
    }
}
