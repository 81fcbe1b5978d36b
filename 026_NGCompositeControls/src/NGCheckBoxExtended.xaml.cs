/*
 * A WPF user control that shows one MeltaLor.Parameter as a check box with a title label, tooltip,
 * inline help and optional dependent panels. Assigning CurrentObject fills the box and label
 * through the property-changed callback, and the label gets a " ^" suffix whenever the current
 * value differs from the default. After the control has loaded, toggling the box shows only the
 * dependent panels tagged with the new state ("1" or "0"), raises a routed event with the new and
 * previous values, and notifies the shared UIElementEventManager. In search mode, set by
 * EnableIDDisplay, the label highlights on hover and a double-click raises a search routed event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MeltaLor;


namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGCheckBoxExtended.xaml
    /// </summary>
    public partial class NGCheckBoxExtended : UserControl
    {
        /// <summary>
        /// The parameter is passed by ref but only read. InitializeComponent runs first because
        /// assigning CurrentObject triggers the callback, which writes to the named child elements.
        /// With a null argument the value stays at its null default, so the callback never runs.
        /// </summary>
        public NGCheckBoxExtended(ref MeltaLor.Parameter CreatingObject)
        {
            InitializeComponent();
            
            CurrentObject = CreatingObject;
            // The description icon is shown only for a non-empty PRGDefinition; a null object or a
            // null definition collapses it.
            ImgParaDescription.Visibility = ( CurrentObject?.PRGDefinition == null ||  CurrentObject?.PRGDefinition.Length == 0 ) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// The default is null. WPF invokes CurrentObjectPropertyChanged only when the new value
        /// differs from the old one.
        /// </summary>
        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(MeltaLor.Parameter), typeof(NGCheckBoxExtended), new FrameworkPropertyMetadata(null,FrameworkPropertyMetadataOptions.None,new PropertyChangedCallback(CurrentObjectPropertyChanged)));

        public MeltaLor.Parameter CurrentObject
        {
            get { return (MeltaLor.Parameter)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        
        /// <summary>
        /// Raised whenever the CurrentObject property is changed.
        /// When received, updates the display item label, description
        ///  and current value.
        /// </summary>
        static void CurrentObjectPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGCheckBoxExtended ExChk = depObj as NGCheckBoxExtended;
            if(ExChk != null)
            {
                // During construction the control is not yet loaded, so the Checked and Unchecked
                // handlers ignore this assignment and raise no events.
                ExChk.chkDisplayValue.IsChecked = ConvertToBoolean(ExChk.CurrentObject.CurrentValue.Value);
                // This is a string comparison. For example, default "0" and current "1" give the
                // label "Title ^".
                if (ExChk.CurrentObject.DefaultValue.Value == ExChk.CurrentObject.CurrentValue.Value)
                {
                    ExChk.tbkElementLabel.Text = ExChk.CurrentObject.Title;
                }
                else
                {
                    ExChk.tbkElementLabel.Text = ExChk.CurrentObject.Title + " ^";
                }
                
                if (ExChk.CurrentObject.Description.Trim().Length > 0)
                {
                    ExChk.chkDisplayValue.ToolTip = ExChk.CurrentObject.Description;
                    try
                    {
                        // The name is built from the last space-separated word of the description,
                        // with hyphens turned to underscores and the result upper-cased, so
                        // "Enable Code-128" gives "chkexCtrl_CODE_128". If WPF rejects the result
                        // as a name, the exception is swallowed and the previous name stays.
                        ExChk.chkDisplayValue.Name = "chkexCtrl_" + ExChk.CurrentObject.Description.Split(' ').Last().Replace("-", "_").Replace(" ","_").ToUpper();
                    }
                    catch (Exception)
                    {
                    }
                   
                }
                else
                {
                    ExChk.chkDisplayValue.ToolTip = null;
                }

                // Inline help is made visible only for non-whitespace text; otherwise its
                // visibility and text are left as they were.
                if ((ExChk.CurrentObject.InlineInfo != null) && (ExChk.CurrentObject.InlineInfo.Trim().Length > 0) )
                {
                    ExChk.tbkInlineHelp.Visibility = System.Windows.Visibility.Visible;
                    ExChk.tbkInlineHelp.Text = ExChk.CurrentObject.InlineInfo;
                }

            }

        }

        

        /// <summary>
        /// Only the exact string "1" maps to true; "0", "true", empty or null all give false, so
        /// the result is never null.
        /// </summary>
        private static Nullable<Boolean> ConvertToBoolean(string value)
        {
            if (value == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Update the parameter setting display value shown on the GUI.
        /// Called whenever the Online configuration triggers a new value
        /// from the device.
        /// </summary>
        /// <param name="Value">String containing enumerated value raw data</param>

        public void UpdateDisplayValue(string Value)
        {
            // Once the control is loaded, a change of IsChecked here also runs the Checked or
            // Unchecked handler. The " ^" marker compares CurrentObject's stored values, not the
            // Value argument.
            chkDisplayValue.IsChecked = ConvertToBoolean(Value);

            if(CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
            {
                tbkElementLabel.Text = CurrentObject.Title;
            }
            else
            {
                tbkElementLabel.Text = CurrentObject.Title + " ^";
            }
            
        }

        /// <summary>
        /// Checkbox id will be displayed at the top left corver
        /// next to the checkbox. Used in global search
        /// </summary>
        public void EnableIDDisplay()
        {

            // Switches the control into search mode, which the label hover and double-click
            // handlers check through isFromSearchBar.
            tblIDDisplay.Text = CurrentObject.ID;
            tblIDDisplay.Visibility = System.Windows.Visibility.Visible;
            chkDisplayValue.ToolTip = null;
            isFromSearchBar = true;
        }

        /// <summary>
        /// Add checkbox dependents as sub-children of checkbox
        /// </summary>
        /// <param name="dependents"></param>
        /// <param name="value"></param>
        public void LoadDependetns(StackPanel dependents,string value)
        {
            // Value is the check state ("1" or "0") under which this panel should be visible. The
            // panel starts collapsed unless value matches the current state. The state is kept in
            // ToolTip, and the Checked and Unchecked handlers read it back.
            if (value != CurrentObject.CurrentValue.Value)
            {
                dependents.Visibility = System.Windows.Visibility.Collapsed;
            }
            dependents.ToolTip = value;
            
            spCheckBoxDependents.Children.Add(dependents);
        }


        #region Event and Event handlers
        public delegate void PRGDefinitionIconClicked(Parameter CurrentParameter);

        /// <summary>
        /// Raised by ImgParaDescription_MouseLeftButtonDown with the current parameter.
        /// </summary>
        public event PRGDefinitionIconClicked prgDefinitionIconClicked;

        public void ResetToDefault()
        {
            // The box is set before the stored value. If the control is loaded and the state
            // changes, the handler runs first, so its label check still sees the value held before
            // SetCurrentValue.
            chkDisplayValue.IsChecked = ConvertToBoolean(CurrentObject.DefaultValue.Value);
            CurrentObject.SetCurrentValue(CurrentObject.DefaultValue);
            
        }

        /// <summary>
        /// Set only by EnableIDDisplay; it gates the hover colouring and the double-click search
        /// event.
        /// </summary>
        private bool isFromSearchBar = false;

        private void chkDisplayValue_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // *** While loading screen, only for Ngchecbox loading
            // Because NGCheckBoxExtended checked and unchecked events are being triggered when 
            // loading checkboxes, when the IsChecked property is assigned
            if (this.IsLoaded == false) return;

            // Shows the panels tagged "0" and collapses all other children, including any child
            // that is not a StackPanel.
            for (var a = 0; a < spCheckBoxDependents.Children.Count; a++)
            {
                var sp = spCheckBoxDependents.Children[a] as StackPanel;
                if (sp != null && sp.ToolTip.ToString() == "0") spCheckBoxDependents.Children[a].Visibility = System.Windows.Visibility.Visible;
                else spCheckBoxDependents.Children[a].Visibility = System.Windows.Visibility.Collapsed;
            }

            // The new and previous values are fixed strings for the unchecked transition, not read
            // from CurrentObject.
            RaiseDynamicRoutedEvent("0", "1");
            // This handler does not change CurrentObject, so the marker reflects whatever value
            // other code has stored.
            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
            {
                tbkElementLabel.Text = CurrentObject.Title;
            }
            else
            {
                tbkElementLabel.Text = CurrentObject.Title + " ^";
            }

            // Broadcasts the new state (false) and the parameter ID through the singleton event
            // manager.
            CheckBoxEventArgs args = new CheckBoxEventArgs(false,this.CurrentObject.ID);
            UIElementEventManager.GetUIElementEventManager().OnRaiseCheckBoxEvent(args);
        }

        private void chkDisplayValue_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // *** While loading screen, only for Ngchecbox loading
            // Because NGCheckBoxExtended checked and unchecked events are being triggered when 
            // loading checkboxes, when the IsChecked property is assigned
            if (this.IsLoaded == false) return;
            
            // Mirrors the unchecked handler: panels tagged "1" become visible and the rest
            // collapse.
            for (var a = 0; a < spCheckBoxDependents.Children.Count; a++)
            {
                var sp = spCheckBoxDependents.Children[a] as StackPanel;
                if (sp != null && sp.ToolTip.ToString() == "1") spCheckBoxDependents.Children[a].Visibility = System.Windows.Visibility.Visible;
                else spCheckBoxDependents.Children[a].Visibility = System.Windows.Visibility.Collapsed;
            }

            RaiseDynamicRoutedEvent("1", "0");
            if (CurrentObject.DefaultValue.Value == CurrentObject.CurrentValue.Value)
            {
                tbkElementLabel.Text = CurrentObject.Title;
            }
            else
            {
                tbkElementLabel.Text = CurrentObject.Title + " ^";
            }

            CheckBoxEventArgs args = new CheckBoxEventArgs(true,this.CurrentObject.ID);
            UIElementEventManager.GetUIElementEventManager().OnRaiseCheckBoxEvent(args);
        }

        /// <summary>
        /// Builds the routed-event arguments carrying the parameter ID and both values.
        /// UiControlName is filled only when the group's category name contains "SYMBOLOGIES";
        /// NGDOMParser derives it from the parameter's AbsolutePath. The event is raised from this
        /// control as PrimaryRoutedEvent.
        /// </summary>
        private void RaiseDynamicRoutedEvent(string NewValue, string OldValue)
        {
            MeltaLor.NGDynamicRoutedEventArgs eventArg = new MeltaLor.NGDynamicRoutedEventArgs();
            eventArg.NewValue = NewValue;
            eventArg.PreviousValue = OldValue;
            eventArg.ParamID = this.CurrentObject.ID;

            NGDOMParser ngDOM = new NGDOMParser();
            if (CurrentObject.ScannerParameterGroup.CategoryName.Contains("SYMBOLOGIES"))
            {
                eventArg.UiControlName = ngDOM.GetSymbologyElementSubCategory(this.CurrentObject.AbsolutePath);
            }
            eventArg.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(eventArg);
        }
       
        


        #endregion

        /// <summary>
        /// Restores the label colour after hovering, but only in search mode; otherwise the
        /// foreground is left alone.
        /// </summary>
        private void tbkElementLabel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isFromSearchBar)
            {
                tbkElementLabel.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Highlights the label on hover only in search mode.
        /// </summary>
        private void tbkElementLabel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if(isFromSearchBar)
             tbkElementLabel.Foreground = Brushes.DodgerBlue;
        }

        /// <summary>
        /// In search mode, a double-click (ClickCount above 1) raises SearchDoubleClickRoutedEvent
        /// carrying the label's DataContext. If that DataContext is not a ConfigSearchItem,
        /// EnumeratedValue is null.
        /// </summary>
        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if(isFromSearchBar)
               if (e.ClickCount > 1)
               {
                    MeltaLor.NGDynamicRoutedEventArgs eventArg = new MeltaLor.NGDynamicRoutedEventArgs();
                    TextBlock textBlock = sender as TextBlock;
                    if (textBlock != null)
                    {
                        ConfigSearchItem item = textBlock.DataContext as ConfigSearchItem;
                        eventArg.EnumeratedValue = item;
                        eventArg.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                        this.RaiseEvent(eventArg);
                    }
               }
        }


        /// <summary>
        /// Once the control is loaded, this runs the same Checked path as a user click whenever the
        /// state actually changes.
        /// </summary>
        public void Check()
        {
            this.chkDisplayValue.IsChecked = true;
        }

        public void Uncheck()
        {
            this.chkDisplayValue.IsChecked = false;
        }

        /// <summary>
        /// An indeterminate (null) check state is reported as false.
        /// </summary>
        public bool IsChecked()
        {
            if (this.chkDisplayValue.IsChecked != null)
            {
                return (bool)this.chkDisplayValue.IsChecked;
            }

            return false;
        }
        

        /// <summary>
        /// Sets the margin on LayoutRoot rather than on the control itself.
        /// </summary>
        public void setMargin(int left, int top, int right, int bottom)
        {
            this.LayoutRoot.Margin = new System.Windows.Thickness(left, top, right, bottom);
        }

        /// <summary>
        /// Fire PRG Definition notification event handler
        /// 
        /// Raise the event notification only if there are listeners
        /// Pass the control as sender and parameter definition as parameter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgParaDescription_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers the click does nothing.
            if (prgDefinitionIconClicked != null)
            { 
                prgDefinitionIconClicked(  CurrentObject );
            }
        }
    }
}
