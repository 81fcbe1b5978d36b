using System;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Card connection calls of the native PC/SC library.
    /// </summary>
    internal interface IPcScConnectionApi
    {
        /// <summary>
        /// Failures come back as a PcScError rather than an exception, so every caller has to check
        /// the result.
        /// </summary>
        PcScError Reconnect(SafeHandle cardHandle, uint accessMode, uint prefferedProtocol, uint cardAction, out uint activeProtocol);
        PcScError Disconnect(IntPtr cardHandle, uint cardAction);
        /// <summary>
        /// bufferLength and atrBufferLength go in as buffer sizes and come back as the number of
        /// bytes written.
        /// </summary>
        PcScError Status(SafeHandle cardHandle, byte[] readerNamesBuffer, ref uint bufferLength, out uint cardState, out uint protocolId, byte[] atrBuffer, ref uint atrBufferLength);
        PcScError Control(SafeHandle cardHandle, uint controlCode, byte[] sendBuffer, uint sendBufferLength, byte[] responseBuffer, uint responseBufferLength, out uint responseLength);
        /// <summary>
        /// recvBufferLength goes in as the capacity of recvBuffer and comes back as the number of
        /// bytes received.
        /// </summary>
        PcScError Transmit(SafeHandle cardHandle, IntPtr sendPci, byte[] sendBuffer, uint sendBufferLength, IntPtr recvPci, byte[] recvBuffer, ref uint recvBufferLength);
        PcScError GetAttribute(SafeHandle cardHandle, uint attributeId, byte[] responseBuffer, ref uint length);
        PcScError SetAttribute(SafeHandle cardHandle, uint attributeId, byte[] sendBuffer, uint sendBufferLength);
        PcScError BeginTransaction(SafeHandle cardHandle);
        PcScError EndTransaction(SafeHandle cardHandle, uint cardAction);
    }
}
