/*
 * Defines the OK5427 Gen1 reader with vid 0x76B and pid 0x5427. It derives from
 * CommonApolloReaderModel without BLE, so no BLE capability object is created for it. Both OK5427
 * Gen2 models pass the same pid, so the Type override, OK5427Gen1, is the value that marks this
 * generation.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class Ok5427Gen1ApolloReaderModel : CommonApolloReaderModel, IOK5427Gen1ReaderCapabilities,
        ICommonDiagnosticReaderCapabilities, IReaderCapabilities, IDiagnosticCapabilities,
        ISDRSupportCapabilities, ISEProcessorSupportCapabilities, ISystemConfigurationCapabilities
    {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5427Gen1;
        #region constructor

        public Ok5427Gen1ApolloReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) 
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5427, serialNumber)
        {
        }

        #endregion
    }
}
