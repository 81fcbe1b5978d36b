/*
 * View model for a contact reader that adds an exchange level; each read or write fetches the
 * exchange level capability from the reader model and calls it, so the value is never held in this
 * object.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class OkXX21ReaderViewModel : CommonAviatorContactReaderViewModel, IOkXX21ReaderViewModel
    {
        #region IOkXX21ReaderViewModel implementation

        public ExchangeLevel ExchangeLevel
        {
            get => ReaderModel.GetCapabilities<IExchangeLevelConfigurationCapabilities>().GetExchangeLevel();
            set => ReaderModel.GetCapabilities<IExchangeLevelConfigurationCapabilities>().SetExchangeLevel(value);
        }

        #endregion

        protected OkXX21ReaderViewModel(IReaderModel readerModel) : base(readerModel)
        {
        }
    }
}
