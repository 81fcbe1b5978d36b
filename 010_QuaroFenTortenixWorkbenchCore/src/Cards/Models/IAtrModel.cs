using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// A parsed answer-to-reset.
    /// </summary>
    internal interface IAtrModel
    {
        /// <summary>
        /// These are the raw answer-to-reset bytes this model was parsed from.
        /// </summary>
        byte[] Atr { get; }

        IccProtocolType IccProtocolType { get; }
    }
}
