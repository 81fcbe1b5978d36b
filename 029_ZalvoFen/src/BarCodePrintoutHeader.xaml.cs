using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for BarCodePrintoutHeader.xaml
    /// </summary>
    public partial class BarCodePrintoutHeader : UserControl
    {
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        /// <summary>
        /// Title sent to LoadDialogTitleValue once the control has loaded, so the host can show it.
        /// </summary>
        private string DialogTitle = ZalvoFenRes.BarCodePrintoutHeader;

        public BarCodePrintoutHeader()
        {
            InitializeComponent();

            GenerateEventHandlers();

            // This is just a work around.  LoadDialogTitleValue will always be valid, but ReSharper complains,
            // since the event is never added to.
            LoadDialogTitleValue += TitleValue => { };
        }

        #region Event Handlers...

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
           // Never null here, because the constructor adds an empty handler before any Loaded
           // event can fire.
           LoadDialogTitleValue(DialogTitle);
        }

        #endregion
    }
}
