using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator
{
    /// <summary>
    /// Aviator model of type D323Smartcard. It builds on OKXX21ReaderModel and uses fixed USB IDs.
    /// </summary>
    internal class D323SmartcardReaderModel : OKXX21ReaderModel, ID323SmartcardReaderCapabilities
    {
        public override ReaderPlatform Platform
        {
            get { return ReaderPlatform.Aviator; }
        }

        public override ReaderType Type
        {
            get { return ReaderType.D323Smartcard; }
        }

        /// <summary>
        /// Fixed USB IDs: vendor 0xBF8, product 0x1024. Only the serial number varies per instance.
        /// </summary>
        public D323SmartcardReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber)
            : base(readerApi, capabilitiesFactory, 0xBF8, 0x1024, serialNumber)
        {
        }
    }
}
