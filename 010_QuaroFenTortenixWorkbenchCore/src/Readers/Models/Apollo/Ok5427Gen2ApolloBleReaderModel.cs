/*
 * Defines the BLE-capable OK5427 Gen2 reader with vid 0x76B and pid 0x5427. It derives from
 * CommonApolloBleReaderModel, so a BLE capability object is created after the common Apollo setup.
 * It shares the pid with the non-BLE Gen2 and Gen1 models and is told apart from them by its base
 * class and the Type override.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class Ok5427Gen2ApolloBleReaderModel : CommonApolloBleReaderModel,
        IOK5427Gen2BleReaderCapabilities, ICommonDiagnosticReaderCapabilities, IReaderCapabilities, IDiagnosticCapabilities, IBleCapabilities, ISDRSupportCapabilities, ISEProcessorSupportCapabilities, ISystemConfigurationCapabilities
    {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5427Gen2Ble;
        #region constructor

        public Ok5427Gen2ApolloBleReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) 
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5427, serialNumber)
        {
        }

        #endregion
    }
}
