/*
 * A tree-list control whose column headers sort its items and whose mouse clicks mark a single
 * tree row through an attached IsSelected property. Clicking a header sorts the default collection
 * view of treeView1 by the header's Tag. _lastHeaderClicked and _lastDirection decide whether the
 * next click on a header flips the direction. A mouse-down handler finds the clicked TreeViewItem.
 * It then walks every realized row in expanded branches, setting IsSelected to true on that row
 * and false on the others.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using MeltaLor;

namespace NGDiscoveredScannerListContent
{
    public partial class OfflineList : UserControl
    {
        private GridViewColumnHeader _lastHeaderClicked = null;
        /// <summary>
        /// An attached bool owned by OfflineList with default false. Only SetIsSelected writes it,
        /// so it is separate from the TreeView's own selection.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
               DependencyProperty.RegisterAttached("IsSelected",
                                                   typeof(bool),
                                                   typeof(OfflineList),
                                                   new PropertyMetadata(false));
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        public OfflineList()
        {
            InitializeComponent();
            // The true argument makes Border_MouseDown run even after an inner element, such as a
            // TreeViewItem doing its own selection, has marked the mouse-down handled.
            treeView1.AddHandler(Border.MouseDownEvent, new MouseButtonEventHandler(Border_MouseDown), true);
        }
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // Example: the first click on a header sorts ascending, a second click on it sorts
                // descending, and a third sorts ascending again. Clicking a different header
                // always restarts at ascending.
                if (!Object.Equals(headerClicked, _lastHeaderClicked))
                    direction = ListSortDirection.Ascending;
                else
                    direction = (_lastDirection == ListSortDirection.Ascending)
                                ? ListSortDirection.Descending
                                : ListSortDirection.Ascending;

                // A header whose content is not an NGTextBlock is not sorted, but it is still
                // recorded below as the last header clicked.
                NGCompositeControls.NGTextBlock ngTxBlk = headerClicked.Column.Header as NGCompositeControls.NGTextBlock;
                if (ngTxBlk != null)
                {
                    Sort(ngTxBlk.Tag.ToString(), direction);
                }

                // The previous header's template is cleared only when a different header is
                // clicked.
                if (_lastHeaderClicked != null && !Object.Equals(_lastHeaderClicked, headerClicked))
                    _lastHeaderClicked.Column.HeaderTemplate = null;

                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        private void Sort(string sortBy, ListSortDirection direction)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(treeView1.ItemsSource);

            dataView.SortDescriptions.Clear();
            // Clearing first keeps a single sort key. The "Item." prefix binds to each element's
            // Item property, so a Tag of Serial sorts by Item.Serial.
            dataView.SortDescriptions.Add(new SortDescription("Item." + sortBy, direction));
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            OfflineCascadedModel OfflineModelData = new OfflineCascadedModel();
            // Nothing is marked unless the tree already has a selected item, and the cast throws
            // if that item is not an OfflineCascadedModel.
            if (treeView1.SelectedItem != null)
            {
                OfflineModelData = (OfflineCascadedModel)treeView1.SelectedItem;

                TreeViewItem treeViewItem = FindTreeViewItem(e.OriginalSource);
                MouseButton button = e.ChangedButton;

                if (treeViewItem != null)
                {
                    // Only left and right clicks change the marking; other buttons leave it as it
                    // was.
                    if (button == MouseButton.Left || button == MouseButton.Right)
                    {
                        foreach (TreeViewItem expTVI in GetExpandedTreeViewItems(treeView1))
                        {
                            if (expTVI != null)
                            {
                                SetIsSelected(expTVI, expTVI == treeViewItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields rows depth-first, each parent before its children. ContainerFromIndex gives null
        /// for rows without a generated container, and children of collapsed rows are never
        /// visited, so those rows keep their old IsSelected value.
        /// </summary>
        private static IEnumerable<TreeViewItem> GetExpandedTreeViewItems(ItemsControl tree)
        {
            for (int i = 0; i < tree.Items.Count; i++)
            {
                var item = tree.ItemContainerGenerator.ContainerFromIndex(i) as TreeViewItem;
                if (item != null)
                {
                    yield return item;

                    if (item.IsExpanded)
                    {
                        foreach (TreeViewItem subItem in GetExpandedTreeViewItems(item))
                        {
                            yield return subItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Climbs visual parents from the clicked element and returns the nearest TreeViewItem.
        /// Clicking inside a nested row therefore returns that row, not its parent. Returns null
        /// when the source is not a DependencyObject or when the climb runs out of parents.
        /// </summary>
        private static TreeViewItem FindTreeViewItem(object obj)
        {
            DependencyObject dep = obj as DependencyObject;

            if (dep == null)
            {
                return null;
            }

            if (dep is TreeViewItem)
            {
                return (TreeViewItem)dep;
            }

            return FindTreeViewItem(VisualTreeHelper.GetParent(dep));
        }

        public static void SetIsSelected(DependencyObject obj,
           bool value)
        {
            obj.SetValue(IsSelectedProperty, value);
        }
    }
}
