/*
 * Defines the OK5127 Gen1 reader with vid 0x76B and pid 0x5127. It derives from
 * CommonApolloReaderModel rather than the BLE base, so no BLE capability object is created and
 * IBleCapabilities is not among its interfaces. The Type override is what tells it apart from the
 * BLE-capable 5127 models that share its pid.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class Ok5127Gen1ApolloReaderModel : CommonApolloReaderModel, IOK5127Gen1ReaderCapabilities,
        ICommonDiagnosticReaderCapabilities, IReaderCapabilities, IDiagnosticCapabilities,
        ISDRSupportCapabilities, ISEProcessorSupportCapabilities, ISystemConfigurationCapabilities
    {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5127Gen1;
        #region constructor

        public Ok5127Gen1ApolloReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) 
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5127, serialNumber)
        {
        }

        #endregion
    }
}
