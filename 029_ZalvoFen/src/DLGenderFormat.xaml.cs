/*
 * Lets the user pick a custom gender format for one parsing field. The constructor casts the
 * passed object to DLCustomModifier to take its scanner and selected field, then lists the
 * scanner's global gender options as radio buttons. Checking a button records its DLParsingField
 * as the pending choice. Save writes that choice to the field before raising the OK action through
 * the shared routed event, and Cancel raises its action without writing anything.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DLGenderFormat.xaml
    /// </summary>
    public partial class DLGenderFormat : UserControl
    {
        Scanner DOMScannerObj;
        public string DialogName = "Custom Gender Format";
        DLParsingField SelectedField;
        DLParsingField SelectedItem;
        public DLGenderFormat(ref object DLModifierField)
        {
            InitializeComponent();
            DOMScannerObj = ((DLCustomModifier)DLModifierField).ScannerObj;
            SelectedField = ((DLCustomModifier)DLModifierField).SelectedDataField;
            GenderFields.ItemsSource = DOMScannerObj.DLParsingParameterCat.GlobalData.GenderOptions;
        }

        private void CancelButton_Click (object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        private void SaveButton_Click (object sender, RoutedEventArgs e)
        {
            // SelectedItem stays null only if no button was ever checked, including by the
            // load-time match, and in that case the field keeps its existing modifier.
            if (SelectedItem != null)
                SelectedField.Modifier = SelectedItem;
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OKButton);
        }

        private void rbGender_Checked (object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton Object)
            {
                if(Object.DataContext is DLParsingField)
                {
                    SelectedItem = (DLParsingField)Object.DataContext;
                }
            }
        }

        private void GenderRadioButton_Loaded (object sender, RoutedEventArgs e)
        {
            if(sender is RadioButton Object)
            {
                // The match is on text, so a button is preselected only when its content's string
                // form equals the current modifier's Name, e.g. "Male" against "Male"; setting
                // IsChecked also fires rbGender_Checked.
                if(Object.Content.ToString()== SelectedField.Modifier.Name)
                {
                    Object.IsChecked = true;
                }
            }
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
