/*
 * Registers six bubbling routed events under the MasterDynamicEvents owner type, so controls in
 * this assembly can raise them and any ancestor in the element tree can listen. All six use the
 * plain RoutedEventHandler signature. Controls such as NGTextBox raise them with
 * MeltaLor.NGDynamicRoutedEventArgs, so listeners cast the args to read the values. Registration
 * runs once, in static field initialisation. Five events also get CLR event wrappers that forward
 * add and remove to UIElement.AddHandler and RemoveHandler.
 */
using System.Windows;
using System.Windows.Controls;

namespace NGCompositeControls
{
    /// <summary>
    /// the routed event method needs to exist somewhere before the build process with this greate we only
    /// have to vest this in one place. Inherits from UIElement because it provides the lightest weight
    /// vehicle for adding a routed event.
    /// </summary>
    public class MasterDynamicEvents : UIElement
    {
        #region Routed Events
        /// <summary>
        /// Raised by NGTextBox whenever an edit passes its pattern check, carrying the parameter ID
        /// and the previous and new values.
        /// </summary>
        public static readonly RoutedEvent PrimaryRoutedEvent =
            EventManager.RegisterRoutedEvent(
            "PrimaryRouted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MasterDynamicEvents));

        public static readonly RoutedEvent InValidParameterEvent =
          EventManager.RegisterRoutedEvent(
          "InValidParameter", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MasterDynamicEvents));

        public static readonly RoutedEvent ParamSettingRoutedEvent =
          EventManager.RegisterRoutedEvent(
          "ParamSettingRouted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MasterDynamicEvents));


        public static readonly RoutedEvent DLRoutedEvent =
                 EventManager.RegisterRoutedEvent(
                 "DLRouted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MasterDynamicEvents));

        public static readonly RoutedEvent ModifyDataRoutedEvent =
                 EventManager.RegisterRoutedEvent(
                 "ModifyDataRouted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MasterDynamicEvents));
        /// <summary>
        /// Raised by NGTextBox on a double-click of its label in search mode. No CLR event wrapper
        /// is declared for it, so listeners attach with AddHandler and this field.
        /// </summary>
        public static readonly RoutedEvent SearchDoubleClickRoutedEvent =
                EventManager.RegisterRoutedEvent(
                "SearchDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MasterDynamicEvents));

        #endregion
        #region Event Properties
        /// <summary>
        /// The wrapper stores handlers in the element's routed handler store, not in a delegate
        /// field, so RaiseEvent on this element reaches them.
        /// </summary>
        public event RoutedEventHandler PrimaryRouted
        {
            add { AddHandler(PrimaryRoutedEvent, value); }
            remove { RemoveHandler(PrimaryRoutedEvent, value); }
        }
        public event RoutedEventHandler InValidParameter
        {
            add { AddHandler(InValidParameterEvent, value); }
            remove { RemoveHandler(InValidParameterEvent, value); }
        }
        public event RoutedEventHandler ParamSettingRouted
        {
            add { AddHandler(ParamSettingRoutedEvent, value); }
            remove { RemoveHandler(ParamSettingRoutedEvent, value); }
        }
        public event RoutedEventHandler DLRouted
        {
            add { AddHandler(DLRoutedEvent, value); }
            remove { RemoveHandler(DLRoutedEvent, value); }
        }

        public event RoutedEventHandler ModifyDataRouted
        {
            add { AddHandler(ModifyDataRoutedEvent, value); }
            remove { RemoveHandler(ModifyDataRoutedEvent, value); }
        }
        #endregion
    }
}
