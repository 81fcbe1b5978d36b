/*
 * Binds one PC/SC reader name to a communication provider and forwards each connect, disconnect,
 * transmit, control and attribute call to that provider with the stored name. Subclasses choose
 * the request format only through the IRequestsFactory passed to the constructor. The API holds no
 * connection state of its own, so the order of Connect and the other calls is whatever the
 * provider requires.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    /// <summary>
    /// Implements both IReaderApi and ICommunicationAPI over the same forwarding methods.
    /// </summary>
    internal abstract class CcidReaderApi : IReaderApi, ICommunicationAPI
    {
        private readonly ICommunicationProvider _communicationProvider;
        /// <summary>
        /// The logger is checked and stored but not used by any method shown here.
        /// </summary>
        private readonly IDiagnosticLogger _diagnosticLogger;

        public string ReaderName { get; }

        public IRequestsFactory RequestsFactory { get; }

        protected CcidReaderApi(string readerName,
                                ICommunicationProvider communicationProvider,
                                IDiagnosticLogger diagnosticLogger,
                                IRequestsFactory requestsFactory)
        {
            // All four dependencies must be non-null, so the forwarding methods can use them
            // without checks.
            Guard.ThrowIf.ArgumentIsNull(readerName, nameof(readerName));
            Guard.ThrowIf.ArgumentIsNull(communicationProvider, nameof(communicationProvider));
            Guard.ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger));
            Guard.ThrowIf.ArgumentIsNull(requestsFactory, nameof(requestsFactory));

            ReaderName = readerName;
            _communicationProvider = communicationProvider;
            _diagnosticLogger = diagnosticLogger;
            RequestsFactory = requestsFactory;
        }

        /// <summary>
        /// By default the reader is connected in shared mode and either the T0 or the T1 protocol
        /// may be negotiated, since the two flags are combined.
        /// </summary>
        public void Connect(AccessMode mode = AccessMode.Shared, ProtocolId protocolId = ProtocolId.T0 | ProtocolId.T1)
        {
            _communicationProvider.Connect(ReaderName, mode, protocolId);
        }

        public void Disconnect(CardAction actionOnDispose = CardAction.Leave)
        {
            _communicationProvider.Disconnect(ReaderName, actionOnDispose);
        }

        public void Reconnect(AccessMode mode, ProtocolId protocol, CardAction actionOnDispose)
        {
            _communicationProvider.Reconnect(ReaderName, mode, protocol, actionOnDispose);
        }

        public void SendRequest(IRequest request)
        {
            // Only SendRequest checks its argument. Transmit, Control and SetAttrib pass their
            // arguments to the provider unchecked.
            Guard.ThrowIf.ArgumentIsNull(request, nameof(request));
            _communicationProvider.SendRequest(ReaderName, request);
        }

        public byte[] Transmit(byte[] rawBytes)
        {
            return _communicationProvider.Transmit(ReaderName, rawBytes);
        }

        public byte[] Control(uint controlCode, byte[] rawBytes)
        {
            return _communicationProvider.Control(ReaderName, controlCode, rawBytes);
        }

        public byte[] GetAttrib(SmartCardAttributeId attrId)
        {
            // The provider's result is turned into a byte array with ToArray before it is
            // returned.
            return _communicationProvider.GetAttrib(ReaderName, attrId).ToArray();
        }

        public void SetAttrib(SmartCardAttributeId attrId, byte[] attrVal)
        {
            _communicationProvider.SetAttrib(ReaderName, attrId, attrVal);
        }
    }
}
