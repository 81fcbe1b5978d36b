/*
 * Registers the NGFindScannerRouted bubbling event and wraps it as a CLR event.
 */
using System.Windows;

namespace MeltaLor
{
    public class NGFindScannerRoutedEvents : UIElement
    {
        /// <summary>
        /// Registered once, as a static field; bubbling carries the event from the raising element
        /// up through its ancestors.
        /// </summary>
        public static readonly RoutedEvent NGFindScannerRoutedEvent = EventManager.RegisterRoutedEvent("NGFindScannerRouted",
           RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGFindScannerRoutedEvents));

        public event RoutedEventHandler NGFindScannerRouted
        {
            add { AddHandler(NGFindScannerRoutedEvent, value); }
            remove { RemoveHandler(NGFindScannerRoutedEvent, value); }
        }
    }
}
