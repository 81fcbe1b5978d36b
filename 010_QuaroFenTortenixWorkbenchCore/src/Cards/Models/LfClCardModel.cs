using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// Low-frequency (prox) card; it has no serial number, so only the ATR is available.
    /// </summary>
    internal class LfClCardModel : BaseCardModel
    {
        public LfClCardModel(IAtrModel atrModel, IReaderApi readerApi, ICardCapabilitiesFactory cardCapabilitiesFactory) : base(atrModel)
        {
        }
    }
}
