/*
 * Lets the user edit the four page margins of a barcode printout in text boxes, and strips every
 * character other than digits, dots and minus signs as they type. When a box gains focus, its text
 * is saved. When the box loses focus, when Enter is released in it, or when the refresh button is
 * clicked, ReportDef.ValidateMargins receives the box's current text, the saved text and the
 * margin side, and its result is written back to the box. Once loaded, the control raises
 * LoadDialogTitleValue with its resource title so a host can display it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalvoFen.Properties;
using EvraLin;
using System.Text.RegularExpressions;

namespace ZalvoFen
{
    public partial class BarCodePrintoutPageLayout : UserControl
    {
        /// <summary>
        /// Each field holds a margin box's text as it was at construction or at the box's latest
        /// GotFocus. It is passed to ReportDef.ValidateMargins as the second argument, next to the
        /// edited text, for the same side.
        /// </summary>
        string LeftMargin = "";
        string RightMargin = "";
        string TopMargin = "";
        string BottomMargin = "";
        /// <summary>
        /// Title string taken from the resources and handed to LoadDialogTitleValue subscribers
        /// when the control loads.
        /// </summary>
        string DialogTitle = ZalvoFenRes.BarCodePrintPageLayo_Message463;


        public BarCodePrintoutPageLayout()
        {
            InitializeComponent();
            GenerateEventHandlers();

            // This empty handler means the event always has at least one subscriber. Without it,
            // the direct invocation in the Loaded handler would find no handler to call if the
            // host had not attached one.
            LoadDialogTitleValue += (TitleValue =>
                    {
                    }
            );

            // Takes the saved values from whatever text the boxes have after InitializeComponent.
            // A box that is validated before it ever gains focus still has a previous value to
            // pass along.
            LeftMargin = tbxPrintoutsPageLayoutMarginsLeftValue.Text;
            RightMargin = tbxPrintoutsPageLayoutMarginsRightValue.Text;
            TopMargin = tbxPrintoutsPageLayoutMarginsTopValue.Text;
            BottomMargin = tbxPrintoutsPageLayoutMarginsBottomValue.Text;
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded. The title is sent again each time the control is loaded into a
            // visual tree.
            LoadDialogTitleValue(DialogTitle);
        }

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        /// <summary>
        /// Validation on leaving a box compares the edited text with the text saved at focus, for
        /// that side only. Whatever ValidateMargins returns replaces the box's content.
        /// </summary>
        private void tbxPrintoutsPageLayoutMarginsLeftValue_LostFocus(object sender, RoutedEventArgs e)
        {
            tbxPrintoutsPageLayoutMarginsLeftValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsLeftValue.Text, LeftMargin, ReportDef.MarginType.Left);
        }

        private void tbxPrintoutsPageLayoutMarginsRightValue_LostFocus(object sender, RoutedEventArgs e)
        {
            tbxPrintoutsPageLayoutMarginsRightValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsRightValue.Text, RightMargin, ReportDef.MarginType.Right);
        }

        private void tbxPrintoutsPageLayoutMarginsTopValue_LostFocus(object sender, RoutedEventArgs e)
        {
            tbxPrintoutsPageLayoutMarginsTopValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsTopValue.Text, TopMargin, ReportDef.MarginType.Top);
        }

        private void tbxPrintoutsPageLayoutMarginsBottomValue_LostFocus(object sender, RoutedEventArgs e)
        {
            tbxPrintoutsPageLayoutMarginsBottomValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsBottomValue.Text, BottomMargin, ReportDef.MarginType.Bottom);
        }

        /// <summary>
        /// Saves the text before any edit begins, so the later LostFocus, Enter or refresh
        /// validation has the value the user started from.
        /// </summary>
        private void tbxPrintoutsPageLayoutMarginsLeftValue_GotFocus(object sender, RoutedEventArgs e)
        {
            LeftMargin = tbxPrintoutsPageLayoutMarginsLeftValue.Text;
        }

        private void tbxPrintoutsPageLayoutMarginsRightValue_GotFocus(object sender, RoutedEventArgs e)
        {
            RightMargin = tbxPrintoutsPageLayoutMarginsRightValue.Text;
        }

        private void tbxPrintoutsPageLayoutMarginsTopValue_GotFocus(object sender, RoutedEventArgs e)
        {
            TopMargin = tbxPrintoutsPageLayoutMarginsTopValue.Text;
        }

        private void tbxPrintoutsPageLayoutMarginsBottomValue_GotFocus(object sender, RoutedEventArgs e)
        {
            BottomMargin = tbxPrintoutsPageLayoutMarginsBottomValue.Text;
        }

        /// <summary>
        /// Each keystroke or paste in a margin box goes through the same numeric filter.
        /// </summary>
        private void tbxPrintoutsPageLayoutMarginsLeftValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateTextForNumeric(tbxPrintoutsPageLayoutMarginsLeftValue);
        }

        private void tbxPrintoutsPageLayoutMarginsRightValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateTextForNumeric(tbxPrintoutsPageLayoutMarginsRightValue);
        }

        private void tbxPrintoutsPageLayoutMarginsTopValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateTextForNumeric(tbxPrintoutsPageLayoutMarginsTopValue);
        }

        private void tbxPrintoutsPageLayoutMarginsBottomValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateTextForNumeric(tbxPrintoutsPageLayoutMarginsBottomValue);
        }
        
        private void ValidateTextForNumeric(TextBox textBox)
        {
            int lastCaretIndex = textBox.CaretIndex;
            String lastValue = textBox.Text;

            // Removes every run of characters outside 0-9, '.' and '-'. For example, "1a2.5mm"
            // becomes "12.5".
            String newValue = Regex.Replace(textBox.Text, "[^0-9.-]+", "");

            textBox.Text = newValue;

            // The caret is put back only when something was stripped, and it goes one place before
            // where it stood. Typing "x" after "12" leaves the caret at 3; the text returns to
            // "12" and the caret to 2.
            if (!lastValue.Equals(newValue))
                textBox.CaretIndex = lastCaretIndex - 1;

        }
        /// <summary>
        /// Validates all four boxes at once, each against its own saved value. Boxes the user never
        /// left are validated too.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            tbxPrintoutsPageLayoutMarginsLeftValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsLeftValue.Text, LeftMargin, ReportDef.MarginType.Left);
            tbxPrintoutsPageLayoutMarginsRightValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsRightValue.Text, RightMargin, ReportDef.MarginType.Right);
            tbxPrintoutsPageLayoutMarginsTopValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsTopValue.Text, TopMargin, ReportDef.MarginType.Top);
            tbxPrintoutsPageLayoutMarginsBottomValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsBottomValue.Text, BottomMargin, ReportDef.MarginType.Bottom);
        }

        private void tbxPrintoutsPageLayoutMarginsLeftValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter validates the box immediately. It then pushes a synthetic Tab KeyDown through
            // the input manager, so focus moves on just as it would after a Tab press.
            if(e.Key== Key.Enter)

            {
                tbxPrintoutsPageLayoutMarginsLeftValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsLeftValue.Text, LeftMargin, ReportDef.MarginType.Left);
                KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                InputManager.Current.ProcessInput(args);
            }
        }

        /// <summary>
        /// Same Enter handling as the left box, but for the right margin.
        /// </summary>
        private void tbxPrintoutsPageLayoutMarginsRightValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)

            {
                tbxPrintoutsPageLayoutMarginsRightValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsRightValue.Text, RightMargin, ReportDef.MarginType.Right);
                KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                InputManager.Current.ProcessInput(args);
            }
        }

        /// <summary>
        /// Same Enter handling as the left box, but for the top margin.
        /// </summary>
        private void tbxPrintoutsPageLayoutMarginsTopValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)

            {
                tbxPrintoutsPageLayoutMarginsTopValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsTopValue.Text, TopMargin, ReportDef.MarginType.Top);
                KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                InputManager.Current.ProcessInput(args);
            }
        }

        /// <summary>
        /// Same Enter handling as the left box, but for the bottom margin.
        /// </summary>
        private void tbxPrintoutsPageLayoutMarginsBottomValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)

            {
                tbxPrintoutsPageLayoutMarginsBottomValue.Text = ReportDef.ValidateMargins(tbxPrintoutsPageLayoutMarginsBottomValue.Text, BottomMargin, ReportDef.MarginType.Bottom);
                KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                InputManager.Current.ProcessInput(args);
            }
        }
    }
}
