/*
 * Reader lists are equal when BaseViewComparer agrees and the reader entries match one for one, in
 * the same order, under ReaderInfoViewComparer. The same readers listed in a different order are
 * unequal.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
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

            // Combines the hashes of the readers, in order, as given by ReaderInfoViewComparer.
            ReaderInfoViewComparer readerInfoViewComparer = new ReaderInfoViewComparer();
            foreach (var readerInfoView in obj.ReaderInfoViews)
            {
                // Starting from base hash h, readers a then b give (h*31 + hash(a))*31 + hash(b).
                // Unchecked lets overflow wrap around instead of throwing.
                hashCode = unchecked(hashCode * 31 + readerInfoViewComparer.GetHashCode(readerInfoView));
            }

            return hashCode;
        }
    }
}
