using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state on selecting a new value on the
    /// controls but not all of them only those whom share the same Event by generic XAML control e.g. Slider.ValueChanged Event
    /// </summary>
    public class NGConfigChangeItemRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Defaults to NONE, so handlers can tell that no specific generic action was set.
        /// </summary>
        public GlobalEnumerations.ConfigurationGenericActions ChangeItem = GlobalEnumerations.ConfigurationGenericActions.NONE;
    }
}
