/*
 * Sends a fixed dialog title to listeners through the LoadDialogTitleValue event when the
 * control's Loaded event fires. The title is read from the resource strings when the control is
 * created. A listener must subscribe before the control loads to receive the title.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class BarCodePrintoutConfigOptionBarcodeLayout : UserControl
    {
        /// <summary>
        /// Read once for each instance, when the control is constructed.
        /// </summary>
        private string DialogTitle = Properties.ZalvoFenRes.BarCodeLayoutPrintOp_Message520;

        #region Event
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        #endregion

        public BarCodePrintoutConfigOptionBarcodeLayout()
        {
            InitializeComponent();
            GenerateEventHandlers();

            // setup default event Dlg Title  
            LoadDialogTitleValue += delegate(string TitleValue) { };

        }
        private void GenerateEventHandlers()
        {
            // callback when complete UI loaded
            this.Loaded += new RoutedEventHandler(ActionSelectActionsTree_Loaded);
        }

        /// <summary>
        /// Invokes the event with no null check. The empty handler added in the constructor keeps
        /// the invocation list non-empty, so this call does not fail when no one else has
        /// subscribed.
        /// </summary>
        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // Call method wired to event, pass back value
            LoadDialogTitleValue(DialogTitle);
        }


    }
}
