/*
 * Defines the OK5127 IPC Modular Mini reader as an Apollo BLE model. It declares nothing beyond
 * the platform and type overrides and a constructor that fixes vid 0x76B and pid 0x5127. The
 * caller supplies only the reader API, the factory and the serial number. Because the pid is
 * shared with the other 5127 models, Type is what distinguishes this one.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    internal class OK5127IPCModularMiniReaderModel:CommonApolloBleReaderModel,
        IOK5127IPCModularMiniReaderCapabilities,
        ICommonDiagnosticReaderCapabilities,
        IReaderCapabilities,
        IDiagnosticCapabilities, IBleCapabilities, ISDRSupportCapabilities, ISEProcessorSupportCapabilities,
        ISystemConfigurationCapabilities

    {
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.OK5127IPCModularMini;

        #region constructor

        public OK5127IPCModularMiniReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory,
            string serialNumber)
            : base(readerApi, capabilitiesFactory, 0x76B, 0x5127, serialNumber)
        {
        }

        #endregion
    }
}
