/*
 * Carries the values shown for a plug-in whose firmware comparison reported a problem: the
 * comparison result, the scanner model, the plug-in name and both firmware versions, set through
 * the constructor or the properties.
 */
using MeltaLor;

namespace MeltaLor
{
    public class IncompatiblePluginDialogData
    {
        private GlobalEnumerations.FirmwareCompareReturnCodes firmwareCode;
        private string model;
        private string pluginName;
        private string firmwareVersion;
        private string firmwareVersionInPlugin;

        /// <summary>
        /// Stores each argument unchanged; none is checked for null.
        /// </summary>
        public IncompatiblePluginDialogData(
            GlobalEnumerations.FirmwareCompareReturnCodes FirmwareCode, 
            string Model, 
            string PluginName, 
            string FirmwareVersion, 
            string FirmwareVersionInPlugin)
        {
            firmwareCode = FirmwareCode;
            model = Model;
            pluginName = PluginName;
            firmwareVersion = FirmwareVersion;
            firmwareVersionInPlugin = FirmwareVersionInPlugin;
        }

        public GlobalEnumerations.FirmwareCompareReturnCodes FirmwareCode
        {
            get
            {
                return firmwareCode;
            }

            set
            {
                firmwareCode = value;
            }
        }

        public string Model
        {
            get
            {
                return model;
            }

            set
            {
                model = value;
            }
        }

        public string PluginName
        {
            get
            {
                return pluginName;
            }

            set
            {
                pluginName = value;
            }
        }

        /// <summary>
        /// The getter wraps the stored value in the ReleaseXxxYyyyMmDd resource text and a closing
        /// parenthesis, while the setter stores the raw value, so assigning a value read from here
        /// back to it adds the wrapping a second time.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return Properties.MeltaLorRes.ReleaseXxxYyyyMmDd + firmwareVersion + ")";
            }
            set
            {
                firmwareVersion = value;
            }
        }

        public string FirmwareVersionInPlugin
        {
            get
            {
                // Wraps the plug-in's firmware version in the same way as FirmwareVersion.
                return Properties.MeltaLorRes.ReleaseXxxYyyyMmDd + firmwareVersionInPlugin + ")";
            }
            set
            {
                firmwareVersionInPlugin = value;
            }
        }

    }
}
