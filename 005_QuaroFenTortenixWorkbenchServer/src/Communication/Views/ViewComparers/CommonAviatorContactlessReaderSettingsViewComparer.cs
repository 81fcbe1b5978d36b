/*
 * Equality for contactless reader settings over the error fields, EMD suppression, sleep-mode card
 * detection and the sleep-mode polling frequency.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CommonAviatorContactlessReaderSettingsViewComparer : IEqualityComparer<CommonAviatorContactlessReaderSettingsView>
	{
		#region IEqualityComparer

		public bool Equals(CommonAviatorContactlessReaderSettingsView x, CommonAviatorContactlessReaderSettingsView y)
		{
            // Beyond the base comparer there is no null check; if exactly one view is null the
            // base check returns false before any field is read.
            return new BaseViewComparer().Equals(x, y) && 
                x.EmdSupressionEnable == y.EmdSupressionEnable && 
                x.SleepModeCardDetectionEnable == y.SleepModeCardDetectionEnable && 
                x.SleepModePollingFrequency == y.SleepModePollingFrequency;
        }

		public int GetHashCode(CommonAviatorContactlessReaderSettingsView obj)
		{
            // XORs the same three fields that Equals compares onto the base hash.
            return new BaseViewComparer().GetHashCode(obj) ^ obj.EmdSupressionEnable.GetHashCode() ^ obj.SleepModeCardDetectionEnable.GetHashCode() ^ obj.SleepModePollingFrequency.GetHashCode();
		}

		#endregion

	}
}
