/*
 * Reports download progress for plug-ins and for the utility as separate percentages, status texts
 * and progress messages. Each setter stores its value and raises PropertyChanged with that
 * property's name, so bound progress views refresh. Nothing checks that a percentage stays between
 * 0 and 100. The two status texts start as MeltaLorRes resource strings, and the two progress
 * messages start empty.
 */
using System;
using System.ComponentModel;
using MeltaLor.Properties;
namespace MeltaLor
{
    /// <summary>
    /// object to pass updates from plug in manager regarding the auto update progress
    /// </summary>
    public class AutoUpdateProgressEventArgs : EventArgs
    {
        private int _PlugInPercentageComplete = 0;
        private int _UtilityPercentageComplete = 0;
        /// <summary>
        /// The initial status texts are read from the resource class once, when the object is
        /// built.
        /// </summary>
        private string _PlugInPercentageCompleteStatus = MeltaLorRes.PendingPlugInDownloa_Message;
        private string _UtilityPercentageCompleteStatus = MeltaLorRes.DownloadingUtilityUp_Message;
        private string _PlugInPercentageCompleteProgMsg = "";
        private string _UtilityPercentageCompleteProgMsg = "";
        public event PropertyChangedEventHandler PropertyChanged;

        public int PlugInPercentageComplete
        {
            get
            {
                return _PlugInPercentageComplete;
            }
            set
            {
                _PlugInPercentageComplete = value;
                NotifyPropertyChanges("PlugInPercentageComplete");
            }
        }

        public int UtilityPercentageComplete
        {
            get
            {
                return _UtilityPercentageComplete;
            }
            set
            {
                _UtilityPercentageComplete = value;
                NotifyPropertyChanges("UtilityPercentageComplete");
            }
        }

        public string PlugInPercentageCompleteStatus
        {
            get
            {
                return _PlugInPercentageCompleteStatus;
            }
            set
            {
                _PlugInPercentageCompleteStatus = value;
                NotifyPropertyChanges("PlugInPercentageCompleteStatus");
            }
        }

        public string UtilityPercentageCompleteStatus
        {
            get
            {
                return _UtilityPercentageCompleteStatus;
            }
            set
            {
                _UtilityPercentageCompleteStatus = value;
                NotifyPropertyChanges("UtilityPercentageCompleteStatus");
            }
        }

        public string PlugInPercentageCompleteProgMsg
        {
            get
            {
                return _PlugInPercentageCompleteProgMsg;
            }
            set
            {
                _PlugInPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("PlugInPercentageCompleteProgMsg");
            }
        }

        public string UtilityPercentageCompleteProgMsg
        {
            get
            {
                return _UtilityPercentageCompleteProgMsg;
            }
            set
            {
                _UtilityPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("UtilityPercentageCompleteProgMsg");
            }
        }
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached, with this object as sender and
        /// the given name unchanged.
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
