/*
 * Format option panel that raises LoadDialogTitleValue with its title when loaded. Whenever the
 * drop-down closes on its first item, it replaces the combo box text with a localized default
 * label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for BarCodePrintoutOptionFormat.xaml
    /// </summary>
    public partial class BarCodePrintoutOptionFormat : UserControl
    {
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        private string DialogTitle = ZalvoFenRes.BarcodePrintOptionFo_Message505;

        public BarCodePrintoutOptionFormat()
        {
            InitializeComponent();

            GenerateEventHandlers();

            // This is just a work around.  LoadDialogTitleValue will always be valid, but ReSharper complains,
            // since the event is never added to.
            LoadDialogTitleValue += TitleValue => { };
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // The constructor's empty handler keeps this invocation from failing on an event with
            // no subscribers.
            LoadDialogTitleValue(DialogTitle);
        }

        #region Modified Combo Box Items

        private void cmbPrintBarcodesFormatFormValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cmbPrintBarcodesFormatFormValue_Drop(object sender, DragEventArgs e)
        {
        }

        private void cmbPrintBarcodesFormatFormValue_DropDownClosed(object sender, EventArgs e)
        {
            // Index 0 is treated as the default entry, and its text is replaced by the localized
            // Default label. Other indices, or -1 for no selection, leave the text as the
            // selection set it.
            if (cmbPrintBarcodesFormatFormValue.SelectedIndex == 0)
            {
                cmbPrintBarcodesFormatFormValue.Text = ZalvoFenRes.Default85;
            }
        }

        private void cmbPrintBarcodesFormatFormValue_SourceUpdated(object sender, DataTransferEventArgs e)
        {
        }

        #endregion
    }
}
