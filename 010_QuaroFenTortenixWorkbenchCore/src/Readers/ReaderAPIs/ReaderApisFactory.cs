/*
 * Creates Apollo or Aviator reader APIs for a given reader name and communication provider. It
 * shares one message builder and one diagnostic logger across every API it creates. The model
 * providers call it in GetModel once they know which platform they handle.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    internal class ReaderApisFactory : IReaderApisFactory
    {
        /// <summary>
        /// Shared by every API this factory creates, not created per reader.
        /// </summary>
        private readonly IMessageBuilder _messageBuilder;
        private readonly IDiagnosticLogger _diagnosticLogger;

        public ReaderApisFactory(IMessageBuilder messageBuilder, IDiagnosticLogger diagnosticLogger)
        {
            // Both dependencies must be non-null. The name and provider passed to the Create
            // methods are checked later by the CcidReaderApi constructor.
            Guard.ThrowIf.ArgumentIsNull(messageBuilder, nameof(messageBuilder));
            Guard.ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger));
            _messageBuilder = messageBuilder;
            _diagnosticLogger = diagnosticLogger;
        }

        /// <summary>
        /// A new API object is returned on each call. Nothing is cached per reader name.
        /// </summary>
        public IReaderApi CreateApolloReaderApi(string readerName, ICommunicationProvider communicationProvider)
        {
            return new ApolloReaderApi(readerName, _messageBuilder, communicationProvider, _diagnosticLogger);
        }

        public IReaderApi CreateAviatorReaderApi(string readerName, ICommunicationProvider communicationProvider)
        {
            return new AviatorReaderApi(readerName, _messageBuilder, communicationProvider, _diagnosticLogger);
        }
    }
}
