/*
 * Turns a visual element into a left indent for tree rows. It walks up the visual tree, counts the
 * TreeViewItem ancestors it meets (the element itself included), and multiplies that count less
 * one by a fixed step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace NGDiscoveredScannerListContent
{
    public class TreeListViewConverter : IValueConverter
    {
        public const double Indentation = 24;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null input yields null instead of an indent or an exception.
            if (value == null) { return null; }
            if (targetType == typeof(double) && typeof(DependencyObject).IsAssignableFrom(value.GetType()))
            {
                DependencyObject item = value as DependencyObject;
                // Starting at -1 gives zero indent to an element whose nearest TreeViewItem is
                // top-level; an element under three nested TreeViewItems ends at depth 2, giving
                // 24 * 2 = 48.
                int depth = -1;
                while (item != null)
                {
                    if (typeof(TreeViewItem).IsAssignableFrom(item.GetType()))
                    {
                        depth++;
                    }
                    item = VisualTreeHelper.GetParent(item);
                }

                return Indentation * depth;
            }

            // Any target type other than double, or a value that is not a DependencyObject,
            // throws.
            throw new NotSupportedException(String.Format("Conversion Failed"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This method is not supported.");
        }
    }
}
