/*
 * Concrete contactless model reporting type OK5122DualCL. All of its card configuration comes from
 * the OK5X22 contactless base, and it adds no members of its own.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK5122CLDualReaderModel : OK5X22CLReaderModel, IOK5x22CLReaderCapabilities
{
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK5122DualCL;


	/// <summary>
	/// Fixes vid 0x076B and pid 0x5432, the same pair the OK5122 dual contact model passes.
	/// </summary>
	public OK5122CLDualReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x5432, serialNumber
			)
	{
	}
}
