/*
 * Defines the OK5427 Gen2 reader without BLE, using vid 0x76B and pid 0x5427. It differs from the
 * BLE variant only in its base class, its capability interface and its Type value. Because it
 * derives from CommonApolloReaderModel, no BLE capability object is ever requested from the
 * factory.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class Ok5427Gen2ApolloReaderModel : CommonApolloReaderModel, IOK5427Gen2ReaderCapabilities,
        ICommonDiagnosticReaderCapabilities, IReaderCapabilities, IDiagnosticCapabilities,
        ISDRSupportCapabilities, ISEProcessorSupportCapabilities, ISystemConfigurationCapabilities  {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5427Gen2;
        #region constructor

        public Ok5427Gen2ApolloReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) 
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5427, serialNumber)
        {
        }

        #endregion
    }
}
