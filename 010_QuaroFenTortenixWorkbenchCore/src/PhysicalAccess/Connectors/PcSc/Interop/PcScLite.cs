/*
 * Binds the PC/SC functions of the pcsc-lite shared library and exposes them through IPcScApi,
 * casting each native int result to PcScError. EstablishContext yields the handle that
 * ListReaders, GetStatusChange, Connect and Cancel then use. A card handle from Connect is then
 * driven by Status, Transmit, Control, and the attribute and transaction calls until Disconnect.
 * Several lengths and protocol values cross the native boundary as nuint, so the wrappers copy
 * each uint into an nuint local and narrow the result back after the call. Reader states cross as
 * LinuxReaderStateStruct arrays converted from CommonReaderState.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using System.Text;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Utilities;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;

internal sealed class PcScLite : IPcScApi
{
    /// <summary>
    /// The library is looked up by this file name through the platform loader when one of these
    /// entry points is first called.
    /// </summary>
    private const string PcScLiteLibrary = @"libpcsclite.so.1";
    /// <summary>
    /// ANSI marshalling sends strings as single bytes, and TextEncoding is ASCII to match.
    /// </summary>
    private const CharSet CharacterSet = CharSet.Ansi;

    /// <summary>
    /// The context comes back as a raw IntPtr, while most later calls take it wrapped in a
    /// SafeHandle.
    /// </summary>
    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardEstablishContext")]
    private static extern int SCardEstablishContext_PcScLite(
        [In] uint scope,
        [In][Optional] IntPtr reserved1,
        [In][Optional] IntPtr reserved2,
        out IntPtr contextHandle
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardIsValidContext")]
    private static extern int SCardIsValidContext_PcScLite([In] IntPtr contextHandle);

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardReleaseContext")]
    private static extern int SCardReleaseContext_PcScLite([In] IntPtr contextHandle);

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardFreeMemory")]
    private static extern int SCardFreeMemory_PcScLite(
        [In] SafeHandle contextHandle,
        [In] IntPtr memoryHandle
    );

    /// <summary>
    /// The library writes readers as a multi-string of null-terminated names ended by an extra
    /// null. A null buffer asks only for the needed length.
    /// </summary>
    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardListReaders")]
    private static extern int SCardListReaders_PcScLite(
        [In] SafeHandle contextHandle,
        [In, Optional][MarshalAs(UnmanagedType.LPStr)] string? groups,
        [Out] byte[]? readers,
        [In, Out] ref nuint readersCharacterLength
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardCancel")]
    private static extern int SCardCancel_PcScLite([In] SafeHandle contextHandle);

    /// <summary>
    /// The array is marshalled both ways, so the EventState and ATR values written by the library
    /// reach the managed structs.
    /// </summary>
    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardGetStatusChange")]
    private static extern int SCardGetStatusChange_PcScLite(
        [In] SafeHandle contextHandle,
        [In] uint timeout,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] LinuxReaderStateStruct[] readerStates,
        [In] uint size
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardConnect")]
    private static extern int SCardConnect_PcScLite(
        [In] SafeHandle contextHandle,
        [In][MarshalAs(UnmanagedType.LPStr)] string readerName,
        [In] uint accessMode,
        [In] uint preferredProtocols,
        out IntPtr cardHandle,
        out nuint activeProtocol
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardReconnect")]
    private static extern int SCardReconnect_PcScLite(
        [In] SafeHandle cardHandle,
        [In] uint accessMode,
        [In] uint preferredProtocols,
        [In] uint cardAction,
        out nuint activeProtocol
    );

    /// <summary>
    /// Takes the card handle as a raw IntPtr, unlike the other card calls, so it works on a bare
    /// handle value.
    /// </summary>
    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardDisconnect")]
    private static extern int SCardDisconnect_PcScLite(
        [In] IntPtr cardHandle,
        [In] uint cardAction
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardStatus")]
    private static extern int SCardStatus_PcScLite(
        [In] SafeHandle cardHandle,
        [Out] byte[]? readerNamesBuffer,
        [In, Out] ref nuint readerNamesBufferLength,
        out nuint cardState,
        out nuint protocolId,
        [Out] byte[]? answerToResetBuffer,
        [In, Out] ref nuint answerToResetBufferLength
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardControl")]
    private static extern int SCardControl_PcScLite(
        [In] SafeHandle cardHandle,
        [In] uint controlCode,
        [In] byte[] sendBuffer,
        [In] uint sendBufferLength,
        [Out] byte[]? responseBuffer,
        [In] uint responseBufferLength,
        out nuint responseLength
    );

    /// <summary>
    /// recvBufferLength carries the buffer capacity in and the number of bytes received out.
    /// </summary>
    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardTransmit")]
    private static extern int SCardTransmit_PcScLite(
        [In] SafeHandle cardHandle,
        [In] IntPtr sendPci,
        [In] byte[] sendBuffer,
        [In] uint sendBufferLength,
        [In, Out][Optional] IntPtr recvPci,
        [Out] byte[]? recvBuffer,
        [In, Out] ref nuint recvBufferLength
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardGetAttrib")]
    private static extern int SCardGetAttrib_PcScLite(
        [In] SafeHandle cardHandle,
        [In] uint attributeId,
        [Out] byte[]? responseBuffer,
        [In, Out] ref nuint length
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardSetAttrib")]
    private static extern int SCardSetAttrib_PcScLite(
        [In] SafeHandle cardHandle,
        [In] uint attributeId,
        [In] byte[] sendBuffer,
        [In] uint sendBufferLength
    );

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardBeginTransaction")]
    private static extern int SCardBeginTransaction_PcScLite([In] SafeHandle cardHandle);

    [DllImport(PcScLiteLibrary, CharSet = CharacterSet, EntryPoint = "SCardEndTransaction")]
    private static extern int SCardEndTransaction_PcScLite(
        [In] SafeHandle cardHandle,
        [In] uint cardAction
    );

    public Encoding TextEncoding => Encoding.ASCII;

    /// <summary>
    /// Both reserved arguments are fixed to IntPtr.Zero; the scope passes through unchanged.
    /// </summary>
    public PcScError EstablishContext(uint contextScope, out IntPtr contextHandle)
    {
        return (PcScError)SCardEstablishContext_PcScLite(contextScope, IntPtr.Zero, IntPtr.Zero, out contextHandle);
    }

    /// <summary>
    /// Used to release all resources in the PC/SC Service that are associated with the specified handle <paramref name="contextHandle"/>.
    /// <para />
    /// At this point, further usage of <paramref name="contextHandle"/> is not allowed.
    /// </summary>
    /// <param name="contextHandle">
    /// Input The service context handle that is no longer required.
    /// </param>
    /// <returns>
    /// Returns a value indicating success or failure.
    /// </returns>
    public PcScError ReleaseContext(IntPtr contextHandle)
    {
        return (PcScError)SCardReleaseContext_PcScLite(contextHandle);
    }

    public PcScError IsValidContext(IntPtr contextHandle)
    {
        return (PcScError)SCardIsValidContext_PcScLite(contextHandle);
    }

    public PcScError FreeMemory(SafeHandle contextHandle, IntPtr memoryHandle)
    {
        return (PcScError)SCardFreeMemory_PcScLite(contextHandle, memoryHandle);
    }

    /// <summary>
    /// Groups is always null, so readers of all groups are listed. bufferSize is the capacity on
    /// entry and the length the library reports on return. For example, a 256-byte capacity with 40
    /// bytes of names written comes back as 40.
    /// </summary>
    public PcScError ListReaders(SafeHandle contextHandle, byte[] buffer, ref uint bufferSize)
    {
        nuint size = bufferSize;
        var result = SCardListReaders_PcScLite(contextHandle, null, buffer, ref size);
        bufferSize = (uint)size;
        return (PcScError)result;
    }

    public PcScError Cancel(SafeHandle contextHandle)
    {
        return (PcScError)SCardCancel_PcScLite(contextHandle);
    }

    /// <summary>
    /// Each entry is converted to the Linux struct, which cuts its ATR to 33 bytes. The filled
    /// array is then rebuilt into new CommonReaderState objects that replace the caller's list
    /// reference, so the old list and its entries are left unchanged. This happens whatever result
    /// code the library returns.
    /// </summary>
    public PcScError GetStatusChange(SafeHandle contextHandle, uint timeout, ref List<CommonReaderState> readerStates)
    {
        var states = readerStates.Select(s => (LinuxReaderStateStruct)s).ToArray();

        var result = SCardGetStatusChange_PcScLite(contextHandle, timeout, states, (uint)states.Length);

        readerStates = states.Select(s => (CommonReaderState)s).ToList();

        return (PcScError)result;
    }

    /// <summary>
    /// The protocol the library chose comes back as nuint and is narrowed to uint; cardHandle is
    /// returned raw, not wrapped in a SafeHandle.
    /// </summary>
    public PcScError Connect(SafeHandle contextHandle, string readerName, uint accessMode, uint prefferedProtocol, out IntPtr cardHandle, out uint activeProtocol)
    {
        var result = SCardConnect_PcScLite(contextHandle, readerName, accessMode, prefferedProtocol, out cardHandle, out nuint protocol);
        activeProtocol = (uint)protocol;
        return (PcScError)result;
    }

    public PcScError Reconnect(SafeHandle cardHandle, uint accessMode, uint prefferedProtocol, uint cardAction, out uint activeProtocol)
    {
        var result = SCardReconnect_PcScLite(cardHandle, accessMode, prefferedProtocol, cardAction, out nuint protocol);
        activeProtocol = (uint)protocol;
        return (PcScError)result;
    }

    public PcScError Disconnect(IntPtr cardHandle, uint cardAction)
    {
        return (PcScError)SCardDisconnect_PcScLite(cardHandle, cardAction);
    }

    /// <summary>
    /// Both buffer lengths are in/out, carrying the capacity in and the used length out. cardState
    /// and protocolId come back as nuint and are narrowed to uint.
    /// </summary>
    public PcScError Status(SafeHandle cardHandle, byte[] readerNamesBuffer, ref uint bufferLength, out uint cardState, out uint protocolId, byte[] atrBuffer, ref uint atrBufferLength)
    {
        nuint namesLength = bufferLength;
        nuint atrLength = atrBufferLength;
        var result = SCardStatus_PcScLite(cardHandle, readerNamesBuffer, ref namesLength, out nuint state, out nuint protocol, atrBuffer, ref atrLength);
        bufferLength = (uint)namesLength;
        atrBufferLength = (uint)atrLength;
        cardState = (uint)state;
        protocolId = (uint)protocol;
        return (PcScError)result;
    }

    /// <summary>
    /// Unlike Transmit, the response capacity is passed by value, and the number of bytes written
    /// comes back separately in responseLength.
    /// </summary>
    public PcScError Control(SafeHandle cardHandle, uint controlCode, byte[] sendBuffer, uint sendBufferLength, byte[] responseBuffer, uint responseBufferLength, out uint responseLength)
    {
        var result = SCardControl_PcScLite(cardHandle, controlCode, sendBuffer, sendBufferLength, responseBuffer, responseBufferLength, out nuint returned);
        responseLength = (uint)returned;
        return (PcScError)result;
    }

    public PcScError Transmit(SafeHandle cardHandle, IntPtr sendPci, byte[] sendBuffer, uint sendBufferLength, IntPtr recvPci, byte[] recvBuffer, ref uint recvBufferLength)
    {
        nuint recvLength = recvBufferLength;
        var result = SCardTransmit_PcScLite(cardHandle, sendPci, sendBuffer, sendBufferLength, recvPci, recvBuffer, ref recvLength);
        recvBufferLength = (uint)recvLength;
        return (PcScError)result;
    }

    /// <summary>
    /// length is the buffer capacity on entry and the attribute size on return.
    /// </summary>
    public PcScError GetAttribute(SafeHandle cardHandle, uint attributeId, byte[] responseBuffer, ref uint length)
    {
        nuint attributeLength = length;
        var result = SCardGetAttrib_PcScLite(cardHandle, attributeId, responseBuffer, ref attributeLength);
        length = (uint)attributeLength;
        return (PcScError)result;
    }

    public PcScError SetAttribute(SafeHandle cardHandle, uint attributeId, byte[] sendBuffer, uint sendBufferLength)
    {
        return (PcScError)SCardSetAttrib_PcScLite(cardHandle, attributeId, sendBuffer, sendBufferLength);
    }

    /// <summary>
    /// Starts exclusive use of the card; EndTransaction closes it.
    /// </summary>
    public PcScError BeginTransaction(SafeHandle cardHandle)
    {
        return (PcScError)SCardBeginTransaction_PcScLite(cardHandle);
    }

    /// <summary>
    /// cardAction tells the library what to do with the card when the transaction ends.
    /// </summary>
    public PcScError EndTransaction(SafeHandle cardHandle, uint cardAction)
    {
        return (PcScError)SCardEndTransaction_PcScLite(cardHandle, cardAction);
    }
}
