using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Builds reader and card models for the readers PC/SC reports.
    /// </summary>
    internal interface IModelService
    {
        BaseReaderModel CreateReaderModelWhenCardAbsent(string readerName, ICommunicationProvider communicationProvider);

        BaseReaderModel CreateReaderModelWhenCardPresent(string readerName, ICommunicationProvider communicationProvider);

        /// <summary>
        /// Null when the ATR cannot be turned into a card model.
        /// </summary>
        BaseCardModel CreateCardModel(byte[] atr, BaseReaderModel readerModel);
    }
}
