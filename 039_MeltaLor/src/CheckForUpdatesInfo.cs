using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// object to pass updates from plug in manager regarding the auto update status
    /// </summary>
    public class CheckForUpdatesInfo
    {
        /// <summary>
        /// A public field that stays null until a caller assigns a list.
        /// </summary>
        public List<ScannerPlugInVersion> AutoDownloadPendingPluginUpdates;
        public enum CheckForUpdatesMode
        {
            MANUAL,
            AUTO_DOWNLOAD,
            AUTO_CHECK,
            // Names the callers use; an alias is another spelling of a member above.
            AllowAutoDownloadAndInstall,
            AutoDeviceOnly,
            AutoInstall,
            AutoDownload = AUTO_DOWNLOAD,
            // The user's own check (the menu's, a plug-in's), in which the dialog starts checking at once.
            CheckForUpdates = MANUAL,
        }

        /// <summary>
        /// Defaults to MANUAL, the first member, with value 0.
        /// </summary>
        public CheckForUpdatesMode AutoInstallMode
        {
            set
            {
                _AutoInstallMode = value;
            }
            get
            {
                return _AutoInstallMode;
            }
        }
        public string Firmware
        {
            set
            {
                _Firmware = value;
            }
            get
            {
                return _Firmware;
            }
        }
        public string Model
        {
            set
            {
                _Model = value;
            }
            get
            {
                return _Model;
            }
        }
        public GlobalEnumerations.CheckForUpdatesType UpdateType
        {
            set
            {
                _UpdateType = value;
            }
            get
            {
                return _UpdateType;
            }
        }
        public ScannerPlugInVersion PluginVersion
        {
            set
            {
                _PluginVersion = value;
            }
            get
            {
                return _PluginVersion;
            }
        }

        private GlobalEnumerations.CheckForUpdatesType _UpdateType;
        private ScannerPlugInVersion _PluginVersion;
        private string _Model = "";
        /// <summary>
        /// Starts as null, unlike _Model, which starts as "".
        /// </summary>
        private string _Firmware;
        private CheckForUpdatesMode _AutoInstallMode;
        /// <summary>
        /// Starts as a new WebUpdates for each instance, but as a public field it can be replaced.
        /// </summary>
        public WebUpdates AutoDownloadWebUpdates = new WebUpdates();
    }
}
