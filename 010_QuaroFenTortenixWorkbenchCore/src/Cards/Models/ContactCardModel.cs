/*
 * Card model for contact readers, built from the ATR model alone and adding nothing to
 * BaseCardModel.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    internal class ContactCardModel : BaseCardModel
    {
        public ContactCardModel(IAtrModel atrModel) : base(atrModel)
        {
        }
    }
}
