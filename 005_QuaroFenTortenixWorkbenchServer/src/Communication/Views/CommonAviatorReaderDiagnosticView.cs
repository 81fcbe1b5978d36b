/*
 * Reader diagnostic data held entirely as strings: firmware label and version, vendor and product
 * names, platform, serial number, communication channel, hardware version, and product and vendor
 * ids.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CommonAviatorReaderDiagnosticView : BaseView
	{
		#region Public Properties

		public string FirmwareLabel { get; set; }

		public string VendorName { get; set; }

		public string ProductName { get; set; }

		public string ProductPlatform { get; set; }

		public string SerialNumber { get; set; }

		public string CommunicationChannel { get; set; }

		public string FirmwareVersion { get; set; }

		public string HardwareVersion { get; set; }

		public string ProductId { get; set; }

		public string VendorId { get; set; }

		#endregion
	}
}
