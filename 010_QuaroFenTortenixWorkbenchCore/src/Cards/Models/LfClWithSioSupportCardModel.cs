using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// Low-frequency card on a reader that reads the card's PACS bits.
    /// </summary>
    internal class LfClWithSioSupportCardModel : LfClCardModel, IPhysicalAccessControlBitsCapabilities
    {
        private readonly IPhysicalAccessControlBitsCapabilities _pacsCapabilities;

        public LfClWithSioSupportCardModel(IAtrModel atrModel, IReaderApi readerApi, ICardCapabilitiesFactory cardCapabilitiesFactory)
            : base(atrModel, readerApi, cardCapabilitiesFactory)
        {
            // The factory is checked again here because this constructor uses it directly on the
            // next line.
            ThrowIf.ArgumentIsNull(cardCapabilitiesFactory, nameof(cardCapabilitiesFactory));
            // The PACS capability is bound to the same readerApi that was passed to the base
            // constructor.
            _pacsCapabilities = cardCapabilitiesFactory.CreatePhysicalAccessControlBitsCapabilities(readerApi);
        }

        public byte[] GetPacsData() => _pacsCapabilities.GetPacsData();
    }
}
