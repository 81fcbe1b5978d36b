/*
 * Exposes the Windows PC/SC smart-card library through the workbench's PC/SC API, resource-manager
 * and connection interfaces. Each wrapper passes its arguments to a matching P/Invoke declaration
 * and casts the returned int to PcScError, so failures come back as codes rather than exceptions.
 * Under PC/SC, callers establish a context first. They then list readers, wait for status changes
 * or connect to a card, exchange data on the card handle, and finally disconnect and release the
 * context. GetStatusChange is the one wrapper that does more than forward: it converts reader
 * states to the native struct layout and back.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
    /// <summary>
    /// Implements all three interfaces, so one instance can serve both the context-level calls and
    /// the card-connection calls.
    /// </summary>
    internal sealed class PcScWinSCard : IPcScApi, IPcScResourceManagerApi, IPcScConnectionApi
    {
        /// <summary>
        /// Every import below binds to this library, so the class only works where WinSCard.dll can
        /// be loaded.
        /// </summary>
        private const string WinSCardPcScLibrary = "WinSCard.dll";
        /// <summary>
        /// Unicode marshalling matches the explicit "W" entry points used for the calls that take
        /// or return reader names, so strings cross the boundary as UTF-16.
        /// </summary>
        private const CharSet CharacterSet = CharSet.Unicode;

        #region DllImports

        /// <summary>
        /// Both reserved pointers must be zero under PC/SC. The context comes back as a raw IntPtr,
        /// which the caller owns until it calls ReleaseContext.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardEstablishContext", CharSet = CharacterSet)]
        internal static extern int SCardEstablishContext_WinSCard([In] UInt32 scope, [In, Optional] IntPtr reserved1,
            [In, Optional] IntPtr reserved2, out IntPtr contextHandle);

        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardIsValidContext", CharSet = CharacterSet)]
        internal static extern int SCardIsValidContext_WinSCard([In] IntPtr contextHandle);

        /// <summary>
        /// Takes a raw IntPtr rather than a SafeHandle, so no SafeHandle reference counting guards
        /// this call. The caller decides when the handle is freed.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardReleaseContext", CharSet = CharacterSet)]
        internal static extern int SCardReleaseContext_WinSCard([In] IntPtr contextHandle);

        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardFreeMemory", CharSet = CharacterSet)]
        internal static extern int SCardFreeMemory_WinSCard(
            [In] System.Runtime.InteropServices.SafeHandle contextHandle,
            [In] IntPtr memoryHandle);

        /// <summary>
        /// The length is counted in UTF-16 characters, but the buffer is bytes, so it needs twice
        /// that size. For example, a length of 20 means 40 bytes. Passing a null buffer asks only
        /// for the required length, which the native call writes back through the ref argument.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardListReadersW", CharSet = CharacterSet)]
        internal static extern int SCardListReaders_WinSCard([In] System.Runtime.InteropServices.SafeHandle contextHandle, [In, Optional,
                                                MarshalAs(UnmanagedType.LPWStr)] string groups, [Out] byte[] readers,
            [In, Out] ref UInt32 readersCharacterLength);

        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardCancel", CharSet = CharacterSet)]
        internal static extern int SCardCancel_WinSCard([In] System.Runtime.InteropServices.SafeHandle contextHandle);

        /// <summary>
        /// SizeParamIndex 3 ties the marshalled array length to the size argument. The array is
        /// marshalled in and out, so the event states that the native side writes are copied back
        /// into it.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardGetStatusChangeW", CharSet = CharacterSet)]
        internal static extern int SCardGetStatusChange_WinSCard([In] System.Runtime.InteropServices.SafeHandle contextHandle, [In] UInt32 timeout,
            [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] WinReaderStateStruct[] readerStates,
            [In] UInt32 size);

        /// <summary>
        /// The card handle comes back raw, together with the protocol the reader actually
        /// negotiated from the preferred set.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardConnectW", CharSet = CharacterSet)]
        internal static extern int SCardConnect_WinSCard([In] System.Runtime.InteropServices.SafeHandle contextHandle, [In, MarshalAs(UnmanagedType.LPWStr)]
            string readerName,
            [In] uint accessMode, [In] uint preferredProtocols, out IntPtr cardHandle, out uint activeProtocol);

        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardReconnect", CharSet = CharacterSet)]
        internal static extern int SCardReconnect_WinSCard([In] System.Runtime.InteropServices.SafeHandle cardHandle,
            [In] uint accessMode, [In] uint preferredProtocols,
            [In] uint cardAction, out uint activeProtocol);

        /// <summary>
        /// Like ReleaseContext, this takes a raw IntPtr, so it can be called on a handle that is
        /// not wrapped in a SafeHandle.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardDisconnect", CharSet = CharacterSet)]
        internal static extern int SCardDisconnect_WinSCard([In] IntPtr cardHandle, [In] uint cardAction);

        /// <summary>
        /// Each buffer has its own in/out length: on entry it is the buffer's capacity, and on
        /// return it is the amount the native call filled.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardStatusW", CharSet = CharacterSet)]
        internal static extern int SCardStatus_WinSCard([In] System.Runtime.InteropServices.SafeHandle cardHandle, [Out] byte[] readerNamesBuffer,
            [In, Out] ref uint readerNamesBufferLength, out uint cardState, out uint protocolId,
            [Out] byte[] answerToResetBuffer, [In, Out] ref uint answerToResetBufferLength);

        /// <summary>
        /// Here the response capacity is passed by value and the filled length comes back through a
        /// separate out argument, unlike Transmit.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardControl", CharSet = CharacterSet)]
        internal static extern int SCardControl_WinSCard(
            [In] System.Runtime.InteropServices.SafeHandle cardHandle,
            [In] uint controlCode,
            [In] byte[] sendBuffer,
            [In] uint sendBufferLength,
            [Out] byte[] responseBuffer,
            [In] uint responseBufferLength,
            out uint responseLength
        );

        /// <summary>
        /// sendPci points to protocol control information for the active protocol. recvPci may be
        /// IntPtr.Zero, and recvBufferLength carries the capacity in and the received byte count
        /// out.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardTransmit", CharSet = CharacterSet)]
        internal static extern int SCardTransmit_WinSCard(
            [In] System.Runtime.InteropServices.SafeHandle cardHandle,
            [In] IntPtr sendPci,
            [In] byte[] sendBuffer,
            [In] uint sendBufferLength,
            [In, Out, Optional] IntPtr recvPci,
            [Out] byte[] recvBuffer,
            [In, Out] ref uint recvBufferLength
        );

        /// <summary>
        /// The length is in/out, as in Status.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardGetAttrib", CharSet = CharacterSet)]
        internal static extern int SCardGetAttrib_WinSCard([In] System.Runtime.InteropServices.SafeHandle cardHandle,
            [In] uint attributeId, [Out] byte[] responseBuffer, [In, Out] ref uint length);

        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardSetAttrib", CharSet = CharacterSet)]
        internal static extern int SCardSetAttrib_WinSCard([In] System.Runtime.InteropServices.SafeHandle cardHandle,
            [In] uint attributeId, [In] byte[] sendBuffer,
            [In] uint sendBufferLength);

        /// <summary>
        /// A transaction begun here is meant to be closed by EndTransaction on the same card
        /// handle. The cardAction passed there says what happens to the card afterwards.
        /// </summary>
        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardBeginTransaction", CharSet = CharacterSet)]
        internal static extern int SCardBeginTransaction_WinSCard([In] System.Runtime.InteropServices.SafeHandle cardHandle);

        [DllImport(WinSCardPcScLibrary, EntryPoint = "SCardEndTransaction", CharSet = CharacterSet)]
        internal static extern int SCardEndTransaction_WinSCard([In] System.Runtime.InteropServices.SafeHandle cardHandle, [In] uint cardAction);

        #endregion DllImports

        /// <summary>
        /// Reader-name buffers filled by the W entry points are UTF-16, so callers should decode
        /// them with this encoding.
        /// </summary>
        public Encoding TextEncoding { get { return Encoding.Unicode; } }

        public PcScError EstablishContext(UInt32 contextScope, out IntPtr contextHandle)
        {
            // Passes zero for both reserved parameters, so callers supply only the scope.
            return (PcScError)SCardEstablishContext_WinSCard(contextScope, IntPtr.Zero, IntPtr.Zero, out contextHandle);
        }


        public PcScError ReleaseContext(IntPtr contextHandle) => (PcScError)SCardReleaseContext_WinSCard(contextHandle);

        public PcScError IsValidContext(IntPtr contextHandle) => (PcScError)SCardIsValidContext_WinSCard(contextHandle);

        public PcScError FreeMemory(SafeHandle contextHandle, IntPtr memoryHandle) =>
            (PcScError)SCardFreeMemory_WinSCard(contextHandle, memoryHandle);

        /// <summary>
        /// A null group list asks PC/SC for readers in all groups.
        /// </summary>
        public PcScError ListReaders(SafeHandle contextHandle, byte[] buffer, ref uint bufferSize) =>
            (PcScError)SCardListReaders_WinSCard(contextHandle, null, buffer, ref bufferSize);

        public PcScError Cancel(SafeHandle contextHandle) => (PcScError)SCardCancel_WinSCard(contextHandle);

        public PcScError GetStatusChange(SafeHandle contextHandle, UInt32 timeout, ref List<CommonReaderState> readerStates)
        {
            // Converts each common state to the native struct through the explicit conversion
            // operator, so the array matches the layout the native call expects.
            var winReaderStates = readerStates.Select(s => (WinReaderStateStruct)s).ToArray();
            // Passing the array's own length keeps the size argument consistent with the
            // SizeParamIndex marshalling above.
            var pcScError = (PcScError)SCardGetStatusChange_WinSCard(contextHandle, timeout, winReaderStates,
                (uint)winReaderStates.Length);
            // The caller's variable is reassigned to a new list built from the updated structs;
            // the list object passed in is left unchanged. An empty input list yields an empty
            // array and an empty result.
            readerStates = winReaderStates.Select(s => (CommonReaderState)s).ToList();
            return pcScError;
        }

        public PcScError Connect(SafeHandle contextHandle, string readerName, uint accessMode, uint prefferedProtocol, out IntPtr cardHandle,
            out uint activeProtocol) => (PcScError)SCardConnect_WinSCard(contextHandle, readerName, accessMode, prefferedProtocol,
            out cardHandle, out activeProtocol);

        public PcScError Reconnect(SafeHandle cardHandle, uint accessMode, uint prefferedProtocol, uint cardAction,
            out uint activeProtocol) => (PcScError)SCardReconnect_WinSCard(cardHandle, accessMode, prefferedProtocol,
            cardAction, out activeProtocol);

        /// <summary>
        /// Mirrors ReleaseContext by taking a raw handle; the SafeHandle-based calls above cannot
        /// be used with it.
        /// </summary>
        public PcScError Disconnect(IntPtr cardHandle, uint cardAction) => (PcScError)SCardDisconnect_WinSCard(cardHandle, cardAction);

        public PcScError Status(SafeHandle cardHandle, byte[] readerNamesBuffer, ref uint bufferLength, out uint cardState, out uint protocolId,
            byte[] atrBuffer, ref uint atrBufferLength) => (PcScError)SCardStatus_WinSCard(cardHandle, readerNamesBuffer, ref bufferLength,
            out cardState, out protocolId, atrBuffer, ref atrBufferLength);

        public PcScError Control(SafeHandle cardHandle, uint controlCode, byte[] sendBuffer, uint sendBufferLength, byte[] responseBuffer, uint responseBufferLength, out uint responseLength)
        => (PcScError)SCardControl_WinSCard(cardHandle, controlCode, sendBuffer, sendBufferLength, responseBuffer, responseBufferLength, out responseLength);

        /// <summary>
        /// The returned PcScError reports only whether the exchange ran. The card's own status
        /// words, if any, arrive at the end of recvBuffer within the returned length.
        /// </summary>
        public PcScError Transmit(SafeHandle cardHandle, IntPtr sendPci, byte[] sendBuffer, uint sendBufferLength, IntPtr recvPci, byte[] recvBuffer, ref uint recvBufferLength)
        => (PcScError)SCardTransmit_WinSCard(cardHandle, sendPci, sendBuffer,
            sendBufferLength, recvPci, recvBuffer, ref recvBufferLength);

        public PcScError GetAttribute(SafeHandle cardHandle, uint attributeId, byte[] responseBuffer, ref uint length) => (PcScError)
            SCardGetAttrib_WinSCard(cardHandle, attributeId, responseBuffer, ref length);

        public PcScError SetAttribute(SafeHandle cardHandle, uint attributeId, byte[] sendBuffer, uint sendBufferLength) => (PcScError)
            SCardSetAttrib_WinSCard(cardHandle, attributeId, sendBuffer, sendBufferLength);

        public PcScError BeginTransaction(SafeHandle cardHandle) => (PcScError)SCardBeginTransaction_WinSCard(cardHandle);

        /// <summary>
        /// Ends a transaction opened by BeginTransaction, applying cardAction to the card.
        /// </summary>
        public PcScError EndTransaction(SafeHandle cardHandle, uint cardAction) => (PcScError)SCardEndTransaction_WinSCard(cardHandle, cardAction);
    }
}
