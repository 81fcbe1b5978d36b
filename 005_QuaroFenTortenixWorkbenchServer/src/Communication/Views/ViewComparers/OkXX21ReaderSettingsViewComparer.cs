/*
 * OkXX21 reader settings are equal when CommonAviatorContactReaderSettingsViewComparer agrees and
 * ExchangeLevel matches. The hash XORs that comparer's hash with ExchangeLevel's hash. This keeps
 * hashing consistent with Equals.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class OkXX21ReaderSettingsViewComparer : IEqualityComparer<OkXX21ReaderSettingsView>
    {
        public bool Equals(OkXX21ReaderSettingsView x, OkXX21ReaderSettingsView y)
        {
            CommonAviatorContactReaderSettingsViewComparer commonAviatorContactViewComparer =
                new CommonAviatorContactReaderSettingsViewComparer();

            bool isEqual = commonAviatorContactViewComparer.Equals(x, y);

            isEqual = isEqual && x.ExchangeLevel == y.ExchangeLevel;

            return isEqual;
        }

        public int GetHashCode(OkXX21ReaderSettingsView obj)
        {
            CommonAviatorContactReaderSettingsViewComparer commonAviatorContactViewComparer =
                new CommonAviatorContactReaderSettingsViewComparer();

            int hashCode = commonAviatorContactViewComparer.GetHashCode(obj);

            hashCode = hashCode ^ obj.ExchangeLevel.GetHashCode();

            return hashCode;
        }
    }
}
