/*
 * A ToggleButton subclass with an empty constructor; it adds nothing beyond its own distinct type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NGDiscoveredScannerListContent
{
    public class TreeListViewExpander : ToggleButton
    {
        public TreeListViewExpander()
        {
            
        }
    }
}
