/*
 * Defines the OK5127 Gen2 Mini reader as an Apollo BLE model with the fixed vid 0x76B and pid
 * 0x5127, so the serial number is the only per-device value the caller supplies. BLE calls are
 * forwarded by CommonApolloBleReaderModel. Other 5127 models share this pid, so Type, reported
 * here as OK5127Gen2Mini, is what separates them.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class OK5127Gen2MiniReaderModel:CommonApolloBleReaderModel,
        IOK5127Gen2MiniReaderCapabilities,
        ICommonDiagnosticReaderCapabilities,
        IReaderCapabilities,
        IDiagnosticCapabilities, IBleCapabilities, ISDRSupportCapabilities,  ISEProcessorSupportCapabilities,
        ISystemConfigurationCapabilities

    {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5127Gen2Mini;
        #region constructor

        public OK5127Gen2MiniReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory,
            string serialNumber)
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5127, serialNumber)
        {
        }

        #endregion
    }
}
