using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// Card in a reader whose slot kind is not known; only the ATR is available.
    /// </summary>
    internal class UnknownCardModel : BaseCardModel
    {
        public UnknownCardModel(IAtrModel atrModel) : base(atrModel)
        {
        }
    }
}
