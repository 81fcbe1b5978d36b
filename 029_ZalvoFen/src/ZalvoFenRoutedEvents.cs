/*
 * Registers one bubbling routed event owned by this class, plus a CLR event wrapper that adds and
 * removes handlers on an instance.
 */
using System.Windows;

namespace ZalvoFen
{
    /// <summary>
    /// Bubbling sends the event from the raising element up through each ancestor.
    /// </summary>
    public class ZalvoFenRoutedEvents : UIElement
    {
        //Declare a routed event
        public static readonly RoutedEvent ZalvoFenRoutedEvent = EventManager.RegisterRoutedEvent("ZalvoFenRouted",
                                                                 RoutingStrategy.Bubble,
                                                                 typeof(RoutedEventHandler), typeof(ZalvoFenRoutedEvents));

        //provide CLR accessor
        public event RoutedEventHandler ZalvoFenRouted { add { AddHandler(ZalvoFenRoutedEvent, value); } remove { RemoveHandler(ZalvoFenRoutedEvent, value); } }

    }
}
