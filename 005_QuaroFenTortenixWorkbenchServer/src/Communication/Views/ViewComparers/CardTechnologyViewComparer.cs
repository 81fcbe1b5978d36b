/*
 * Equality over the error fields plus the description, ATR, CSN, PACS flag and raw PACS text.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CardTechnologyViewComparer : IEqualityComparer<CardTechnologyView>
	{
		#region IEqualityComparer

		public bool Equals(CardTechnologyView x, CardTechnologyView y)
		{
			return new BaseViewComparer().Equals(x, y) && x.Description == y.Description && x.Atr == y.Atr && x.Csn == y.Csn && x.IsPacsAvailable == y.IsPacsAvailable && x.RawPacs == y.RawPacs;
		}

		public int GetHashCode(CardTechnologyView obj)
		{
			// Each string field is dereferenced, so a null Description, Atr, Csn or RawPacs makes
			// hashing throw; only ErrorMessage is guarded, inside the base comparer.
			return new BaseViewComparer().GetHashCode(obj) ^ obj.Description.GetHashCode() ^ obj.Atr.GetHashCode() ^ obj.Csn.GetHashCode() ^ obj.IsPacsAvailable.GetHashCode() ^ obj.RawPacs.GetHashCode();
		}

		#endregion
	}
}
