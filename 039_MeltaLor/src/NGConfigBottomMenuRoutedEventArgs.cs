using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state of the Bottom Menu on all the configuration tabs.
    /// </summary>
    public class NGConfigBottomMenuRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Defaults to DONE when the sender does not set a specific bottom-menu action.
        /// </summary>
        public GlobalEnumerations.ConfigurationBottomMenu ConfigButtonAction = GlobalEnumerations.ConfigurationBottomMenu.DONE;
    }
}
