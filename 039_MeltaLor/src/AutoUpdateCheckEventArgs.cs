/*
 * Carries the result of an automatic update check: counts of new and updated plug-ins, the bytes
 * still to download and whether a utility update exists. Each property setter stores its value and
 * then raises PropertyChanged with that property's name, so a bound view refreshes as the object
 * is filled in. UpdateState is a plain public field, so assigning it raises nothing.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace MeltaLor
{
    /// <summary>
    /// object to pass updates from plug in manager regarding the auto update status
    /// </summary>
    public class AutoUpdateCheckEventArgs : EventArgs
    {
        public GlobalEnumerations.AutoUpdateState UpdateState;
        private int _NewPluginCount = 0;
        private int _UpdatedPluginCount = 0;
        private long _PendingPlugInDownloadSize = 0;
        private bool _UtilityUpdateFound = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public int NewPluginCount
        {
            get
            {
                return _NewPluginCount;
            }
            set
            {
                _NewPluginCount = value;
                NotifyPropertyChanges("NewPluginCount");
            }
        }
        public int UpdatedPluginCount
        {
            get
            {
                return _UpdatedPluginCount;
            }
            set
            {
                _UpdatedPluginCount = value;
                NotifyPropertyChanges("UpdatedPluginCount");
            }
        }
        public long PendingPlugInDownloadSize
        {
            get
            {
                return _PendingPlugInDownloadSize;
            }
            set
            {
                _PendingPlugInDownloadSize = value;
                NotifyPropertyChanges("PendingPlugInDownloadSize");
            }
        }
        public bool UtilityUpdateFound
        {
            get
            {
                return _UtilityUpdateFound;
            }
            set
            {
                _UtilityUpdateFound = value;
                NotifyPropertyChanges("UtilityUpdateFound");
            }
        }
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. The name is passed through
        /// unchanged, so it must match a property name for bindings to refresh.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
