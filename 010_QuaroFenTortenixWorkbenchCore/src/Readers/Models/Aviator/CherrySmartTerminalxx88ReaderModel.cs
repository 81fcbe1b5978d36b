using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator
{
    /// <summary>
    /// Aviator model of type CherrySmartTerminalxx88. It builds on OKXX21ReaderModel and uses fixed
    /// USB IDs.
    /// </summary>
    internal class CherrySmartTerminalxx88ReaderModel : OKXX21ReaderModel, ICherrySmartTerminalxx88ReaderCapabilities
    {
        public override ReaderPlatform Platform
        {
            get { return ReaderPlatform.Aviator;}
        }

        public override ReaderType Type
        {
            get { return ReaderType.CherrySmartTerminalxx88; }
        }

        /// <summary>
        /// Fixed USB IDs: vendor 0x46A, product 0xA7. Only the serial number varies per instance.
        /// </summary>
        public CherrySmartTerminalxx88ReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber)
            : base(readerApi, capabilitiesFactory, 0x46A, 0xA7, serialNumber)
        {
        }

    }
}
