using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    /// <summary>
    /// PC/SC traffic with one reader: connection handling, requests, raw APDUs and attributes.
    /// </summary>
    internal interface ICommunicationAPI
    {
        /// <summary>
        /// By default the reader is shared and both T=0 and T=1 are offered, with the two protocols
        /// combined as flags.
        /// </summary>
        void Connect(AccessMode mode = AccessMode.Shared, ProtocolId protocolId = ProtocolId.T0 | ProtocolId.T1);
        /// <summary>
        /// By default the card is left as it is when the connection closes.
        /// </summary>
        void Disconnect(CardAction actionOnDispose = CardAction.Leave);
        void Reconnect(AccessMode mode, ProtocolId protocol, CardAction actionOnDispose);
        void SendRequest(IRequest request);
        byte[] Transmit(byte[] rawBytes);
        byte[] Control(uint controlCode, byte[] rawBytes);
        byte[] GetAttrib(SmartCardAttributeId attrId);
        void SetAttrib(SmartCardAttributeId attrId, byte[] attrVal);
    }
}
