/*
 * View model for a contact reader that adds a contact slot switch; each get and set looks up the
 * slot capability on the reader model again, and this class holds no state of its own.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class Ok5X22ReaderViewModel : CommonAviatorContactReaderViewModel, IOk5X22ReaderViwModel
    {
        protected Ok5X22ReaderViewModel(IReaderModel readerModel) : base(readerModel)
        {
        }

		#region IOk5X22ReaderViewModel implementation

		public bool IsContactSlotEnabled 
		{ 
			get => ReaderModel.GetCapabilities<IContactSlotEnableConfigurationCapabilities>().GetContactSlotEnable();
			set => ReaderModel.GetCapabilities<IContactSlotEnableConfigurationCapabilities>().SetContactSlotEnable(value);
		}

		#endregion

	}
}
