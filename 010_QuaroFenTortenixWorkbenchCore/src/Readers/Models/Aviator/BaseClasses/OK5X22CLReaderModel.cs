/*
 * Abstract base for contactless CCID reader models that adds ISO 14443 A, ISO 14443 B and iCLASS
 * card configuration to the common contactless model. The constructor asks the capabilities
 * factory for one handler per interface, each bound to the same reader API. Every public method
 * forwards its argument or result unchanged to the matching handler. Nothing is cached or
 * validated here, so each get or set does whatever the factory-built handler does with the reader,
 * and its exceptions reach the caller directly.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;

abstract class OK5X22CLReaderModel : CommonContactlessCcidReaderModel, IiClassCardConfigurationCapabilities, IIso14443ACardConfigurationCapabilities,
	IIso14443BCardConfigurationCapabilities
{
	/// <summary>
	/// These are readonly, so each handler is fixed for the model's lifetime; to change behaviour,
	/// change what the factory returns, not this class.
	/// </summary>
	private readonly IiClassCardConfigurationCapabilities _iClassCardConfigurationCapabilities;
	private readonly IIso14443ACardConfigurationCapabilities _iso14443ACardConfigurationCapabilities;
	private readonly IIso14443BCardConfigurationCapabilities _iso14443BCardConfigurationCapabilities;



	/// <summary>
	/// The base constructor runs first with the same arguments, and only then are the three
	/// handlers built; vid, pid and serialNumber go only to the base.
	/// </summary>
	protected OK5X22CLReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber) :
		base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
	{
		_iClassCardConfigurationCapabilities = capabilitiesFactory.CreateIClassCardConfigurationCapabilities(readerApi);
		_iso14443ACardConfigurationCapabilities = capabilitiesFactory.CreateIso14443ACardConfigurationCapabilities(readerApi);
		_iso14443BCardConfigurationCapabilities = capabilitiesFactory.CreateIso14443BCardConfigurationCapabilities(readerApi);
	}



	#region IIso14443ACardConfigurationCapabilities
	/// <summary>
	/// Every member of this region goes to the ISO 14443 A handler, including the Mifare key cache
	/// and Mifare preference flags.
	/// </summary>
	public bool GetIso14443AEnable()
	{
		return _iso14443ACardConfigurationCapabilities.GetIso14443AEnable();
	}



	public void SetIso14443AEnable(bool value)
	{
		_iso14443ACardConfigurationCapabilities.SetIso14443AEnable(value);
	}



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



	public Iso14443BaudRates GetIso14443BRxTxBaudRates()
	{
		return _iso14443BCardConfigurationCapabilities.GetIso14443BRxTxBaudRates();
	}



	public void SetIso14443BRxTxBaudRates(Iso14443BaudRates value)
	{
		_iso14443BCardConfigurationCapabilities.SetIso14443BRxTxBaudRates(value);
	}
	#endregion
	

	#region IiClassCardConfigurationCapabilities

	/// <summary>
	/// This interface has only this flag here, and it is served by the iCLASS handler rather than
	/// either ISO 14443 handler.
	/// </summary>
	public bool GetiCLASS15693Enable()
	{
		return _iClassCardConfigurationCapabilities.GetiCLASS15693Enable();
	}



	public void SetiCLASS15693Enable(bool value)
	{
		_iClassCardConfigurationCapabilities.SetiCLASS15693Enable(value);
	}
	#endregion

}
