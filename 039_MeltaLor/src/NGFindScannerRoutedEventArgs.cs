using System.Collections.Generic;
using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state when a scanner is found.
    /// </summary>
    public class NGFindScannerRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Defaults to the single configuration find action; the scanner list starts empty rather
        /// than null.
        /// </summary>
        public GlobalEnumerations.FindScannerAction FindScannerAction = GlobalEnumerations.FindScannerAction.FIND_SCANNER_CONFIGURATION_SINGLE;
        public List<RSMScanner> RSMScanners = new List<RSMScanner>();
        /// <summary>
        /// Null when the event is not about a firmware update.
        /// </summary>
        public FirmwareUpdateItem FirmwareUpdateData = null;
    }
}
