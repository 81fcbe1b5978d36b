using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace NGConfigTabContent
{
    /// <summary>
    /// The list the user works in on the rule screens (ADF actions, DL and UDI output fields).
    /// SelectedItem is the item last put into a list; SelectedListIndex is the position of the
    /// row the pointer is on: the row of a delete button being clicked, or the row a context menu
    /// was opened from (else the list's selected row). -1 when the pointer is on no list row.
    /// </summary>
    public static class CurrentList
    {
        public static object SelectedItem { get; set; }

        public static int SelectedListIndex
        {
            get
            {
                DependencyObject element = Mouse.DirectlyOver as DependencyObject;
                while (element != null)
                {
                    ListBoxItem row = element as ListBoxItem;
                    if (row != null)
                    {
                        ItemsControl list = ItemsControl.ItemsControlFromItemContainer(row);
                        return list == null ? -1 : list.ItemContainerGenerator.IndexFromContainer(row);
                    }
                    if (element is Selector)
                        return ((Selector)element).SelectedIndex;
                    ContextMenu menu = element as ContextMenu;
                    element = menu != null ? menu.PlacementTarget
                        : (element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element));
                }
                return -1;
            }
        }
    }
}
