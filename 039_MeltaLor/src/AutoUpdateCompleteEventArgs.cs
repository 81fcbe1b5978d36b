using System;
namespace MeltaLor
{
    /// <summary>
    /// object to pass updates from plug in manager regarding the auto update status
    /// </summary>
    public class AutoUpdateCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// A public field rather than a property, so assigning it raises no change notification.
        /// </summary>
        public GlobalEnumerations.AutoUpdateState UpdateState;
    }
}
