using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state on when the user wants to Modify a summary.
    /// </summary>
    public class NGConfigSummaryDynamicRoutedEventArgs : RoutedEventArgs 
    {
        public GlobalEnumerations.ConfigurationGenericActions ChangeItem = GlobalEnumerations.ConfigurationGenericActions.NONE;
        /// <summary>
        /// Identifies the summary being modified by its menu name; an empty string means none was
        /// set.
        /// </summary>
        public string MenuName = "";
    }
}
