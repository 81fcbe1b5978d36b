using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
    /// <summary>
    /// Pack = 1 removes padding between fields. Without it, the size and offsets would not match
    /// the native struct on this platform.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct OsxReaderStateStruct
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string ReaderName;   //the name of the reader
        public IntPtr UserData;     //pointer to per-reader user data
        /// <summary>
        /// The state fields are 32-bit uint here, unlike the 64-bit fields in the Linux layout.
        /// </summary>
        public uint CurrentState;    //current state from previous Get call
        public uint EventState;      //current state from last Get call
        public uint AtrLength;       //the number of valid bytes in the ATR
        /// <summary>
        /// The ATR buffer length must stay 33 to keep the struct size in step with the native side.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33, ArraySubType = UnmanagedType.U1)]
        public byte[] Atr;             //the ATR of the card, if any, right justified
    }
}
