/*
 * Equality for contactless card settings over the error fields, the three nullable protocol
 * enables, the two MIFARE flags and the four rate sets, each rate set compared flag by flag with
 * BaudRatesViewComparer rather than by reference.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CommonAviatorContactlessCardSettingsViewComparer : IEqualityComparer<CommonAviatorContactlessCardSettingsView>
	{
		#region IEqualityComparer

		public bool Equals(CommonAviatorContactlessCardSettingsView x, CommonAviatorContactlessCardSettingsView y)
		{
            // The && chain short-circuits in order, so the first mismatch stops it before any rate
            // set is read; a null rate set on either side throws once the chain reaches it.
            return new BaseViewComparer().Equals(x, y) && 
                   x.IsiClass15693Enabled == y.IsiClass15693Enabled && 
                   x.IsIso14443AEnabled == y.IsIso14443AEnabled && 
                   x.IsIso14443BEnabled == y.IsIso14443BEnabled && 
                   x.IsMifareEmulationEnabled == y.IsMifareEmulationEnabled && 
                   x.IsMifareKeyCacheEnabled == y.IsMifareKeyCacheEnabled && 
                   new BaudRatesViewComparer().Equals(x.Iso14443ARxBaudRates, y.Iso14443ARxBaudRates) && 
                   new BaudRatesViewComparer().Equals(x.Iso14443ATxBaudRates, y.Iso14443ATxBaudRates) && 
                   new BaudRatesViewComparer().Equals(x.Iso14443BRxBaudRates, y.Iso14443BRxBaudRates) && 
                   new BaudRatesViewComparer().Equals(x.Iso14443BTxBaudRates, y.Iso14443BTxBaudRates);
        }

		public int GetHashCode(CommonAviatorContactlessCardSettingsView obj)
		{
			// Rate sets are hashed through BaudRatesViewComparer, matching Equals. Nulls in those
			// fields throw.
			return new BaseViewComparer().GetHashCode(obj) ^ obj.IsiClass15693Enabled.GetHashCode() ^ obj.IsIso14443AEnabled.GetHashCode() ^ obj.IsIso14443BEnabled.GetHashCode() ^
				obj.IsMifareEmulationEnabled.GetHashCode() ^ obj.IsMifareKeyCacheEnabled.GetHashCode() ^ new BaudRatesViewComparer().GetHashCode(obj.Iso14443ARxBaudRates) ^ new BaudRatesViewComparer().GetHashCode(obj.Iso14443ATxBaudRates) ^ new BaudRatesViewComparer().GetHashCode(obj.Iso14443BRxBaudRates) ^ new BaudRatesViewComparer().GetHashCode(obj.Iso14443BTxBaudRates);
		}

		#endregion
	}
}
