/*
 * Ok5022 card settings are equal when CommonAviatorContactlessCardSettingsViewComparer agrees,
 * both the FeliCa and ISO 15693 flags match, and BaudRatesViewComparer finds the FeliCa baud rates
 * equal. Each && short-circuits, so later checks are skipped once one fails. Because the hash XORs
 * the two flags, the pairs (true,false) and (false,true) produce the same hash. Equals still tells
 * such views apart.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class Ok5022CardSettingsComparer : IEqualityComparer<Ok5022CardSettingsView>
    {
        public bool Equals(Ok5022CardSettingsView x, Ok5022CardSettingsView y)
        {
            CommonAviatorContactlessCardSettingsViewComparer commonAviatorContactlessViewComparer =
                new CommonAviatorContactlessCardSettingsViewComparer();

            bool isEqual = commonAviatorContactlessViewComparer.Equals(x, y);

            isEqual = isEqual && x.IsFelicaEnabled == y.IsFelicaEnabled;

            isEqual = isEqual && x.IsIso15693Enabled == y.IsIso15693Enabled;

            BaudRatesViewComparer baudRatesViewComparer =
                new BaudRatesViewComparer();

            isEqual = isEqual && baudRatesViewComparer.Equals(x.FelicaRxTxBaudRates, y.FelicaRxTxBaudRates);

            return isEqual;
        }

        public int GetHashCode(Ok5022CardSettingsView obj)
        {
            CommonAviatorContactlessCardSettingsViewComparer commonAviatorContactlessViewComparer =
                new CommonAviatorContactlessCardSettingsViewComparer();

            int hashCode = commonAviatorContactlessViewComparer.GetHashCode(obj);

            hashCode = hashCode ^ obj.IsFelicaEnabled.GetHashCode() ^ obj.IsIso15693Enabled.GetHashCode();

            // Baud rates are hashed through their own comparer, matching Equals.
            hashCode = hashCode ^ new BaudRatesViewComparer().GetHashCode(obj.FelicaRxTxBaudRates);


            return hashCode;
        }
    }
}
