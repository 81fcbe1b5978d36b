/*
 * A TreeView that holds a GridViewColumnCollection in a Columns dependency property and looks up
 * its default style by its own type rather than by TreeView.
 */
using System.Windows;
using System.Windows.Controls;

namespace NGDiscoveredScannerListContent
{
    public class TreeListView : TreeView
    {
        public TreeListView()
        {
            // Each instance gets its own collection, because the registered default value is null.
            Columns = new GridViewColumnCollection();
        }

        static TreeListView()
        {
            ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));
            // Without this override the control would pick up the TreeView default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        public static readonly DependencyProperty ColumnsProperty;

        public GridViewColumnCollection Columns
        {
            get
            {
                return (GridViewColumnCollection)GetValue(ColumnsProperty);
            }
            set
            {
                SetValue(ColumnsProperty, value);
            }
        }
    }
}
