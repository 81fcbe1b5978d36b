/*
 * Defines the bubbling NGMessageRouted event and its argument type, which carry a message dialog's
 * chosen action to ancestor elements. Action stays CLOSE_MESSAGE when the raiser leaves it unset.
 */
using System;
using System.Windows;
using MeltaLor;
namespace ZalvoFen
{
    public class NGMessageRoutedEventArgs : RoutedEventArgs
    {
        public GlobalEnumerations.MessageActionType Action = GlobalEnumerations.MessageActionType.CLOSE_MESSAGE;
    }

    public class NGMessageRoutedEvents : UIElement
    {
        /// <summary>
        /// Handlers are typed as RoutedEventHandler, so they must cast the args to
        /// NGMessageRoutedEventArgs to read Action.
        /// </summary>
        public static readonly RoutedEvent NGMessageRoutedEvent =
        EventManager.RegisterRoutedEvent("NGMessageRouted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGMessageRoutedEvents));

        public event RoutedEventHandler NGMessageRouted
        {
            add { AddHandler(NGMessageRoutedEvent, value); }
            remove { RemoveHandler(NGMessageRoutedEvent, value); }
        }

    }
}
