using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// A card presented to a reader: its ATR and what can be read from it.
    /// </summary>
    public interface ICardModel
    {
        byte[] Atr { get; }

        IccProtocolType IccProtocolType { get; }

        /// <summary>
        /// Null when the card model does not offer the capability.
        /// </summary>
        T GetCapabilities<T>() where T : class;
    }
}
