/*
 * Hosts a WPF panel that shows one configuration area, with two text runs, a sub-item line, a
 * status text and an arrow, and turns clicks on it into bubbling routed events. Callers fill and
 * style it through SetTextValues, InLines, CustomSettings, EnableItems, ToggleParamArrow and
 * setStatus. A mouse press or a button click matches the combined run text against resource
 * strings to pick the area and the event to raise. Areas with no match, and areas asked for from
 * code through RaiseEventCodeBehind, go out on the dynamic event, which also carries this
 * instance's hash code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for NGScannerParameterPanel.xaml
    /// </summary>
    public partial class NGScannerParameterPanel : UserControl
    {
        // Register a Routed events with parent
        public static readonly RoutedEvent ChangeItemSelectedEventSPP = EventManager.RegisterRoutedEvent("ChangeItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGNameAndNotesPanel));
        /// <summary>
        /// All three events bubble, so any ancestor element can handle them. Only the MD and
        /// Dynamic events get CLR accessors below; the first one is raised but can only be handled
        /// through AddHandler.
        /// </summary>
        public static readonly RoutedEvent ChangeItemSelectedEventMD = EventManager.RegisterRoutedEvent("ChangeItemSelectedMD", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGNameAndNotesPanel));
        public static readonly RoutedEvent ChangeItemSelectedEventDynamic = EventManager.RegisterRoutedEvent("ChangeItemSelectedDynamic", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGNameAndNotesPanel));

        // Provide CLR accessors for the event
        public event RoutedEventHandler ChangeItemSelectedMD
        {
            add { AddHandler(ChangeItemSelectedEventMD, value); }
            remove { RemoveHandler(ChangeItemSelectedEventMD, value); }
        }
        
        // Provide CLR accessors for the event
        public event RoutedEventHandler ChangeItemSelectedDynamic
        {
            add { AddHandler(ChangeItemSelectedEventDynamic, value); }
            remove { RemoveHandler(ChangeItemSelectedEventDynamic, value); }
        }
        public NGScannerParameterPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the args with the chosen area and raises ChangeItemSelectedEventSPP from this
        /// panel, so it bubbles up through the ancestors.
        /// </summary>
        void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            MeltaLor.NGConfigChangeItemRoutedEventArgs newEventArgs = new MeltaLor.NGConfigChangeItemRoutedEventArgs();
            newEventArgs.ChangeItem = AreaChoice;
            newEventArgs.RoutedEvent = NGScannerParameterPanel.ChangeItemSelectedEventSPP;
            newEventArgs.Source = this;
            this.RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Same as RaiseChangeItemEvent, but raises it on the MD event; the click handlers use it
        /// only for the ModifyData match.
        /// </summary>
        void RaiseChangeItemEventMD(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            MeltaLor.NGConfigChangeItemRoutedEventArgs newEventArgs = new MeltaLor.NGConfigChangeItemRoutedEventArgs();
            newEventArgs.ChangeItem = AreaChoice;
            newEventArgs.RoutedEvent = NGScannerParameterPanel.ChangeItemSelectedEventMD;
            newEventArgs.Source = this;
            this.RaiseEvent(newEventArgs);
        }
        /// <summary>
        /// Uses the dynamic args type, which adds MenuHashCode, so a handler gets both the area and
        /// the hash value the caller passes in.
        /// </summary>
        void RaiseChangeItemEventDynamic(GlobalEnumerations.ConfigurationGenericActions AreaChoice, Int32 Hash)
        {
            MeltaLor.NGConfigChangeItemDynamicRoutedEventArgs newEventArgs = new MeltaLor.NGConfigChangeItemDynamicRoutedEventArgs();
            newEventArgs.ChangeItem = AreaChoice;
            newEventArgs.MenuHashCode = Hash;
            newEventArgs.RoutedEvent = NGScannerParameterPanel.ChangeItemSelectedEventDynamic;
            newEventArgs.Source = this;
            this.RaiseEvent(newEventArgs);
        }


        /// <summary>
        /// A null or empty MainText or SubText leaves the current text alone, so callers can update
        /// one field at a time. A text of only spaces still counts and is set. The tooltip is
        /// trimmed first, so a tooltip of only whitespace is ignored.
        /// </summary>
        public void SetTextValues(String MainText, String SubText, String ToolTip)
        {
            if (MainText != "" && MainText != null)
            {
                this.spnSymbologiesIn.Text = MainText;
            }
            if (SubText != "" && SubText != null)
            {
                this.tbkBarCodeSubItem.Text = SubText;
            }
            if (ToolTip != null && ToolTip.Trim() != "")
            {
                this.btnChangeBarcode.ToolTip = ToolTip.Trim();
            }
        }

        /// <summary>
        /// The four listed areas each raise the dynamic event with this panel's hash code.
        /// InstallOptions, and any value not listed, raises nothing.
        /// </summary>
        public void RaiseEventCodeBehind(GlobalEnumerations.ConfigurationGenericActions screen)
        {
            switch (screen)
            {
                case MeltaLor.GlobalEnumerations.ConfigurationGenericActions.BarCodeParameterView:
                    RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.BarCodeParameterView, this.GetHashCode());
                    break;
                case MeltaLor.GlobalEnumerations.ConfigurationGenericActions.ParameterPrinting_FastAndRapid:
                    RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.ParameterPrinting_FastAndRapid, this.GetHashCode());
                    break;
                case MeltaLor.GlobalEnumerations.ConfigurationGenericActions.Symbologies_Branding:
                    RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.Symbologies_Branding, this.GetHashCode());
                    break;
                case MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GeneralSettings_RF:
                    RaiseChangeItemEventDynamic(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.GeneralSettings_RF, this.GetHashCode());
                    break;
                case MeltaLor.GlobalEnumerations.ConfigurationGenericActions.InstallOptions:
                    break;
            }
        }
        /// <summary>
        /// Shows or hides the status text block, for example Visibility.Collapsed to take it out of
        /// the layout.
        /// </summary>
        public void setStatus(System.Windows.Visibility vis)
        {
            this.tbkSymbologiesStatus.Visibility = vis;
        }
        /// <summary>
        /// Disabling also shows the arrow and bolds the main run. Enabling does not hide the arrow
        /// again. Any exception is written to the console and not passed on.
        /// </summary>
        public void EnableItems(Boolean value)
        {
            try
            {
                if (value)
                {
                    this.btnChangeBarcode.IsEnabled = true;
                    this.spnSymbologiesIn.FontWeight = FontWeights.Normal;
                }
                else
                {
                    ToggleParamArrow(true);
                    this.btnChangeBarcode.IsEnabled = false;
                    this.spnSymbologiesIn.FontWeight = FontWeights.Bold;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// A false argument uses Hidden, not Collapsed, so the arrow keeps its space and the layout
        /// does not shift.
        /// </summary>
        public void ToggleParamArrow(Boolean show)
        {
            if (show)
            {
                this.ArrowBarcodes.Visibility = Visibility.Visible;
            }
            else
            {
                this.ArrowBarcodes.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Marks the button as holding custom settings by adding " *" to its content. The Contains
        /// check keeps a second call from adding the star twice.
        /// </summary>
        public void CustomSettings(Boolean value)
        {
            if (value)
            {
                if (!this.btnChangeBarcode.Content.ToString().Contains("*"))
                {
                    this.btnChangeBarcode.Content = this.btnChangeBarcode.Content.ToString() + " *";
                }

                this.tbkBarCodeSubItem.Text = Properties.NGConfigTabContentRes.CustomSettings;
            }
            else
            {
                if (this.btnChangeBarcode.Content.ToString().Contains("*"))
                {
                    // Removes the star and the character before it, the space that was added with
                    // it. For example, "Barcodes *" becomes "Barcodes".
                    this.btnChangeBarcode.Content = this.btnChangeBarcode.Content.ToString().Remove(this.btnChangeBarcode.Content.ToString().IndexOf("*") - 1, 2);
                }

                // Turning custom mode off always resets the sub-item line to the factory-default
                // message, replacing any SubText set earlier.
                this.tbkBarCodeSubItem.Text = Properties.NGConfigTabContentRes.FactoryDefaultSettin_Message;
            }
            
        }
        /// <summary>
        /// Only the text is used. It goes into the first run, which the click handlers and
        /// GetItemName read.
        /// </summary>
        public void InLines(String text, Boolean value)
        {
            this.spnSymbologiesNo.Text = text;
        }

        /// <summary>
        /// The checks run in order and the first match wins. If the joined text of both runs holds
        /// both the Symbologies and the General resource strings, only Symbologies_Branding is
        /// raised. If nothing matches, the dynamic event is raised for BarCodeParameterView with
        /// this panel's hash code.
        /// </summary>
        void spBarCodes_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            String firstRunText = this.spnSymbologiesNo.Text;
            String secondRunText = this.spnSymbologiesIn.Text;
            // Joining the two runs lets a keyword in either run pick the area.
            if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.Symbologies))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.Symbologies_Branding);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.ModifyData))
                RaiseChangeItemEventMD(GlobalEnumerations.ConfigurationGenericActions.ModifyData_Display);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.General))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.GeneralSettings_RF);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.PrintingOptions))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ParameterPrinting_FastAndRapid);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.LoadAndPrint))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.InstallOptions);
            else
                RaiseChangeItemEventDynamic(GlobalEnumerations.ConfigurationGenericActions.BarCodeParameterView, this.GetHashCode());
        }
        /// <summary>
        /// Uses the same matching chain as the mouse-down handler. If both fire for one press, one
        /// area event can be raised twice.
        /// </summary>
        private void btnChangeBarcode_Click(object sender, RoutedEventArgs e)
        {
            String firstRunText = this.spnSymbologiesNo.Text;
            String secondRunText = this.spnSymbologiesIn.Text;
            if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.Symbologies))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.Symbologies_Branding);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.ModifyData))
                RaiseChangeItemEventMD(GlobalEnumerations.ConfigurationGenericActions.ModifyData_Display);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.General))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.GeneralSettings_RF);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.PrintingOptions))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ParameterPrinting_FastAndRapid);
            else if ((firstRunText + secondRunText).Contains(Properties.NGConfigTabContentRes.LoadAndPrint))
                RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.InstallOptions);
            else
                RaiseChangeItemEventDynamic(GlobalEnumerations.ConfigurationGenericActions.BarCodeParameterView, this.GetHashCode());
        }

        /// <summary>
        /// Returns the first run when it is longer than four characters, and the main run
        /// otherwise. For example, a first run of "12" has length 2, so the main run's text is
        /// returned.
        /// </summary>
        public String GetItemName()
        {
            String firstRunText = this.spnSymbologiesNo.Text;
            String secondRunText = this.spnSymbologiesIn.Text;
            if (firstRunText.Length > 4)
                return firstRunText;
            return secondRunText;
        }
    }
}
