using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for BarCodePrintoutOptionType.xaml
    /// </summary>
    public partial class BarCodePrintoutOptionType : UserControl
    {
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        private string DialogTitle = "TODO: Do the dialog titles";

        public BarCodePrintoutOptionType()
        {
            InitializeComponent();

            GenerateEventHandlers();

            // This is just a work around.  LoadDialogTitleValue will always be valid, but ReSharper complains,
            // since the event is never added to.
            LoadDialogTitleValue += TitleValue => { };
        }

        /// <summary>
        /// Returns -1 when nothing is selected, as ComboBox.SelectedIndex does.
        /// </summary>
        public int GetSelectedViewIndex()
        {
            return cmbPrintBarcodesTypeValue.SelectedIndex;
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // Never null, because the constructor adds an empty handler.
            LoadDialogTitleValue(DialogTitle);
        }
    }
}
