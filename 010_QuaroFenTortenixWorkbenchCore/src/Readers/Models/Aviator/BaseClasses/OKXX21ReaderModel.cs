/*
 * Abstract base for contact CCID reader models that exposes the exchange level setting. The
 * constructor gets a handler from the factory's contact slot exchange level method, bound to the
 * reader API, and both accessors forward to it unchanged.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;

abstract class OKXX21ReaderModel : CommonContactCcidReaderModel, IExchangeLevelConfigurationCapabilities
{
	private readonly IExchangeLevelConfigurationCapabilities _exchangeLevelConfigurationCapabilities;

	protected OKXX21ReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber) :
		base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
	{
		_exchangeLevelConfigurationCapabilities = capabilitiesFactory.CreateContactSlotExchangeLevelConfigurationCapabilities(readerApi);
	}

	public ExchangeLevel GetExchangeLevel()
	{
		return _exchangeLevelConfigurationCapabilities.GetExchangeLevel();
	}


	/// <summary>
	/// No check is made here; the level goes to the handler exactly as given.
	/// </summary>
	public void SetExchangeLevel(ExchangeLevel level)
	{
		_exchangeLevelConfigurationCapabilities.SetExchangeLevel(level);
	}
}
