/*
 * Equality for Aviator reader diagnostics over the error fields and all ten string fields, using
 * ordinal string ==.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CommonAviatorReaderDiagnosticViewComparer : IEqualityComparer<CommonAviatorReaderDiagnosticView>
	{
		#region IEqualityComparer

		public bool Equals(CommonAviatorReaderDiagnosticView x, CommonAviatorReaderDiagnosticView y)
		{
			// Under == two null strings count as equal, so Equals accepts views whose fields are
			// null.
			return new BaseViewComparer().Equals(x, y) && x.FirmwareLabel == y.FirmwareLabel && x.VendorName == y.VendorName && x.ProductName == y.ProductName && x.ProductPlatform == y.ProductPlatform && x.SerialNumber == y.SerialNumber && x.CommunicationChannel == y.CommunicationChannel && x.FirmwareVersion == y.FirmwareVersion && x.HardwareVersion == y.HardwareVersion && x.ProductId == y.ProductId && x.VendorId == y.VendorId;
		}

		public int GetHashCode(CommonAviatorReaderDiagnosticView obj)
		{
			// Every string field is dereferenced, so hashing throws on any null field; only
			// ErrorMessage is guarded, inside the base comparer.
			return new BaseViewComparer().GetHashCode(obj) ^ obj.FirmwareLabel.GetHashCode() ^ obj.VendorName.GetHashCode() ^ obj.ProductName.GetHashCode() ^ obj.ProductPlatform.GetHashCode() ^ obj.SerialNumber.GetHashCode() ^ obj.SerialNumber.GetHashCode() ^ obj.CommunicationChannel.GetHashCode() ^ obj.FirmwareVersion.GetHashCode() ^ obj.HardwareVersion.GetHashCode() ^ obj.ProductId.GetHashCode() ^ obj.VendorId.GetHashCode();
		}

		#endregion
	}
}
