using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
    /// <summary>
    /// Field order and sizes must match the native reader-state layout exactly. A mismatch shifts
    /// every later entry when an array of these is marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct LinuxReaderStateStruct
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string ReaderName;   //the name of the reader
        public IntPtr UserData;     //pointer to per-reader user data
        /// <summary>
        /// The three state fields are 64-bit here, while the macOS and Windows layouts use 32-bit
        /// uint.
        /// </summary>
        public long CurrentState;    //current state from previous Get call
        public long EventState;      //current state from last Get call
        public long AtrLength;       //the number of valid bytes in the ATR
        /// <summary>
        /// The ATR buffer is 33 bytes here but 36 in the Windows layout. Only AtrLength bytes are
        /// meaningful.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33, ArraySubType = UnmanagedType.U1)]
        public byte[] Atr;             //the ATR of the card, if any, right justified
    }
}
