/*
 * Code-behind for the basic cable panel. It toggles a warning grid and turns clicks into routed
 * events. Mouse handlers for printing cable barcodes and updating firmware both funnel through one
 * helper. That helper raises NGActionRoutedEvent with the chosen global action, which ancestors
 * can handle. A second helper raises ChangeItemSelectedEvent with a configuration area.
 */
using System.Windows.Controls;
using System.Windows;
using NGCompositeControls;
using MeltaLor;
using System.Windows.Input;
using ZalvoFen;

namespace NGConfigTabContent
{
    public partial class ConfigCableBasic : UserControl
    {
        public ConfigCableBasic()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Passing true shows the warning grid and false collapses it, which also frees its layout
        /// space.
        /// </summary>
        public void ShowWarningMessage(bool isVisible)
        {
            if (isVisible == true)
                gdWarningMessage.Visibility = Visibility.Visible;
            else
                gdWarningMessage.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Raises ChangeItemSelectedEvent from this control with the given area as ChangeItem.
        /// Source is set to this control explicitly.
        /// </summary>
        void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            NGConfigChangeItemRoutedEventArgs args = new NGConfigChangeItemRoutedEventArgs();
            args.ChangeItem = AreaChoice;
            args.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;
            args.Source = this;

            this.RaiseEvent(args);
        }

        private void NGCables_PrintBarcodes(object sender, MouseButtonEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PrintInterfaceCableBarcodes);
        }
        
        private void NGCables_UpdateFirmware(object sender, MouseButtonEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.UpdateFirmware);
        }
        /// <summary>
        /// Wraps the given action in NGGlobalActionsRoutedEventArgs and raises NGActionRoutedEvent
        /// from this control for ancestor handlers to act on.
        /// </summary>
        void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs routedEventArg = new NGGlobalActionsRoutedEventArgs
                                                                {
                                                                    ConfigMenuAction = GlobalAction,
                                                                    RoutedEvent =
                                                                        NGGlobalActionsRoutedEvents.NGActionRoutedEvent
                                                                };
            this.RaiseEvent(routedEventArg);
        }

    }
}
