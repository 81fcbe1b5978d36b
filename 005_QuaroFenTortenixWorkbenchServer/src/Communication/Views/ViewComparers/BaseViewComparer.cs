/*
 * Value equality for the error fields that the views share; the other comparers call it first and
 * then XOR their own fields into its hash.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
	public class BaseViewComparer : IEqualityComparer<BaseView>
	{
		#region IEqualityComparer

		public bool Equals(BaseView x, BaseView y)
		{
			if (x == null && y == null)
			{
				return true;
			}

			if (x == null || y == null)
			{
				return false;
			}

			// string.Equals compares ordinally and treats two nulls as equal, so a null message
			// and an empty message differ.
			return x.ErrorCode == y.ErrorCode && string.Equals(x.ErrorMessage, y.ErrorMessage);
		}

		public int GetHashCode(BaseView obj)
		{
			// Throws if obj is null; XOR lets equal objects hash alike.
			return obj.ErrorCode.GetHashCode() ^ (obj.ErrorMessage?.GetHashCode() ?? 0);
		}

		#endregion
	}
}
