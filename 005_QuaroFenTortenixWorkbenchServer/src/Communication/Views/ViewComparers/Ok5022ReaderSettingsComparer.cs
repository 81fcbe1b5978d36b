/*
 * Ok5022 reader settings are equal when CommonAviatorContactlessReaderSettingsViewComparer agrees
 * and all five polling protocols match position by position. The protocols are compared field by
 * field, not through PollingSearchOrderViewComparer, so the nested view's base-level comparison is
 * not applied.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class Ok5022ReaderSettingsComparer : IEqualityComparer<Ok5022ReaderSettingsView>
    {
        public bool Equals(Ok5022ReaderSettingsView x, Ok5022ReaderSettingsView y)
        {
            CommonAviatorContactlessReaderSettingsViewComparer commonAviatorContactlessViewComparer =
                new CommonAviatorContactlessReaderSettingsViewComparer();

            bool isEqual = commonAviatorContactlessViewComparer.Equals(x, y);

            // Order matters here: the first protocol is compared only with the other view's first
            // protocol, and so on through the fifth.
            isEqual = isEqual && x.PollingSearchOrderView.FirstProtocol == y.PollingSearchOrderView.FirstProtocol;
            isEqual = isEqual && x.PollingSearchOrderView.SecondProtocol == y.PollingSearchOrderView.SecondProtocol;
            isEqual = isEqual && x.PollingSearchOrderView.ThirdProtocol == y.PollingSearchOrderView.ThirdProtocol;
            isEqual = isEqual && x.PollingSearchOrderView.FourthProtocol == y.PollingSearchOrderView.FourthProtocol;
            isEqual = isEqual && x.PollingSearchOrderView.FifthProtocol == y.PollingSearchOrderView.FifthProtocol;

            return isEqual;
        }

        public int GetHashCode(Ok5022ReaderSettingsView obj)
        {
            CommonAviatorContactlessReaderSettingsViewComparer commonAviatorContactlessViewComparer =
                new CommonAviatorContactlessReaderSettingsViewComparer();

            int hashCode = commonAviatorContactlessViewComparer.GetHashCode(obj);

            // Hashes the five search order fields that Equals compares.
            hashCode = hashCode ^ obj.PollingSearchOrderView.FirstProtocol.GetHashCode() ^ obj.PollingSearchOrderView.SecondProtocol.GetHashCode() ^
                obj.PollingSearchOrderView.ThirdProtocol.GetHashCode() ^ obj.PollingSearchOrderView.FourthProtocol.GetHashCode() ^ obj.PollingSearchOrderView.FifthProtocol.GetHashCode();

            // XOR ignores order. Swapping the first and second protocol values leaves the hash
            // unchanged, although Equals then reports the views as different.
            return hashCode;
        }
    }
}
