/*
 * Concrete contact model reporting type OK5122Dual. The contact slot enable switch comes from the
 * OK5X22 contact base, and nothing else is added.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK5122DualReaderModel : OK5X22ReaderModel, IOK5x22ReaderCapabilities
{
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK5122Dual;


	/// <summary>
	/// Uses the same vid and pid as the OK5122DualCL contactless model; only the base class and
	/// Type differ.
	/// </summary>
	public OK5122DualReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x5432, serialNumber
			)
	{
	}
}
