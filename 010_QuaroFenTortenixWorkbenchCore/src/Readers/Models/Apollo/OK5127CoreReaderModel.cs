/*
 * Defines the OK5127 Core reader as an Apollo BLE model with vid fixed at 0x76B and pid fixed at
 * 0x5127, so only the serial number comes from the caller. Its BLE members come from
 * CommonApolloBleReaderModel. Several other models pass the same pid, so only the Type override
 * tells this one apart.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class OK5127CoreReaderModel:CommonApolloBleReaderModel,
        IOK5127CoreReaderCapabilities,
        IReaderCapabilities,
        ICommonDiagnosticReaderCapabilities,
        IDiagnosticCapabilities, IBleCapabilities, ISDRSupportCapabilities, ISEProcessorSupportCapabilities, ISystemConfigurationCapabilities
    {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5127Core;
        #region constructor

        public OK5127CoreReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) 
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5127, serialNumber)
        {
        }

        #endregion
    }
}
