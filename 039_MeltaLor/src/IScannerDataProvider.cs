using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using NLog;
using NGVendor;

namespace MeltaLor
{
    public interface IScannerDataProvider
    {
        /// <summary>
        /// Get the scanner model matching the passed model value.
        /// </summary>
        /// <param name="Model">Model name of scanner to locate</param>
        /// <returns>Matching scanner model</returns>
        ScannerModel GetScannerModel(string Model);

        /// <summary>
        /// Get the plugin version for a scanner for a specific firmware
        /// </summary>
        /// <param name="Model">scanner model number (from AIM query)</param>
        /// <param name="Firmware">scanner firmware version (From AIM)</param>
        ScannerPlugInVersion GetScannerPluginVersion(string Model, string Firmware);

        /// <summary>
        /// Overloads differ in which firmware and device-class inputs they take. Callers pick one
        /// by what the scanner query returned.
        /// </summary>
        ScannerPlugInVersion GetScannerPluginVersion(string Model, string Firmware, string CombinedFirmware, string deviceClass);
        /// <summary>
        /// BluetoothState is a plain int, not an enumeration.
        /// </summary>
        ScannerPlugInVersion GetCombinedScannerPluginVersion(string Model, string Firmware, string CombinedFirmware, string SecondaryModel, string SecondaryFirmware, int BluetoothState);
        ScannerPlugInVersion GetLatestCombinedScannerPluginVersion(string Model, string SecondaryModel);
        ScannerPlugInVersion GetLatestScannerPluginVersion(string Model, string Firmware, string Empty, string deviceClass);

        ScannerPlugInVersion GetScannerPluginVersionForDirectBTScanner(string Model, string Firmware, string CombinedFirmware);

        ScannerPlugInVersion GetLatestScannerPluginVersionForDirectBTScanner(string Model, string Firmware);

        /// <summary>
        /// Every implementation must assign all three out parameters before returning, as C#
        /// requires.
        /// </summary>
        void GetNetworkPreferences(out bool IsIPRange, out string IPAddress1, out string IPAddress2);
        void SetRSMScannerStateSync(RSMScanner scanner, GlobalEnumerations.RSMScannerStates state, int delay);
        /// <summary>
        /// Overload without the delay. In the other overload the delay is an int whose unit this
        /// contract does not fix.
        /// </summary>
        void SetRSMScannerStateSync(RSMScanner scanner, GlobalEnumerations.RSMScannerStates state);

        /// <summary>
        /// Returns a path where logs should be maintained
        /// </summary>
        string GetScannerLoggingPath();

    }
}
