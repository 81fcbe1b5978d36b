/*
 * Concrete contact model reporting type OK6121. It gains exchange level configuration from the
 * OKXX21 base and adds no members of its own.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Constants;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;

class OK6121ReaderModel : OKXX21ReaderModel, IOK6121ReaderCapabilities
{
	public override ReaderPlatform Platform => ReaderPlatform.Aviator;
	public override ReaderType Type => ReaderType.OK6121;



	/// <summary>
	/// Only the serial number varies per instance; vid 0x076B and pid 0x6632 are fixed here and
	/// passed to the base.
	/// </summary>
	public OK6121ReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) : base(readerApi, capabilitiesFactory,
		0x076B, 0x6632, serialNumber
			)
	{
	}
}
