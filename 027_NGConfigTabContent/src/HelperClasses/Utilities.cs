using System.Windows;
using System.Windows.Media;

namespace NGConfigTabContent
{
    /// <summary>
    /// Visual tree look-ups for the configuration screens.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The first element of type T below parent (depth first, parent itself not included),
        /// e.g. the ScrollViewer inside a list's template; null when there is none.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
