/*
 * Shows first, previous, next and last buttons for a barcode printout and forwards each click as a
 * parameterless event; the paging itself is left to the subscriber. Once loaded, the control
 * raises LoadDialogTitleValue with its resource title.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class BarCodePrintoutPageNavigation : UserControl
    {
        string DialogTitle = ZalvoFenRes.BarCodePrintPageNavigation;

        public BarCodePrintoutPageNavigation()
        {
            InitializeComponent();
            GenerateEventHandlers();

            // The empty subscriber keeps LoadDialogTitleValue from being null when the Loaded
            // handler invokes it.
            LoadDialogTitleValue += (TitleValue =>
            {
            }
            );
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitle);
        }

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        /// <summary>
        /// Unlike the title event, the four move events get no default handler.
        /// </summary>
        public delegate void MoveFirstDelegate();
        public event MoveFirstDelegate MoveFirst;

        public delegate void MovePreviousDelegate();
        public event MovePreviousDelegate MovePrevious;

        public delegate void MoveNextDelegate();
        public event MoveNextDelegate MoveNext;

        public delegate void MoveLastDelegate();
        public event MoveLastDelegate MoveLast;

        /// <summary>
        /// Each click invokes its event directly, so the host must subscribe to all four move
        /// events before the buttons can be used.
        /// </summary>
        private void btnFirst_Click(object sender, RoutedEventArgs e)
        {
            MoveFirst();
        }

        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            MovePrevious();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            MoveNext();
        }

        private void btnLast_Click(object sender, RoutedEventArgs e)
        {
            MoveLast();
        }


    }
}
