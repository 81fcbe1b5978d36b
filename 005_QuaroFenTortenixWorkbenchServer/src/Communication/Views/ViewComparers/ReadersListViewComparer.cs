using System.Collections.Generic;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    /// <summary>
    /// Lists are equal only with the same readers in the same order, each compared by
    /// ReaderInfoViewComparer.
    /// </summary>
    public class ReadersListViewComparer : IEqualityComparer<ReadersListView>
    {
        public bool Equals(ReadersListView x, ReadersListView y)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            bool isEqual = baseViewComparer.Equals(x, y);

            isEqual = isEqual && x.ReaderInfoViews.SequenceEqual(y.ReaderInfoViews, new ReaderInfoViewComparer());

            return isEqual;
        }

        public int GetHashCode(ReadersListView obj)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            int hashCode = baseViewComparer.GetHashCode(obj);

            // Uses the collection's own hash rather than its items, so equal lists may hash
            // differently.
            hashCode = hashCode ^ obj.ReaderInfoViews.GetHashCode();

            return hashCode;
        }
    }
}
