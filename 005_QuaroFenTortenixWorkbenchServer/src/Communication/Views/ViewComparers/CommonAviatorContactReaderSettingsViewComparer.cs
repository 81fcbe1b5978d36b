/*
 * Equality for contact reader settings over the error fields, the operating mode, and the three
 * voltage steps and driver-responsibility flag of the nested voltage sequence, compared member by
 * member rather than by reference.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CommonAviatorContactReaderSettingsViewComparer : IEqualityComparer<CommonAviatorContactReaderSettingsView>
	{
		#region IEqualityComparer

		public bool Equals(CommonAviatorContactReaderSettingsView x, CommonAviatorContactReaderSettingsView y)
		{
            // VoltageSequenceView is read with no null check, so both views must carry one once
            // the base check passes; nullable steps compare lifted, so null equals null but
            // differs from any value.
            return new BaseViewComparer().Equals(x, y) && x.OperatingMode == y.OperatingMode &&
                    x.VoltageSequenceView.First == y.VoltageSequenceView.First &&
                    x.VoltageSequenceView.Second == y.VoltageSequenceView.Second &&
                    x.VoltageSequenceView.Third == y.VoltageSequenceView.Third &&
                    x.VoltageSequenceView.IsDeviceDriverResposibleForVoltageSequence == y.VoltageSequenceView.IsDeviceDriverResposibleForVoltageSequence;
        }

        public int GetHashCode(CommonAviatorContactReaderSettingsView obj)
		{
            // Hashes the same members that Equals compares, so equal views hash alike; a null
            // voltage step hashes to 0.
            return new BaseViewComparer().GetHashCode(obj) ^ obj.OperatingMode.GetHashCode() ^ obj.VoltageSequenceView.First.GetHashCode() ^ obj.VoltageSequenceView.Second.GetHashCode() ^
                obj.VoltageSequenceView.Third.GetHashCode() ^ obj.VoltageSequenceView.IsDeviceDriverResposibleForVoltageSequence.GetHashCode();
		}

		#endregion
	}
}
