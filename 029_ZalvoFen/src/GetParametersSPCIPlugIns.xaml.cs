/*
 * Shows the scanner found on the previous screen: its family, firmware and COM port, plus one
 * PluginItem for each available plug-in. Picking a plug-in stores it on the scanner and raises
 * GetSPCIScannerConfiguration. Change Scanner raises ChangesScanner, and Cancel raises the shared
 * routed event.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class GetParametersSPCIPlugIns : UserControl
    {
        #region Declaration
        private SPCIScanner _Scanner;
        #endregion
        #region Delegates

        public delegate void ChangesScannerDelegate();
        public event ChangesScannerDelegate ChangesScanner;

        public delegate void GetSPCIScannerConfigurationDelegate(SPCIScanner scanner);
        public event GetSPCIScannerConfigurationDelegate GetSPCIScannerConfiguration;
        #endregion

        #region Constructor
        public GetParametersSPCIPlugIns()
        {
            InitializeComponent();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Reads ScannerPlugInList[0].Family, so the list must not be empty; GetParametersSPCI
        /// raises ShowSPCIPlugIns only with a non-empty list.
        /// </summary>
        public void Initialize(List<ScannerPlugIn> ScannerPlugInList,SPCIScanner scanner)
        {
            this._Scanner = scanner;
            tbkFamilyModel.Text = ScannerPlugInList[0].Family;
            tbkExistingFirmware.Text = scanner.Firmware;
            // Port line is the resource prefix followed by the number, such as prefix + "3".
            tbkCOMPort.Text = Properties.ZalvoFenRes.Com14 + scanner.PortNumber.ToString();
            // Clearing first means that calling this again replaces the items instead of adding
            // more.
            spPlugins.Children.Clear();
            for (int i = 0; i < ScannerPlugInList.Count; i++)
            {
                BuildPluginItem(ScannerPlugInList[i]);
            }
        }

        public void BuildPluginItem(ScannerPlugIn NewPlugin)
        {
            PluginItem tempItem = new PluginItem(NewPlugin);
            tempItem.Margin = new Thickness(2, 2, 6, 2);
            // Each item reports its chosen version back through TempItem_PluginSelected.
            tempItem.PluginSelected += new PluginItem.PluginSelectedDelegate(TempItem_PluginSelected);
            spPlugins.Children.Add(tempItem);
        }

        private void TempItem_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            // The chosen version is set on the same scanner object before listeners receive it.
            _Scanner.PlugIn = SelectedItem;
            GetSPCIScannerConfiguration(this._Scanner);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.GetParametersSPCI, GlobalEnumerations.ConfigDialogAction.Cancel, null));
        }
        private void btnGChangeScanner_Click(object sender, RoutedEventArgs e)
        {
            this.ChangesScanner();
        }
        #endregion

        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs newEventArgs = new ZalvoFenRoutedEventArgs();
            newEventArgs.NGDialogReturnObject = EventSource;
            newEventArgs.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            RaiseEvent(newEventArgs);
        }
    }
}
