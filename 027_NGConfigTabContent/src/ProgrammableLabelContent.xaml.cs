using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// The programmable label (label identifier) screen: one row per symbology whose label is
    /// sent as another type, chosen from the scanner's PliParameterCat (original type from
    /// SymbologyTypes, transmit type from TransmitSymbologyTypes). Every change rebuilds
    /// SelectedSymbologyTypes and writes the PLI buffer to parameter 2115.
    /// </summary>
    public partial class ProgrammableLabelContent : UserControl
    {
        private Scanner DOMScannerObj;

        public ProgrammableLabelContent()
        {
            InitializeComponent();
        }

        public void SetGlobalScanner(ref Scanner scanner)
        {
            DOMScannerObj = scanner;
            // Rows are cleared before the null checks, so a missing scanner or PLI category leaves
            // the list empty rather than stale.
            spLabels.Children.Clear();
            if (scanner == null || scanner.PliParameterCat == null)
                return;
            foreach (ProgrammableLabelField selected in scanner.PliParameterCat.SelectedSymbologyTypes)
                AddRow(selected.Value, selected.Modifier == null ? null : selected.Modifier.Value);
        }

        private void AddRow(string originalValue, string transmitValue)
        {
            ProgrammableLabelParaCat cat = DOMScannerObj.PliParameterCat;
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 2, 0, 2) };
            row.Children.Add(NewCombo(cat.SymbologyTypes, originalValue));
            row.Children.Add(NewCombo(cat.TransmitSymbologyTypes, transmitValue));
            spLabels.Children.Add(row);
        }

        private ComboBox NewCombo(System.Collections.IEnumerable items, string value)
        {
            ComboBox combo = new ComboBox { Width = 210, Margin = new Thickness(0, 0, 10, 0), ItemsSource = items, DisplayMemberPath = "Description" };
            // A null value selects the "0x00" entry. If no item matches, the combo stays
            // unselected.
            combo.SelectedItem = items.Cast<ProgrammableLabelField>().FirstOrDefault(o => o.Value == (value ?? "0x00"));
            // Attached after SelectedItem is set, so building the rows does not trigger a save.
            combo.SelectionChanged += (s, e) => SaveLabels();
            return combo;
        }

        private void btnAddLabel_Click(object sender, RoutedEventArgs e)
        {
            // AddRow reads PliParameterCat, so a row is only added when it exists.
            if (DOMScannerObj != null && DOMScannerObj.PliParameterCat != null)
                AddRow(null, null);
        }

        /// <summary>
        /// Rows whose original and transmit types are both chosen become the selection.
        /// </summary>
        private void SaveLabels()
        {
            ProgrammableLabelParaCat cat = DOMScannerObj.PliParameterCat;
            // The selection is rebuilt from every row on each change, so its order follows the row
            // order.
            cat.SelectedSymbologyTypes.Clear();
            foreach (StackPanel row in spLabels.Children.OfType<StackPanel>())
            {
                ProgrammableLabelField original = ((ComboBox)row.Children[0]).SelectedItem as ProgrammableLabelField;
                ProgrammableLabelField transmit = ((ComboBox)row.Children[1]).SelectedItem as ProgrammableLabelField;
                // Incomplete or "0x00" rows stay on screen but are left out of the selection and
                // the buffer.
                if (original == null || transmit == null || original.Value == "0x00" || transmit.Value == "0x00")
                    continue;
                ProgrammableLabelField selected = original.ShallowCopy();
                selected.Modifier = transmit.ShallowCopy();
                cat.SelectedSymbologyTypes.Add(selected);
            }
            // Without parameter 2115 the selection is still updated but no buffer is written.
            if (DOMScannerObj.RawParameterDictionary.ContainsKey("2115"))
                DOMScannerObj.RawParameterDictionary["2115"].SetCurrentValue(ProgrammableLabelCodec.PLIDomToPLIBuffer(cat));
            ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref DOMScannerObj);
        }
    }
}
