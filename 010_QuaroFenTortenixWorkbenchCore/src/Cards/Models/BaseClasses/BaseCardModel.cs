using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses
{
    /// <summary>
    /// Base for every card model. Capabilities are interfaces the model class itself implements.
    /// </summary>
    internal abstract class BaseCardModel : ICardModel
    {
        private readonly IAtrModel _atrModel;

        protected BaseCardModel(IAtrModel atrModel)
        {
            _atrModel = ThrowIf.ArgumentIsNull(atrModel, nameof(atrModel));
        }

        public byte[] Atr => _atrModel.Atr;

        public IccProtocolType IccProtocolType => _atrModel.IccProtocolType;

        public T GetCapabilities<T>() where T : class
        {
            return this as T;
        }
    }
}
