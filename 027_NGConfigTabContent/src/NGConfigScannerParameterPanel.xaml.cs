using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using NGScannerCommunication;
 




namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for NGConfigScannerParameterPanel.xaml
    /// </summary>
    public partial class NGConfigScannerParameterPanel : System.Windows.Controls.UserControl
    {


        public NGConfigScannerParameterPanel()
        {
            InitializeComponent();
        }

        public static readonly RoutedEvent ChangeDynamicItemSelectedEvent = EventManager.RegisterRoutedEvent("ChangeDynamicItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGConfigScannerParameterPanel));

        public event RoutedEventHandler ChangeDynamicItemSelected
        {
            add { AddHandler(ChangeDynamicItemSelectedEvent, value); }

            remove { RemoveHandler(ChangeDynamicItemSelectedEvent, value); }

        }

        public static readonly RoutedEvent ChangeItemSelectedEventMD = EventManager.RegisterRoutedEvent("ChangeItemSelectedMD", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGConfigScannerParameterPanel));

        public event RoutedEventHandler ChangeItemSelectedMD
        {
            add { AddHandler(ChangeItemSelectedEventMD, value); }

            remove { RemoveHandler(ChangeItemSelectedEventMD, value); }

        }

        /// <summary>
        /// Takes no action.
        /// </summary>
        public void SetSelectorFlag()
        {
        }

        /// <summary>
        /// Null or empty main and sub texts leave the current text in place; a tooltip is only set
        /// when it has non-blank content, and is trimmed.
        /// </summary>
        public void SetTextValues(string MainText, string SubText,string ToolTip)
        {
            if (!String.IsNullOrEmpty(MainText))
            {
                tbkBarCodesLabel.Text = MainText;
            }

            if (!String.IsNullOrEmpty(SubText))
            {
                tbkBarCodeSubItem.Text = SubText;

            }

            if (ToolTip != null)
            {
                if (ToolTip.Trim() != "")
                {
                    this.btnChangeBarcode.ToolTip = ToolTip.Trim();
                    this.tbkBarCodesLabel.ToolTip = ToolTip.Trim();
                }
            }


        }

        public void setStatus(Visibility vis)
        {
            tbkSymbologiesStatus.Visibility = vis;
        }

        public void CustomSettings(bool value)
        {

            if (value)
            {

                // Appends " *" once to mark custom settings; the Contains check keeps repeated
                // calls from stacking markers.
                if (!this.btnChangeBarcode.Content.ToString().Contains("*")) this.btnChangeBarcode.Content = this.btnChangeBarcode.Content.ToString() + " *";
                tbkBarCodeSubItem.Text = Properties.NGConfigTabContentRes.CustomSettings;

            }
            else
            {

                // Removes the star and the one character before it, undoing the " *" appended
                // above; "Change *" becomes "Change".
                if (this.btnChangeBarcode.Content.ToString().Contains("*")) this.btnChangeBarcode.Content = this.btnChangeBarcode.Content.ToString().Remove(this.btnChangeBarcode.Content.ToString().IndexOf("*") - 1, 2);
                tbkBarCodeSubItem.Text = Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message;

            }

        }

        /// <summary>
        /// Takes no action.
        /// </summary>
        public void InLines(string text, bool value)
        {
        }

        /// <summary>
        /// Not wired to the button; the XAML hooks the _1 handler.
        /// </summary>
        private void btnChangeBarcode_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the trimmed label text, which is also what the click handlers match against.
        /// </summary>
        public string GetItemName()
        {

            return tbkBarCodesLabel.Text.Trim();
        }

        private void btnChangeBarcode_Click_1(object sender, RoutedEventArgs e)
        {
            String AreaChoice = this.tbkBarCodesLabel.Text;

            // Matching is by substring of the label text and runs in this order, so a label
            // holding several resource strings takes the first match; any label matching none
            // falls through to the dynamic interface event.
            if (AreaChoice.Contains(Properties.NGConfigTabContentRes.Symbologies))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.BarCodes);
                return;

            }

            // ModifyData goes out on this panel's own MD event, not the shared change-item event.
            if (AreaChoice.Contains(Properties.NGConfigTabContentRes.ModifyData))
            {
                // Raise a routed event.
                RaiseChangeItemEventMD(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.ModifyData);
                return;

            }

            if (AreaChoice.Contains(Properties.NGConfigTabContentRes.General))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GeneralResetFactory);
                return;

            }
            if (AreaChoice.Contains(Properties.NGConfigTabContentRes.PrintingOptions))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GeneralLabelParameterReset);
                return;

            }

            // Every label that matches none of the known areas is treated as an interface name and
            // passed on with the dynamic event.
            if (AreaChoice.Contains(Properties.NGConfigTabContentRes.LoadAndPrint))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.UtilitiesLabelAndScreen);
                return;

            }
            else
            {


                // Raise a routed event.
                RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.DynamicInterfaceReset, this.tbkBarCodesLabel.Text);
                return;

            }
        }

        /// <summary>
        /// Carries the label text as MenuName so the host can tell which interface to open.
        /// </summary>
        private void RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions AreaChoice, string FirstInline)
        {

            MeltaLor.NGConfigSummaryDynamicRoutedEventArgs eventArg = new MeltaLor.NGConfigSummaryDynamicRoutedEventArgs();

            eventArg.ChangeItem = AreaChoice;

            eventArg.MenuName = FirstInline;


            // Set the RoutedEvent property of the event arguments  
            // so that it knows the type of event its reporting.
            // Set the Source property of the event arguments  
            // so that it knows who raised the event  
            eventArg.RoutedEvent = ChangeDynamicItemSelectedEvent;
            eventArg.Source = this;

            // Raise the event, which will bubble up through the  
            // element tree.
            this.RaiseEvent(eventArg);

        }
        /// <summary>
        /// Uses the routed event registered on ConfigStartContentItem, so handlers for that event
        /// receive it from this panel too.
        /// </summary>
        private void RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {

            MeltaLor.NGConfigChangeItemRoutedEventArgs eventArg = new MeltaLor.NGConfigChangeItemRoutedEventArgs();

            eventArg.ChangeItem = AreaChoice;

            // Set the RoutedEvent property of the event arguments  
            // so that it knows the type of event its reporting.
            // Set the Source property of the event arguments  
            // so that it knows who raised the event  
            eventArg.RoutedEvent = ConfigStartContentItem.ChangeItemSelectedEvent;
            eventArg.Source = this;

            // Raise the event, which will bubble up through the  
            // element tree.
            this.RaiseEvent(eventArg);

        }

        private void RaiseChangeItemEventMD(MeltaLor.GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {

            MeltaLor.NGConfigChangeItemRoutedEventArgs eventArg = new MeltaLor.NGConfigChangeItemRoutedEventArgs();

            eventArg.ChangeItem = AreaChoice;

            // Set the RoutedEvent property of the event arguments  
            // so that it knows the type of event its reporting.
            // Set the Source property of the event arguments  
            // so that it knows who raised the event  
            eventArg.RoutedEvent = ChangeItemSelectedEventMD;
            eventArg.Source = this;

            // Raise the event, which will bubble up through the  
            // element tree.
            this.RaiseEvent(eventArg);

        }

        /// <summary>
        /// Despite its name this handles left button up on each text box, repeating the Change
        /// button's label-to-area dispatch so a click on the text opens the same area.
        /// </summary>
        private void spBarCodes_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {


            // The second click of a double click also reaches this handler; stopping it here keeps
            // a double click from raising the selection twice.
            if (e.ClickCount > 1)
            {
                e.Handled = true;
                return;
            }


            String AreaChoice = this.tbkBarCodesLabel.Text;

            if (AreaChoice.Contains(Properties.NGConfigTabContentRes.Symbologies))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.BarCodes);
            }
            else if (AreaChoice.Contains(Properties.NGConfigTabContentRes.ModifyData))
            {
                // Raise a routed event.
                RaiseChangeItemEventMD(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.ModifyData);
            }
            else if (AreaChoice.Contains(Properties.NGConfigTabContentRes.General))
            {
                  
                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GeneralResetFactory);
            }
            else if (AreaChoice.Contains(Properties.NGConfigTabContentRes.PrintingOptions))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GeneralLabelParameterReset);
            }
            else if (AreaChoice.Contains(Properties.NGConfigTabContentRes.LoadAndPrint))
            {

                // Raise a routed event.
                RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.UtilitiesLabelAndScreen);
            }
            else
            {


                // Raise a routed event.
               RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.DynamicInterfaceReset, tbkBarCodesLabel.Text);
            }






        }

        /// <summary>
        /// Marks double clicks handled so the read-only text boxes do not act on them.
        /// </summary>
        private void spBarCodes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            e.Handled = true;
        }
    }
}
