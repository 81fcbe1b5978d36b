/*
 * Equality over the error fields, the five version strings and the antenna count; product id,
 * vendor id, serial number and SAM ATR do not take part, so views that differ only in those
 * compare equal.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CommonApolloReaderDiagnosticViewComparer : IEqualityComparer<CommonApolloReaderDiagnosticView>
	{
		#region IEqualityComparer

		public bool Equals(CommonApolloReaderDiagnosticView x, CommonApolloReaderDiagnosticView y)
		{
			return new BaseViewComparer().Equals(x, y) && x.FirmwareVersion == y.FirmwareVersion && x.HardwareVersion == y.HardwareVersion && x.SAMVersion == y.SAMVersion && x.SDRVersion == y.SDRVersion && x.BLEVersion == y.BLEVersion && x.NumberOfAntennas == y.NumberOfAntennas;
		}

		public int GetHashCode(CommonApolloReaderDiagnosticView obj)
		{
			// A null NumberOfAntennas hashes to 0 instead of throwing, but every version string
			// must be non-null.
			return new BaseViewComparer().GetHashCode(obj) ^ obj.FirmwareVersion.GetHashCode() ^ obj.HardwareVersion.GetHashCode() ^ obj.SAMVersion.GetHashCode() ^ obj.SDRVersion.GetHashCode() ^ obj.BLEVersion.GetHashCode() ^ obj.NumberOfAntennas.GetHashCode();
		}

		#endregion
	}
}
