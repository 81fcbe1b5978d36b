/*
 * Makes the panel's protected BringIndexIntoView callable from outside code to scroll an item
 * index into view.
 */
using System.Windows.Controls;

namespace NGDiscoveredScannerListContent
{
    public class MyVirtualizingStackPanel : VirtualizingStackPanel
    {
        public void BringIntoView(int index)
        {
             this.BringIndexIntoView(index);
        }
    }
}
