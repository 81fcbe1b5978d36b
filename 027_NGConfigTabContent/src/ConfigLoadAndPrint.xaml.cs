/*
 * Code-behind for the load, save and print panel. The constructor enables or disables the email
 * and print buttons according to the access level it is given. Each button handler maps its click
 * to a global action. The handlers all share one helper that raises NGActionRoutedEvent from this
 * control, so an ancestor performs the actual export, import, print or email.
 */
using System.Windows.Controls;
using System.Windows;
using ZalvoFen;
using MeltaLor;

namespace NGConfigTabContent
{
    public partial class ConfigLoadAndPrint : UserControl
    {
        public ConfigLoadAndPrint(GlobalEnumerations.SetLoadAndPrintAccess type)
        {
            InitializeComponent();
            // Values not listed here leave the buttons as the XAML defines them.
            switch (type)
            {
                // Enabled1DPlus disables both email and print and shows no tooltip on email.
                case GlobalEnumerations.SetLoadAndPrintAccess.Enabled1DPlus:
                    btnEmailBarCode.IsEnabled = false;
                    btnEmailBarCode.ToolTip=null;
                    btnPrintBarcodes.IsEnabled = false;
                    break;
                case GlobalEnumerations.SetLoadAndPrintAccess.Enabled2DOnly:
                    btnEmailBarCode.IsEnabled = true;
                    btnEmailBarCode.ToolTip=null;
                    btnPrintBarcodes.IsEnabled = true;
                    break;
                // Enabled1DOnly keeps printing but disables email, and a tooltip explains why.
                case GlobalEnumerations.SetLoadAndPrintAccess.Enabled1DOnly:
                    btnEmailBarCode.IsEnabled = false;
                    btnEmailBarCode.ToolTip = "Not supported on 1D Laser or Linear Imager scanners.";
                    btnPrintBarcodes.IsEnabled = true;
                    break;
            }
        }
        
        void btnSaveToPC_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Export);
        }
       
        void btnEmailBarCode_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.EmailBarcode);
        }

        void btnLoadConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Import);
        }
        private void btnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PrintBarcodesMenu);
        }
        
        private void btnPrintExportParameterReport_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PrintExportParameterReport);
        }
        /// <summary>
        /// Wraps the action in NGGlobalActionsRoutedEventArgs and raises NGActionRoutedEvent from
        /// this control.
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
        /// <summary>
        /// Raised as the EmailAndFormatConfig action.
        /// </summary>
        private void btnConfig_Click(object sender,RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.EmailAndFormatConfig);    
        }

    }
}
