/*
 * Concrete contactless CCID model that wires six configuration areas: iCLASS, FeliCa, ISO 14443 A,
 * ISO 14443 B, ISO 15693 and polling search order. It derives directly from the common contactless
 * base rather than the OK5X22 contactless base, so it repeats the A, B and iCLASS forwarding found
 * there and adds the other three areas. The constructor fixes vid and pid and asks the factory for
 * one handler per area, all bound to the given reader API. Each public method then passes its
 * argument or result through to its handler, with no caching or validation.
 */
using QuaroFen.Tortenix.Workbench.Core.Data;
using QuaroFen.Tortenix.Workbench.Core.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK5022ReaderModel : CommonContactlessCcidReaderModel, IOK5022ReaderConfigurationCapabilities
{
	/// <summary>
	/// There is one readonly handler per configuration area, set only in the constructor, so each
	/// member behaves as the factory-built handler for its area does.
	/// </summary>
	private readonly IiClassCardConfigurationCapabilities _iClassCardConfigurationCapabilities;
	private readonly IFelicaCardConfigurationCapabilities _felicaCardConfigurationCapabilities;
	private readonly IIso14443ACardConfigurationCapabilities _iso14443ACardConfigurationCapabilities;
	private readonly IIso14443BCardConfigurationCapabilities _iso14443BCardConfigurationCapabilities;
	private readonly IIso15693CardConfigurationCapabilities _iso15693CardConfigurationCapabilities;
	private readonly IPoolingSearchOrderConfigurationCapabilities _poolingSearchOrderConfigurationCapabilities;


	/// <summary>
	/// Fixed identity reported by this model; Type is what separates models that share the Aviator
	/// platform.
	/// </summary>
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK5022;



	/// <summary>
	/// Callers supply only the reader API, factory and serial number; vid 0x076B and pid 0x5022 are
	/// fixed and passed to the base before any handler is created.
	/// </summary>
	public OK5022ReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x5022, serialNumber
			)
	{
		_iClassCardConfigurationCapabilities = capabilitiesFactory.CreateIClassCardConfigurationCapabilities(readerApi);
		_felicaCardConfigurationCapabilities = capabilitiesFactory.CreateFelicaCardConfigurationCapabilities(readerApi);
		_iso14443ACardConfigurationCapabilities = capabilitiesFactory.CreateIso14443ACardConfigurationCapabilities(readerApi);
		_iso14443BCardConfigurationCapabilities = capabilitiesFactory.CreateIso14443BCardConfigurationCapabilities(readerApi);
		_iso15693CardConfigurationCapabilities = capabilitiesFactory.CreateIso15693CardConfigurationCapabilities(readerApi);
		_poolingSearchOrderConfigurationCapabilities = capabilitiesFactory.CreatePoolingSearchOrderConfigurationCapabilities(readerApi);
	}



	#region IiClassCardConfigurationCapabilities

	public bool GetiCLASS15693Enable()
	{
		return _iClassCardConfigurationCapabilities.GetiCLASS15693Enable();
	}



	public void SetiCLASS15693Enable(bool value)
	{
		_iClassCardConfigurationCapabilities.SetiCLASS15693Enable(value);
	}
	#endregion

	#region IFelicaCardConfigurationCapabilities

	public bool GetFelicaEnable()
	{
		return _felicaCardConfigurationCapabilities.GetFelicaEnable();
	}



	public void SetFelicaEnable(bool value)
	{
		_felicaCardConfigurationCapabilities.SetFelicaEnable(value);
	}



	/// <summary>
	/// Baud rates travel as a FelicaBaudRates value, which the setter calls baudRateFlags. The
	/// value is passed on without any check or combining here.
	/// </summary>
	public FelicaBaudRates GetFelicaRxTxBaudRates()
	{
		return _felicaCardConfigurationCapabilities.GetFelicaRxTxBaudRates();
	}



	public void SetFelicaRxTxBaudRates(FelicaBaudRates baudRateFlags)
	{
		_felicaCardConfigurationCapabilities.SetFelicaRxTxBaudRates(baudRateFlags);
	}
	#endregion

	#region IIso14443ACardConfigurationCapabilities

	public bool GetIso14443AEnable()
	{
		return _iso14443ACardConfigurationCapabilities.GetIso14443AEnable();
	}



	public void SetIso14443AEnable(bool value)
	{
		_iso14443ACardConfigurationCapabilities.SetIso14443AEnable(value);
	}



	/// <summary>
	/// The Mifare key cache and preference settings go to the ISO 14443 A handler, not to a
	/// separate one.
	/// </summary>
	public bool GetMifareKeyCache()
	{
		return _iso14443ACardConfigurationCapabilities.GetMifareKeyCache();
	}



	public void SetMifareKeyCache(bool value)
	{
		_iso14443ACardConfigurationCapabilities.SetMifareKeyCache(value);
	}



	public bool GetMifarePreferred()
	{
		return _iso14443ACardConfigurationCapabilities.GetMifarePreferred();
	}



	public void SetMifarePreferred(bool value)
	{
		_iso14443ACardConfigurationCapabilities.SetMifarePreferred(value);
	}



	public Iso14443BaudRates GetIso14443ARxTxBaudRates()
	{
		return _iso14443ACardConfigurationCapabilities.GetIso14443ARxTxBaudRates();
	}



	public void SetIso14443ARxTxBaudRates(Iso14443BaudRates value)
	{
		_iso14443ACardConfigurationCapabilities.SetIso14443ARxTxBaudRates(value);
	}
	#endregion

	#region IIso14443BCardConfigurationCapabilities
	public bool GetIso14443BEnable()
	{
		return _iso14443BCardConfigurationCapabilities.GetIso14443BEnable();
	}



	public void SetIso14443BEnable(bool value)
	{
		_iso14443BCardConfigurationCapabilities.SetIso14443BEnable(value);
	}



	/// <summary>
	/// ISO 14443 B uses the same Iso14443BaudRates type as A but is sent to its own handler rather
	/// than the A handler.
	/// </summary>
	public Iso14443BaudRates GetIso14443BRxTxBaudRates()
	{
		return _iso14443BCardConfigurationCapabilities.GetIso14443BRxTxBaudRates();
	}



	public void SetIso14443BRxTxBaudRates(Iso14443BaudRates value)
	{
		_iso14443BCardConfigurationCapabilities.SetIso14443BRxTxBaudRates(value);
	}
	#endregion

	#region IIso15693CardConfigurationCapabilities

	/// <summary>
	/// The plain ISO 15693 flag goes to its own handler, separate from the iCLASS 15693 flag above.
	/// </summary>
	public bool GetIso15693Enable()
	{
		return _iso15693CardConfigurationCapabilities.GetIso15693Enable();
	}



	public void SetIso15693Enable(bool value)
	{
		_iso15693CardConfigurationCapabilities.SetIso15693Enable(value);
	}
	#endregion

	#region IPoolingSearchOrderConfigurationCapabilities

	/// <summary>
	/// The order is read and written as a PollingSearchOrder value through the handler from the
	/// factory's polling search order method.
	/// </summary>
	public PollingSearchOrder GetPollingSearchOrder()
	{
		return _poolingSearchOrderConfigurationCapabilities.GetPollingSearchOrder();
	}



	public void SetPollingSearchOrder(PollingSearchOrder value)
	{
		_poolingSearchOrderConfigurationCapabilities.SetPollingSearchOrder(value);
	}
	#endregion
}
