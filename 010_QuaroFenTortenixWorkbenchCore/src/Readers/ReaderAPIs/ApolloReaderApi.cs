/*
 * Reader API for Apollo-platform readers. It reuses all CCID transport calls from CcidReaderApi
 * and supplies an ApolloRequestsFactory built on the given message builder, so RequestsFactory
 * creates Apollo-format requests.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    internal class ApolloReaderApi : CcidReaderApi
    {
        /// <summary>
        /// The null checks on the name, provider and logger happen in the base constructor. The
        /// message builder goes to the requests factory without any check here.
        /// </summary>
        public ApolloReaderApi(string readerName,
                               IMessageBuilder messageBuilder,
                               ICommunicationProvider communicationProvider,
                               IDiagnosticLogger diagnosticLogger) :
            base(readerName, communicationProvider, diagnosticLogger, new ApolloRequestsFactory(messageBuilder))
        {
        }
    }
}
