using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator
{
    /// <summary>
    /// Aviator model of type GenericSC. It builds on OKXX21ReaderModel and uses fixed USB IDs.
    /// </summary>
    internal class GenericSCReaderModel : OKXX21ReaderModel, IGenericSCReaderCapabilities
    {
        public override ReaderPlatform Platform
        {
            get { return ReaderPlatform.Aviator; }
        }

        public override ReaderType Type
        {
            get { return ReaderType.GenericSC; }
        }

        /// <summary>
        /// Fixed USB IDs: vendor 0x76B, product 0x3A21. Only the serial number varies per instance.
        /// </summary>
        public GenericSCReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber)
            : base(readerApi, capabilitiesFactory, 0x76B, 0x3A21, serialNumber)
        {
        }
    }
}
