/*
 * Declares the per-reader operations of the PC/SC connector: opening and closing a connection,
 * exchanging raw bytes or requests, reading and writing attributes, and renewing the resource
 * manager context. Every card operation takes the reader name, so an implementation picks the
 * connection for that reader on each call.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Utils;
using QuaroFen.Tortenix.Workbench.Core.SystemServices.Loggers;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider
{
    internal interface ICommunicationProvider
    {
        void Connect(string pcscReaderName, AccessMode mode, ProtocolId protocol);
        void Disconnect(string pcscReaderName, CardAction actionOnDispose);
        void Reconnect(string pcscReaderName, AccessMode mode, ProtocolId protocol, CardAction actionOnDispose);
        /// <summary>
        /// Takes an IRequest, which carries both the bytes to send and a place to store the raw
        /// response.
        /// </summary>
        void SendRequest(string pcscReaderName, IRequest request);

        byte[] Transmit(string pcscReaderName, byte[] rawBytes);
        byte[] Control(string pcscReaderName, uint controlCode, byte[] rawBytes);
        byte[] GetAttrib(string pcscReaderName, SmartCardAttributeId attrId);
        void SetAttrib(string pcscReaderName, SmartCardAttributeId attrId, byte[] attrVal);

        void RenewContext();
    }
}
