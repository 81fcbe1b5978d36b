using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
    /// <summary>
    /// CharSet.Unicode and LPWStr marshal the reader name as UTF-16. The Linux and macOS layouts
    /// use a narrow LPStr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct WinReaderStateStruct
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ReaderName;   //the name of the reader
        public IntPtr UserData;     //pointer to per-reader user data
        public uint CurrentState;    //current state from previous Get call
        public uint EventState;      //current state from last Get call
        public uint AtrLength;       //the number of valid bytes in the ATR
        /// <summary>
        /// The ATR buffer is 36 bytes here, longer than on the other platforms. Only AtrLength
        /// bytes hold the ATR.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36, ArraySubType = UnmanagedType.U1)]
        public byte[] Atr;             //the ATR of the card, if any, right justified
    }
}
