/*
 * Concrete contactless model reporting type OK5122CL, with all ISO 14443 and iCLASS configuration
 * inherited from the OK5X22 contactless base.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK5122CLReaderModel : OK5X22CLReaderModel, IOK5x22CLReaderCapabilities
{
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK5122CL;


	/// <summary>
	/// Fixes pid 0x5412, which the OK5122 contact model also passes, so Type is what separates the
	/// two.
	/// </summary>
	public OK5122CLReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x5412, serialNumber
			)
	{
	}
}
