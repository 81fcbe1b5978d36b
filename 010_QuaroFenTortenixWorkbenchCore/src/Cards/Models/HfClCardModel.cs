using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// High-frequency contactless card; its serial number is read through the reader it lies on.
    /// </summary>
    internal class HfClCardModel : BaseCardModel, ICardIdentificationCapabilities
    {
        private readonly ICardIdentificationCapabilities _identificationCapabilities;

        public HfClCardModel(IAtrModel atrModel, IReaderApi readerApi, ICardCapabilitiesFactory cardCapabilitiesFactory) : base(atrModel)
        {
            // The factory is checked here because the base constructor does not take it and the
            // next line uses it.
            ThrowIf.ArgumentIsNull(cardCapabilitiesFactory, nameof(cardCapabilitiesFactory));
            // The capability is created once per card model and kept for its lifetime, but each
            // GetCardId still asks the reader.
            _identificationCapabilities = cardCapabilitiesFactory.CreateCardIdentificationCapabilities(readerApi);
        }

        public byte[] GetCardId() => _identificationCapabilities.GetCardId();
    }
}
