/*
 * Concrete contact model reporting type OK5422, adding nothing beyond the contact slot enable
 * switch from the OK5X22 contact base.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK5422ReaderModel : OK5X22ReaderModel, IOK5x22ReaderCapabilities
{
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK5422;



	/// <summary>
	/// Uses the same vid and pid as the OK5422CL model; the two differ only in base class and Type.
	/// </summary>
	public OK5422ReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x5422, serialNumber
			)
	{
	}
}
