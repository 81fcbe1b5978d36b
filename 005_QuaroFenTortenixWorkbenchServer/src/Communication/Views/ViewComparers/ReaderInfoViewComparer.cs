/*
 * Reader info views are equal when BaseViewComparer agrees and Id, SerialNumber, Type and Name all
 * match. Each check short-circuits once an earlier one fails. The hash XORs the base hash with the
 * hashes of those four members.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class ReaderInfoViewComparer : IEqualityComparer<ReaderInfoView>
    {
        public bool Equals(ReaderInfoView x, ReaderInfoView y)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            bool isEqual = baseViewComparer.Equals(x, y);

            isEqual = isEqual && x.Id == y.Id;
            // For string members, == is an ordinal, case-sensitive comparison, so "ab" and "AB"
            // count as different serial numbers.
            isEqual = isEqual && x.SerialNumber == y.SerialNumber;
            isEqual = isEqual && x.Type == y.Type;
            isEqual = isEqual && x.Name == y.Name;

            return isEqual;
        }

        public int GetHashCode(ReaderInfoView obj)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            int hashCode = baseViewComparer.GetHashCode(obj);

            hashCode = hashCode ^ obj.Id.GetHashCode();
            hashCode = hashCode ^ obj.SerialNumber.GetHashCode();
            hashCode = hashCode ^ obj.Type.GetHashCode();
            hashCode = hashCode ^ obj.Name.GetHashCode();

            return hashCode;
        }
    }
}
