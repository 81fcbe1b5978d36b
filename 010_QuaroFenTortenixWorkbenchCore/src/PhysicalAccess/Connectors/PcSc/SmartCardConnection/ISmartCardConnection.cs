/*
 * Represents one open card connection that can be closed like a safe handle. It covers
 * reconnecting, status, transactions, exchanges with the card or reader, and attributes.
 * CardActionOnDispose holds the card action to take when the connection is disposed.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Utils;
using QuaroFen.Tortenix.Workbench.Core.SystemServices.Loggers;
using System;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection
{
    internal interface ISmartCardConnection: ISafeHandle
    {
        public AccessMode AccessMode { get; }

        /// <summary>
        /// Returns a ProtocolId because the protocol in use after the reconnect can differ from the
        /// flag combination requested.
        /// </summary>
        ProtocolId Reconnect(CardAction cardAction, AccessMode mode, ProtocolId prefferedProtocol);
        CardAction CardActionOnDispose { get; set; }

        (string, CardState, ProtocolId, IList<byte>) GetStatus();
        void EndTransaction(CardAction cardAction);
        void BeginTransaction();

        IList<Byte> Transmit(nint sendPci, nint recvPci, ICollection<byte> transmitData);
        /// <summary>
        /// Overload that takes no pci pointers; the overload above receives them explicitly.
        /// </summary>
        IList<Byte> Transmit(ICollection<byte> transmitData);
        IList<Byte> Control(uint controlCode, ICollection<byte> transmitData);
        IList<Byte> SendEscapeCommand(ICollection<byte> transmitData);

        IList<Byte> GetAttribute(SmartCardAttributeId attrId);
        void SetAttribute(SmartCardAttributeId attrId, ICollection<byte> attrValue);
    }
}
