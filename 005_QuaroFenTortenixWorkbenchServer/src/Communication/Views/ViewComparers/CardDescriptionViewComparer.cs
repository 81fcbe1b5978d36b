/*
 * Equality over the error fields plus both description strings, with the error part handed to a
 * new BaseViewComparer.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class CardDescriptionViewComparer : IEqualityComparer<CardDescriptionView>
	{
		#region IEqualityComparer implementation

		public bool Equals(CardDescriptionView x, CardDescriptionView y)
		{
			// If exactly one view is null, the base check returns false and the description reads
			// are skipped; string == compares ordinally.
			return new BaseViewComparer().Equals(x, y) && x.UserCardDescription == y.UserCardDescription && x.DefaultCardDescription == y.DefaultCardDescription;
		}

		public int GetHashCode(CardDescriptionView obj)
		{
			// Throws if either description is null.
			return new BaseViewComparer().GetHashCode(obj) ^ obj.UserCardDescription.GetHashCode() ^ obj.DefaultCardDescription.GetHashCode();
		}
		#endregion
	}
}
