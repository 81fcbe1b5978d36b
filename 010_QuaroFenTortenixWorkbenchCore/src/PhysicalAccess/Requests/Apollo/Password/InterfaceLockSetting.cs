using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    /// <summary>
    /// Bits combine, so CcidInterface | RfidInterface is 36. All six together are 63 and fit in one
    /// byte.
    /// </summary>
    [Flags]
    public enum InterfaceLockSetting
    {
        EemInterface = 1,
        SerialInterface = 2,
        CcidInterface = 4,
        BtInterface = 8,
        KeyboardInterface = 16,
        RfidInterface = 32,

        // Names the server (005) uses; RfidInterface is the one a configuration card is read on.
        NoInterface = 0,
        Eem = EemInterface,
        Serial = SerialInterface,
        Ccid = CcidInterface,
        Bluetooth = BtInterface,
        Keyboard = KeyboardInterface,
        ConfigCard = RfidInterface
    }
}
