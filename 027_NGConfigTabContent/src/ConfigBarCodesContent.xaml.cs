/*
 * Code-behind for the barcode symbology settings panel. The constructor loads the XAML, listens
 * for routed events from the master-details control, and marks the current help tab as showing
 * symbology checkboxes. Buttons and the selectable-label link raise routed events so that ancestor
 * handlers can act. The host must call SetProgrammableLabelVisibility before UpdateStatusSign,
 * because only that call stores the scanner that UpdateStatusSign reads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NGCompositeControls;
using ZalvoFen;
using MeltaLor;

namespace NGConfigTabContent
{
    public partial class ConfigBarCodesContent : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Scanner stored by SetProgrammableLabelVisibility and read by UpdateStatusSign. It stays
        /// null until that first call.
        /// </summary>
        private Scanner DOMScanner;

        #endregion Private Fields

        #region Public Constructors

        public ConfigBarCodesContent()
        {
            InitializeComponent();
            GenerateEventHandlers();
            CreateHelpBinder();
        }

        #endregion Public Constructors

        #region Private Methods

        private void CreateHelpBinder()
        {
            NGHelp.NGHelpProvider.SetTabScreenState(NGHelp.NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.SymbologyCheckbox);
        }

        private void btnDisbaleSymbologies_Click(object sender, RoutedEventArgs e)
        {
            ucNGVisualComboBox.DisableAllCheckBoxes();
        }

        /// <summary>
        /// Refreshes the combo box's factory-default marker when a dynamic control changes. Changes
        /// from "PS-CODE-LIST" and "PS-TICK" controls are ignored. Any other type, including a null
        /// one, triggers the refresh.
        /// </summary>
        private void MasterDynamicEventsPrimaryRoutedEvent(object sender, RoutedEventArgs args)
        {
            // Get the event arguments as a custom argument.
            NGDynamicRoutedEventArgs eventArguments = args as NGDynamicRoutedEventArgs;
            if ((eventArguments.UiControlType) != null)
            {
                if (eventArguments.UiControlType == "PS-CODE-LIST" ||
                    eventArguments.UiControlType == "PS-TICK")
                {
                    return;
                }
            }

            ucNGVisualComboBox.UpdateFactroyDefaultStatus();
        }

        private void btnPrintSampleBarcodes_Click(object sender, RoutedEventArgs e)
        {
            NGGlobalActionsRoutedEventArgs routedEventArg = new NGGlobalActionsRoutedEventArgs
            {
                ConfigMenuAction = GlobalEnumerations.GlobalActions.PrintSymbologyBarcodes,
                RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent
            };
            this.RaiseEvent(routedEventArg);
        }

        /// <summary>
        /// Raises ChangeItemSelectedEvent from this control with SelectableLabel as the chosen
        /// item, so that a handler along the event's route can switch views.
        /// </summary>
        private void btnSelectableLable_Click(object sender, RoutedEventArgs e)
        {
            NGConfigChangeItemRoutedEventArgs args = new NGConfigChangeItemRoutedEventArgs();
            
            args.ChangeItem = GlobalEnumerations.ConfigurationGenericActions.SelectableLabel;
            args.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;
            args.Source = this;

            this.RaiseEvent(args);
        }

        /// <summary>
        /// AddHandler on this control also catches PrimaryRoutedEvent instances routed through it
        /// from the child controls it contains.
        /// </summary>
        private void GenerateEventHandlers()
        {
            // Start listening to the routing events of the master details control.
            this.AddHandler(MasterDynamicEvents.PrimaryRoutedEvent, new RoutedEventHandler(MasterDynamicEventsPrimaryRoutedEvent));
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Stores the scanner for later status updates. The label is shown only when PLI is
        /// supported and a PLI parameter category exists (&amp;&amp; is evaluated before ?:).
        /// Otherwise the label collapses. The ref parameter is only read and is never reassigned.
        /// </summary>
        public void SetProgrammableLabelVisibility(ref Scanner scanner)
        {
            DOMScanner = scanner;
            ProgrammableLabel.Visibility = scanner.IsPLISupported && (scanner.PliParameterCat != null) ? Visibility.Visible : Visibility.Collapsed;
        }

        public void UpdateStatusSign()
        {
            // When PLI is unavailable the caret keeps whatever visibility it already had.
            if (DOMScanner.IsPLISupported && DOMScanner.PliParameterCat != null)
            {
                // The caret appears only when the PLI category differs from its default.
                caretSign.Visibility = DOMScanner.PliParameterCat.IsDefault ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public void SetSymbologySelection(String selectedItemName)
        {
            ucNGVisualComboBox.SetSelection(selectedItemName);  
        }

        public void UpdateSymbologyCaretSymbol()
        {
            ucNGVisualComboBox.UpdateFactoryDefaultStatus();
        }
        #endregion Public Methods
    }
}
