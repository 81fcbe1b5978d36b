using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state on selecting a new value on the
    /// controls dynamically created cases.
    /// </summary>
    public class NGConfigChangeItemDynamicRoutedEventArgs : RoutedEventArgs 
    {
        public GlobalEnumerations.ConfigurationGenericActions ChangeItem = GlobalEnumerations.ConfigurationGenericActions.NONE;
        /// <summary>
        /// -1 marks that no menu hash code was set; handlers use it to tell which menu the control
        /// belongs to.
        /// </summary>
        public int MenuHashCode = -1;
    }
}
