using System.Windows;
using System;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state of the main global actions.
    /// </summary>
    public class NGGlobalActionsRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Carries the global action being signalled, plus an optional payload object and a flag.
        /// </summary>
        public GlobalEnumerations.GlobalActions ConfigMenuAction;
        public Object DataObject;
        public bool Flag;
    }
}
