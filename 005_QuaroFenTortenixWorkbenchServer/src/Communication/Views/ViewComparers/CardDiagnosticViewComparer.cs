using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class CardDiagnosticViewComparer : IEqualityComparer<CardDiagnosticView>
	{
		#region IEqualityComparer

		public bool Equals(CardDiagnosticView x, CardDiagnosticView y)
		{
            // String fields use ordinal equality, and two null strings count as equal.
            return new BaseViewComparer().Equals(x, y) && x.IsCardAvailable == y.IsCardAvailable && x.Atr == y.Atr && x.IccProtocolType == y.IccProtocolType && x.CardId == y.CardId && x.IsPacsAvailable == y.IsPacsAvailable && x.RawPacs == y.RawPacs;
        }

		public int GetHashCode(CardDiagnosticView obj)
		{
			// Null RawPacs hashes as zero; other null string fields still throw, even though Equals accepts nulls for those fields.
			return new BaseViewComparer().GetHashCode(obj) ^ obj.IsCardAvailable.GetHashCode() ^ obj.Atr.GetHashCode() ^ obj.IccProtocolType.GetHashCode() ^ obj.CardId.GetHashCode() ^ obj.IsPacsAvailable.GetHashCode() ^ (obj.RawPacs?.GetHashCode() ?? 0);
		}

		#endregion
	}
}
