/*
 * Equality over the four rate flags of a rate set; a null x or y throws instead of returning
 * false.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class BaudRatesViewComparer : IEqualityComparer<BaudRatesView>
	{
		#region IEqualityComparer

		public bool Equals(BaudRatesView x, BaudRatesView y)
		{
            return x.Rate106 == y.Rate106 && x.Rate212 == y.Rate212 && x.Rate424 == y.Rate424 && x.Rate848 == y.Rate848;
		}

		public int GetHashCode(BaudRatesView obj)
		{
            // true hashes to 1 and false to 0, so a set with only Rate106 and Rate212 gives 1^1 =
            // 0.
            return obj.Rate106.GetHashCode() ^ obj.Rate212.GetHashCode() ^ obj.Rate424.GetHashCode() ^ obj.Rate848.GetHashCode();
		}

		#endregion
	}
}
