/*
 * Wraps the macOS PC/SC framework's SCard functions behind the workbench's PC/SC interfaces, and
 * casts each native int return code to PcScError. EstablishContext hands back a raw context
 * handle, and Connect hands back a raw card handle. Most later calls take these handles as a
 * SafeHandle; ReleaseContext, IsValidContext and Disconnect take the raw nint instead. Strings
 * cross as single-byte ANSI text, which matches the ASCII TextEncoding that callers use on
 * reader-name buffers. GetStatusChange is the one method that reshapes data: it converts reader
 * states to the macOS struct layout before the native call and back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
	/// <summary>
	/// Holds no state of its own. Except for GetStatusChange, each public method passes its
	/// arguments to the matching import unchanged and returns the result code as is.
	/// </summary>
	internal sealed class PcScOsX : IPcScApi, IPcScResourceManagerApi, IPcScConnectionApi
	{
		// macOS built-in PC/SC framework
		private const string OsXPcScLibrary = "/System/Library/Frameworks/PCSC.framework/Versions/A/PCSC";

		/// <summary>
		/// Applied to every import below. The string parameters also pin LPStr explicitly, so
		/// reader names and group names marshal as one byte per character.
		/// </summary>
		private const CharSet CharacterSet = CharSet.Ansi;

		#region Imports

		/// <summary>
		/// The two reserved pointers are optional in the signature; EstablishContext always passes
		/// IntPtr.Zero for both.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardEstablishContext")]
		private static extern int SCardEstablishContext_OsX([In] uint scope, [In, Optional] nint reserved1, [In, Optional] nint reserved2,
			out nint contextHandle);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardIsValidContext")]
		private static extern int SCardIsValidContext_OsX([In] nint contextHandle);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardReleaseContext")]
		private static extern int SCardReleaseContext_OsX([In] nint contextHandle);

		/// <summary>
		/// Unlike release and validity checks, this call takes the context as a SafeHandle, so the
		/// context handle stays referenced for the duration of the call.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardFreeMemory")]
		private static extern int SCardFreeMemory_OsX([In] SafeHandle contextHandle, [In] nint memoryHandle);

		/// <summary>
		/// The length is in characters and runs both ways: the caller passes the buffer capacity,
		/// and the call returns the length the multi-string list needs or used.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardListReaders")]
		private static extern int SCardListReaders_OsX([In] SafeHandle contextHandle,
			[In, Optional, MarshalAs(UnmanagedType.LPStr)] string groups,
			[Out] byte[] readers,
			[In, Out] ref uint readersCharacterLength);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardCancel")]
		private static extern int SCardCancel_OsX([In] SafeHandle contextHandle);

		/// <summary>
		/// SizeParamIndex = 3 ties the array's marshalled length to the size argument. The
		/// marshaller therefore copies that many structs in, and the updated states back out,
		/// because of In and Out.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardGetStatusChange")]
		private static extern int SCardGetStatusChange_OsX([In] SafeHandle contextHandle,
			[In] uint timeout,
			[In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] OsxReaderStateStruct[] readerStates,
			[In] uint size);

		/// <summary>
		/// The card handle comes back as a raw nint; callers must wrap it before passing it to the
		/// SafeHandle-based card calls.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardConnect")]
		private static extern int SCardConnect_OsX([In] SafeHandle contextHandle,
			[In, MarshalAs(UnmanagedType.LPStr)] string readerName,
			[In] uint accessMode,
			[In] uint preferredProtocols,
			out nint cardHandle,
			out uint activeProtocol);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardReconnect")]
		private static extern int SCardReconnect_OsX([In] SafeHandle cardHandle,
			[In] uint accessMode,
			[In] uint preferredProtocols,
			[In] uint cardAction,
			out uint activeProtocol);

		/// <summary>
		/// Takes the raw card handle rather than a SafeHandle, the same as ReleaseContext does for
		/// contexts.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardDisconnect")]
		private static extern int SCardDisconnect_OsX([In] nint cardHandle, [In] uint cardAction);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardStatus")]
		private static extern int SCardStatus_OsX([In] SafeHandle cardHandle,
			[Out] byte[] readerNamesBuffer, [In, Out] ref uint readerNamesBufferLength,
			out uint cardState,
			out uint protocolId,
			[Out] byte[] answerToResetBuffer, [In, Out] ref uint answerToResetBufferLength);

		/// <summary>
		/// The response capacity goes in by value only; the number of bytes actually written comes
		/// back separately through responseLength.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardControl")]
		private static extern int SCardControl_OsX([In] SafeHandle cardHandle,
			[In] uint controlCode,
			[In] byte[] sendBuffer, [In] uint sendBufferLength,
			[Out] byte[] responseBuffer, [In] uint responseBufferLength, out uint responseLength);

		/// <summary>
		/// recvBufferLength is capacity on entry and received byte count on return. recvPci is
		/// optional and may be passed as zero.
		/// </summary>
		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardTransmit")]
		private static extern int SCardTransmit_OsX([In] SafeHandle cardHandle,
			[In] nint sendPci,
			[In] byte[] sendBuffer, [In] uint sendBufferLength,
			[In, Out, Optional] nint recvPci,
			[Out] byte[] recvBuffer, [In, Out] ref uint recvBufferLength);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardGetAttrib")]
		private static extern int SCardGetAttrib_OsX([In] SafeHandle cardHandle,
			[In] uint attributeId,
			[Out] byte[] responseBuffer, [In, Out] ref uint length);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardSetAttrib")]
		private static extern int SCardSetAttrib_OsX([In] SafeHandle cardHandle,
			[In] uint attributeId,
			[In] byte[] sendBuffer, [In] uint sendBufferLength);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardBeginTransaction")]
		private static extern int SCardBeginTransaction_OsX([In] SafeHandle cardHandle);

		[DllImport(OsXPcScLibrary, CharSet = CharacterSet, EntryPoint = "SCardEndTransaction")]
		private static extern int SCardEndTransaction_OsX([In] SafeHandle cardHandle, [In] uint cardAction);

		#endregion

		/// <summary>
		/// Reader-name buffers filled by ListReaders and Status hold ANSI bytes, so callers decode
		/// them with this encoding.
		/// </summary>
		public Encoding TextEncoding => Encoding.ASCII;

		public PcScError EstablishContext(uint contextScope, out nint contextHandle)
		{
			return (PcScError)SCardEstablishContext_OsX(contextScope, IntPtr.Zero, IntPtr.Zero, out contextHandle);
		}

		public PcScError ReleaseContext(nint contextHandle)
		{
			return (PcScError)SCardReleaseContext_OsX(contextHandle);
		}

		public PcScError IsValidContext(nint contextHandle)
		{
			return (PcScError)SCardIsValidContext_OsX(contextHandle);
		}

		public PcScError FreeMemory(SafeHandle contextHandle, nint memoryHandle)
		{
			return (PcScError)SCardFreeMemory_OsX(contextHandle, memoryHandle);
		}

		public PcScError ListReaders(SafeHandle contextHandle, byte[] buffer, ref uint bufferSize)
		{
			// A null group list asks PC/SC for readers across all groups.
			return (PcScError)SCardListReaders_OsX(contextHandle, null, buffer, ref bufferSize);
		}

		public PcScError Cancel(SafeHandle contextHandle)
		{
			return (PcScError)SCardCancel_OsX(contextHandle);
		}

		public PcScError GetStatusChange(SafeHandle contextHandle, uint timeout, ref List<CommonReaderState> readerStates)
		{
			// Each common state is converted through the explicit conversion operator into the
			// macOS layout. For example, a list of two readers becomes a two-element array, and
			// the call receives a size of 2.
			var states = readerStates.Select(s => (OsxReaderStateStruct)s).ToArray();
			var ret = SCardGetStatusChange_OsX(contextHandle, timeout, states, (uint)states.Length);
			// The caller's list is replaced with a new list built from the array that the native
			// call updated, which is why the parameter is ref. The conversion back runs even when
			// ret is an error code.
			readerStates = states.Select(s => (CommonReaderState)s).ToList();
			return (PcScError)ret;
		}

		public PcScError Connect(SafeHandle contextHandle, string readerName, uint accessMode, uint prefferedProtocol, out nint cardHandle, out uint activeProtocol)
		{
			return (PcScError)SCardConnect_OsX(contextHandle, readerName, accessMode, prefferedProtocol, out cardHandle, out activeProtocol);
		}

		public PcScError Reconnect(SafeHandle cardHandle, uint accessMode, uint prefferedProtocol, uint cardAction, out uint activeProtocol)
		{
			return (PcScError)SCardReconnect_OsX(cardHandle, accessMode, prefferedProtocol, cardAction, out activeProtocol);
		}

		public PcScError Disconnect(nint cardHandle, uint cardAction)
		{
			return (PcScError)SCardDisconnect_OsX(cardHandle, cardAction);
		}

		/// <summary>
		/// Both buffers follow the capacity-in, length-out pattern: one receives the reader names
		/// and the other receives the card's answer-to-reset bytes.
		/// </summary>
		public PcScError Status(SafeHandle cardHandle, byte[] readerNamesBuffer, ref uint bufferLength, out uint cardState, out uint protocolId, byte[] atrBuffer, ref uint atrBufferLength)
		{
			return (PcScError)SCardStatus_OsX(cardHandle, readerNamesBuffer, ref bufferLength, out cardState, out protocolId, atrBuffer, ref atrBufferLength);
		}

		public PcScError Control(SafeHandle cardHandle, uint controlCode, byte[] sendBuffer, uint sendBufferLength, byte[] responseBuffer, uint responseBufferLength, out uint responseLength)
		{
			return (PcScError)SCardControl_OsX(cardHandle, controlCode, sendBuffer, sendBufferLength, responseBuffer, responseBufferLength, out responseLength);
		}

		public PcScError Transmit(SafeHandle cardHandle, nint sendPci, byte[] sendBuffer, uint sendBufferLength, nint recvPci, byte[] recvBuffer, ref uint recvBufferLength)
		{
			return (PcScError)SCardTransmit_OsX(cardHandle, sendPci, sendBuffer, sendBufferLength, recvPci, recvBuffer, ref recvBufferLength);
		}

		public PcScError GetAttribute(SafeHandle cardHandle, uint attributeId, byte[] responseBuffer, ref uint length)
		{
			return (PcScError)SCardGetAttrib_OsX(cardHandle, attributeId, responseBuffer, ref length);
		}

		public PcScError SetAttribute(SafeHandle cardHandle, uint attributeId, byte[] sendBuffer, uint sendBufferLength)
		{
			return (PcScError)SCardSetAttrib_OsX(cardHandle, attributeId, sendBuffer, sendBufferLength);
		}

		public PcScError BeginTransaction(SafeHandle cardHandle)
		{
			return (PcScError)SCardBeginTransaction_OsX(cardHandle);
		}

		/// <summary>
		/// cardAction tells PC/SC what to do with the card when the transaction ends; this method
		/// forwards it unchanged.
		/// </summary>
		public PcScError EndTransaction(SafeHandle cardHandle, uint cardAction)
		{
			return (PcScError)SCardEndTransaction_OsX(cardHandle, cardAction);
		}
	}
}
