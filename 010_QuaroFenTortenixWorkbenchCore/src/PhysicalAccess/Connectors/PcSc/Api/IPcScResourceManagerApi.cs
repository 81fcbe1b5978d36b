using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Resource manager calls of the native PC/SC library: context, reader list, status wait and
    /// connect.
    /// </summary>
    internal interface IPcScResourceManagerApi
    {
        /// <summary>
        /// Encoding of the reader names the native library returns.
        /// </summary>
        Encoding TextEncoding { get; }

        PcScError EstablishContext(uint contextScope, out IntPtr contextHandle);
        PcScError ReleaseContext(IntPtr contextHandle);
        PcScError IsValidContext(IntPtr contextHandle);
        PcScError FreeMemory(SafeHandle contextHandle, IntPtr memoryHandle);
        PcScError ListReaders(SafeHandle contextHandle, byte[] buffer, ref uint bufferSize);
        PcScError Cancel(SafeHandle contextHandle);
        PcScError GetStatusChange(SafeHandle contextHandle, uint timeout, ref List<CommonReaderState> readerStates);
        PcScError Connect(SafeHandle contextHandle, string readerName, uint accessMode, uint prefferedProtocol, out IntPtr cardHandle, out uint activeProtocol);
    }
}
