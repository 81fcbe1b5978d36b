/*
 * Ok5X22 reader settings are equal when CommonAviatorContactReaderSettingsViewComparer agrees and
 * IsContactSlotEnabled matches. The hash XORs that comparer's hash with the flag's hash. Both
 * methods use the same inputs, so equal views hash alike.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class Ok5X22ReaderSettingsViewComparer : IEqualityComparer<Ok5X22ReaderSettingsView>
    {
        public bool Equals(Ok5X22ReaderSettingsView x, Ok5X22ReaderSettingsView y)
        {
            CommonAviatorContactReaderSettingsViewComparer commonAviatorContactViewComparer =
                new CommonAviatorContactReaderSettingsViewComparer();

            bool isEqual = commonAviatorContactViewComparer.Equals(x, y);

            isEqual = isEqual && x.IsContactSlotEnabled == y.IsContactSlotEnabled;

            return isEqual;
        }

        public int GetHashCode(Ok5X22ReaderSettingsView obj)
        {
            CommonAviatorContactReaderSettingsViewComparer commonAviatorContactViewComparer =
                new CommonAviatorContactReaderSettingsViewComparer();

            int hashCode = commonAviatorContactViewComparer.GetHashCode(obj);

            hashCode = hashCode ^ obj.IsContactSlotEnabled.GetHashCode();

            return hashCode;
        }
    }
}
