/*
 * Holds one firmware-update request: a plug-in version object, a firmware file URI, a
 * configuration file URI and a configuration type, with no validation and no change notification.
 */
namespace MeltaLor
{
    public class FirmwareUpdateItem
    {
        private ScannerPlugInVersion _PlugInVersionObject;
        /// <summary>
        /// Both URIs start as empty strings rather than null, so callers can read them before they
        /// are set.
        /// </summary>
        private string _FirmwareFileUri = string.Empty;
        private string _ConfigurationFileUri = string.Empty;
        /// <summary>
        /// Stays CURRENT until a caller assigns another configuration type.
        /// </summary>
        private GlobalEnumerations.ConfigurationTypes _ConfigurationType = GlobalEnumerations.ConfigurationTypes.CURRENT;

        public FirmwareUpdateItem()
        {
            
        }

        public string FirmwareFileUri
        {
            get
            {
                return _FirmwareFileUri;
            }
            set
            {
                _FirmwareFileUri = value;
            }
        }

        public string ConfigurationFileUri
        {
            get
            {
                return _ConfigurationFileUri;
            }
            set
            {
                _ConfigurationFileUri = value;
            }
        }

        public ScannerPlugInVersion PlugInVersionObject
        {
            get
            {
                return _PlugInVersionObject;
            }
            set
            {
                _PlugInVersionObject = value;
            }
        }

        public GlobalEnumerations.ConfigurationTypes ConfigurationType
        {
            get
            {
                return _ConfigurationType;
            }
            set
            {
                _ConfigurationType = value;
            }
        }
    }
}
