/*
 * Concrete contactless model reporting type OK5422CL, with its card configuration inherited
 * unchanged from the OK5X22 contactless base.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK5422CLReaderModel : OK5X22CLReaderModel, IOK5x22CLReaderCapabilities
{
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK5422CL;
	/// <summary>
	/// Fixes vid 0x076B and pid 0x5422, the same pair the OK5422 contact model passes.
	/// </summary>
	public OK5422CLReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x5422, serialNumber
			)
	{
	}
}
