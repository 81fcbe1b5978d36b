using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Values of RSMScanner.BluetoothState that tell how a local scanner is joined to this host.
    /// </summary>
    public static class BluetoothConnectionTypes
    {
        /// <summary>
        /// Paired straight with this host over Bluetooth (the Bluetooth imager client, state 3).
        /// </summary>
        public const int paired = (int)BluetoothStates.DIRECT_BLUETOOTH_HOST_MODE;
    }
}
