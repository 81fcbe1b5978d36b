/*
 * Reader identity and version data: product and vendor ids, serial number, firmware, hardware,
 * SAM, SDR and BLE versions, the SAM ATR as raw bytes and an optional antenna count.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CommonApolloReaderDiagnosticView : BaseView
	{
		#region Public Properties

		public string ProductId { get; set; }

		public string VendorId { get; set; }

		public string SerialNumber { get; set; }

		public string FirmwareVersion { get; set; }

		public string HardwareVersion { get; set; }

		public string SAMVersion { get; set; }

		public byte[] SAMAtr { get; set; }

		public string SDRVersion { get; set; }

		public string BLEVersion { get; set; }

		public byte? NumberOfAntennas { get; set; }

		#endregion
	}
}
