/*
 * Abstract base for contact CCID reader models that adds one contact slot enable switch. The
 * constructor gets a handler for it from the capabilities factory, bound to the reader API, and
 * the getter and setter forward to that handler unchanged.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;

abstract class OK5X22ReaderModel : CommonContactCcidReaderModel, IContactSlotEnableConfigurationCapabilities
{
	private readonly IContactSlotEnableConfigurationCapabilities _contactSlotEnableConfigurationCapabilities;

	protected OK5X22ReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber) :
		base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
	{
		_contactSlotEnableConfigurationCapabilities = capabilitiesFactory.CreateContactSlotEnableConfigurationCapabilities(readerApi);
	}


	/// <summary>
	/// Reads through the handler on each call; no value is kept here.
	/// </summary>
	public bool GetContactSlotEnable()
	{
		return _contactSlotEnableConfigurationCapabilities.GetContactSlotEnable();
	}



	public void SetContactSlotEnable(bool value)
	{
		_contactSlotEnableConfigurationCapabilities.SetContactSlotEnable(value);
	}
}
