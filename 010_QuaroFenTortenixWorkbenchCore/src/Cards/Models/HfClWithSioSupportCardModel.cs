using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// High-frequency card on a reader that also reads the card's PACS bits.
    /// </summary>
    internal class HfClWithSioSupportCardModel : HfClCardModel, IPhysicalAccessControlBitsCapabilities
    {
        private readonly IPhysicalAccessControlBitsCapabilities _pacsCapabilities;

        public HfClWithSioSupportCardModel(IAtrModel atrModel, IReaderApi readerApi, ICardCapabilitiesFactory cardCapabilitiesFactory)
            : base(atrModel, readerApi, cardCapabilitiesFactory)
        {
            // No check is needed here, because the base constructor has already thrown on a null
            // factory before this line runs.
            _pacsCapabilities = cardCapabilitiesFactory.CreatePhysicalAccessControlBitsCapabilities(readerApi);
        }

        public byte[] GetPacsData() => _pacsCapabilities.GetPacsData();
    }
}
