using MeltaLor;

namespace NGMasterPresenation
{
    /// <summary>
    /// RSMScanner.BluetoothState values the tab host compares against. A scanner paired straight
    /// to the PC's Bluetooth reports state 3 (GlobalEnumerations.BluetoothStates
    /// DIRECT_BLUETOOTH_HOST_MODE), the state UnpairDirectBTScanner also unpairs.
    /// </summary>
    internal static class RSMScannerBluetoothStates
    {
        public const int RSMScannerStateBTPPaired = (int)GlobalEnumerations.BluetoothStates.DIRECT_BLUETOOTH_HOST_MODE;
        public const int RSMScannerStateBTDisabled = (int)GlobalEnumerations.BluetoothStates.DIRECT_BLUETOOTH_HOST_MODE;
    }
}
