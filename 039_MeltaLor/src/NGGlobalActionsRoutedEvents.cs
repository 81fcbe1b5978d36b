/*
 * Registers a bubbling WPF routed event named NGActionRouted and exposes it as a CLR event whose
 * add and remove go through AddHandler and RemoveHandler.
 */
using System.Windows;

namespace MeltaLor
{
    public class NGGlobalActionsRoutedEvents : UIElement
    {
        public static readonly RoutedEvent NGActionRoutedEvent = EventManager.RegisterRoutedEvent("NGActionRouted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGGlobalActionsRoutedEvents));

        public event RoutedEventHandler NGActionRouted
        {
            add { AddHandler(NGActionRoutedEvent, value); }
            remove { RemoveHandler(NGActionRoutedEvent, value); }
        }
    }
}
