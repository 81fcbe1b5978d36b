/*
 * Drives a search bar whose text box shows a gray placeholder when empty, with an expander that
 * opens while the user clicks or types into it. Typed text goes to subscribers through
 * SearchTextChanged. A double-click on a result arrives as a routed event from inside the control
 * and becomes SearchDoubleClicked, carrying the item's target screen, element type name, ID and
 * category names; the expander then closes. The focus, mouse and key handlers share the expander
 * state and the placeholder: they clear the placeholder on entry and restore it when focus or the
 * expander leaves an empty box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NGCompositeControls;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigurationSearch.xaml
    /// </summary>
    public partial class ConfigurationSearch : UserControl
    {
        #region Events to be used by UI components
        public delegate void TextChangedOnSearchBarDelgate(string textString);

        /// <summary>
        /// Subscribers get the raw box text, including the placeholder string and the empty string,
        /// because the focus handlers rewrite Text and that raises TextChanged too.
        /// </summary>
        public event TextChangedOnSearchBarDelgate SearchTextChanged;

        public delegate void DoubleClickedOnSearchBarDelgate(GlobalEnumerations.ConfigurationGenericActions ScreenToGo, String ClickedElementType, String ID, String subCategory, String mainCategory);

        /// <summary>
        /// Raised only for MeltaLor.ConfigSearchItem results; ClickedElementType is the full type
        /// name of the item's Element, from GetType().ToString().
        /// </summary>
        public event DoubleClickedOnSearchBarDelgate SearchDoubleClicked;

        #endregion

        public ConfigurationSearch()
        {
            InitializeComponent();
            // Registered on the control itself, so the routed event raised by a result row reaches
            // this handler as it travels up the tree; events already marked handled are not
            // delivered here.
            this.AddHandler(MasterDynamicEvents.SearchDoubleClickRoutedEvent, new RoutedEventHandler(SearchDoubleClickRoutedEventHandler));
        }

        private void txtSearchItem_TextChanged(object sender, TextChangedEventArgs e)
        {
            var senderObject = sender as TextBox;
            if (senderObject != null)
            {
                var textString = senderObject.Text;

                if (SearchTextChanged != null)
                    SearchTextChanged(textString);
            }

        }

        private void txtSearchItem_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox senderObject = sender as TextBox;
            // Black marks real input; LostFocus and SetDefaultString switch back to gray when they
            // write the placeholder.
            if (senderObject != null) senderObject.Foreground = Brushes.Black;

            SearchExp.IsExpanded = true;
            // Clearing the placeholder on entry keeps it from being searched for; any other text
            // is kept.
            if ((sender as TextBox).Text == GlobalConstants.SEARCH_BAR_DEFAULT_STRING)
                (sender as TextBox).Text = "";
        }

        private void txtSearchItem_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox senderObject = sender as TextBox;
            if (senderObject != null)
            {
                // Only an empty box gets the placeholder back; typed text keeps its black color.
                if (String.IsNullOrEmpty(senderObject.Text))
                {
                    senderObject.Text = GlobalConstants.SEARCH_BAR_DEFAULT_STRING;
                    senderObject.Foreground = Brushes.Gray;
                }
            }
        }

        /// <summary>
        /// Collapsing an open expander also restores the placeholder if the box is empty; opening
        /// it, or collapsing one already closed, only sets IsExpanded. Example: SetExpander(false)
        /// on an open expander with empty text leaves it closed and the box gray with the default
        /// string.
        /// </summary>
        public void SetExpander(bool expand)
        {
            if (SearchExp.IsExpanded)
            {
                SearchExp.IsExpanded = expand;

                if (expand == false)
                    SetDefaultString();
            }
            else
                SearchExp.IsExpanded = expand;
        }

        private void SetDefaultString()
        {
            try
            {
                // The box is found through the expander's visual tree rather than through a field;
                // the name check keeps any other TextBox from being reset.
                var childTextBox = RecursiveVisualChildFinder<TextBox>(SearchExp) as TextBox;

                if (childTextBox != null)
                    if (childTextBox.Name == "txtSearchItem")
                    {
                        if (String.IsNullOrEmpty(childTextBox.Text))
                        {
                            childTextBox.Text = GlobalConstants.SEARCH_BAR_DEFAULT_STRING;
                            childTextBox.Foreground = Brushes.Gray;
                            // Focus moves to the expander after the placeholder is written, so the
                            // box must take focus again, running GotFocus, before it is edited.
                            SearchExp.Focus();
                        }
                    }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches on exact runtime type, so a subclass of T is not returned; a node with no visual
        /// children, or any exception during the walk, yields null.
        /// </summary>
        private static DependencyObject RecursiveVisualChildFinder<T>(DependencyObject rootObject)
        {
            try
            {
                if (VisualTreeHelper.GetChildrenCount(rootObject) > 0)
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(rootObject); i++)
                    {
                        var child = VisualTreeHelper.GetChild(rootObject, i);
                        if (child == null)
                            return null;

                        return child.GetType() == typeof(T) ? child : RecursiveVisualChildFinder<T>(child);
                    }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Walks the logical tree depth-first and lazily, yielding each T before descending into
        /// it; a null root yields nothing, and children that are not DependencyObjects, such as
        /// strings, are not descended into.
        /// </summary>
        public static IEnumerable<T> FindLogicalChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
                foreach (object rawChild in LogicalTreeHelper.GetChildren(depObj))
                {
                    if (rawChild != null && rawChild is T)
                        yield return (T)rawChild;

                    if (rawChild is DependencyObject)
                        foreach (T childOfChild in FindLogicalChildren<T>(rawChild as DependencyObject))
                            yield return childOfChild;
                }
        }

        /// <summary>
        /// Collapsed, unlike Hidden, also frees the help text's layout space.
        /// </summary>
        public void PermHelp(bool show)
        {
            if (show)
                tblPermHelp.Visibility = Visibility.Visible;
            else
                tblPermHelp.Visibility = Visibility.Collapsed;
        }

        private void lvSearch_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void SearchDoubleClickRoutedEventHandler(object sender, RoutedEventArgs e)
        {
            // Marked handled before the type checks, so the event stops bubbling here even when it
            // carries no search item.
            e.Handled = true;
            var args = e as NGDynamicRoutedEventArgs;
            if (args != null && args.EnumeratedValue != null)
            {
                var senderObject = args.EnumeratedValue as MeltaLor.ConfigSearchItem;

                if (SearchDoubleClicked != null && senderObject != null)
                {
                    SearchDoubleClicked(senderObject.ScreenToGo,
                        senderObject.Element.GetType().ToString(),
                        senderObject.ElementID, senderObject.SubCategoryName, senderObject.MainCategoryName);
                    // Closing the expander after raising the event also restores the placeholder
                    // if the box is empty.
                    SetExpander(false);
                }
            }
        }

        private void txtSearchItem_PrevMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox senderObject = sender as TextBox;
            if (senderObject != null) senderObject.Foreground = Brushes.Black;

            SearchExp.IsExpanded = true;
            // Same entry steps as GotFocus, run on the preview event so they happen before the box
            // handles the click itself.
            if (senderObject != null && senderObject.Text == GlobalConstants.SEARCH_BAR_DEFAULT_STRING)
                senderObject.Text = "";
        }

        private void txtSearchItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Return reopens the results and clears the placeholder, as a click into the box does;
            // other keys are ignored here.
            if (e.Key == Key.Return)
            {
                TextBox senderObject = sender as TextBox;
                if (senderObject != null) senderObject.Foreground = Brushes.Black;

                SearchExp.IsExpanded = true;
                if (senderObject != null && senderObject.Text == GlobalConstants.SEARCH_BAR_DEFAULT_STRING)
                    senderObject.Text = "";
            }
        }

        private void rcOuterContent_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the surrounding area closes the results and puts the placeholder back
            // into an empty box.
            SearchExp.IsExpanded = false;
            SetDefaultString();
        }

        /// <summary>
        /// Focuses the clicked row on preview, except when its element is an NGComboBox or
        /// NGCodeLengthBox whose drop-down is open; in that case focus is left where it is.
        /// </summary>
        void UIElement_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var senderObject = sender as ListViewItem;

            if (senderObject != null)
            {
                var configSearchItem = senderObject.DataContext as MeltaLor.ConfigSearchItem;
                if (configSearchItem != null)
                {
                    // The type is matched by name substring, so any type whose full name contains
                    // NGComboBox takes this branch; if the cast then fails, the row is focused.
                    if (configSearchItem.Element.GetType().ToString().Contains("NGComboBox"))
                    {
                        var comboBoxItem = configSearchItem.Element as NGComboBox;

                        if (comboBoxItem == null || !comboBoxItem.IsDropped())
                        { senderObject.Focus(); }
                    }
                    else if (configSearchItem.Element.GetType().ToString().Contains("NGCodeLengthBox"))
                    {
                        var clBoxItem = configSearchItem.Element as NGCodeLengthBox;
                        if (clBoxItem == null || !clBoxItem.ComboIsDropped())
                        { senderObject.Focus(); }
                    }
                    else
                    { senderObject.Focus(); }
                }
            }
        }
    }
}
