namespace DorriLia
{
    /// <summary>
    /// Values of RSMScanner.BluetoothState (an int): 1 is the base that carries the scanner linked
    /// to it, 2 the Bluetooth scanner talking through such a base (see GlobalEnumerations.BluetoothState).
    /// </summary>
    public static class BluetoothTypes
    {
        public const int Primary = 1;
    }

    public enum Bluetooth
    {
        COMMUNICATION = 2,
    }
}
