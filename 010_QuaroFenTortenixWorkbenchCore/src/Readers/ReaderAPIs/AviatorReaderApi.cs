/*
 * Reader API for Aviator-platform readers. It inherits every transport call from CcidReaderApi and
 * supplies an AviatorRequestsFactory, so only the request formats differ from the Apollo API.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    internal class AviatorReaderApi : CcidReaderApi
    {
        /// <summary>
        /// The base constructor checks the other arguments for null. The message builder is handed
        /// to the new factory as given.
        /// </summary>
        public AviatorReaderApi(string readerName,
                                IMessageBuilder messageBuilder,
                                ICommunicationProvider communicationProvider,
                                IDiagnosticLogger diagnosticLogger) :
            base(readerName, communicationProvider, diagnosticLogger, new AviatorRequestsFactory(messageBuilder))
        {
        }
    }
}
