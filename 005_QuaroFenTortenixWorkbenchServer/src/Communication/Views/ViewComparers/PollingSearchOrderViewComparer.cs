/*
 * Polling search orders are equal when BaseViewComparer agrees and each of the five protocol slots
 * holds the same value in both views. The hash XORs the base hash with all five protocol hashes.
 * That covers the same inputs as Equals.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class PollingSearchOrderViewComparer : IEqualityComparer<PollingSearchOrderView>
    {
        public bool Equals(PollingSearchOrderView x, PollingSearchOrderView y)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            bool isEqual = baseViewComparer.Equals(x, y);

            isEqual = isEqual && x.FirstProtocol == y.FirstProtocol;

            isEqual = isEqual && x.SecondProtocol == y.SecondProtocol;

            isEqual = isEqual && x.ThirdProtocol == y.ThirdProtocol;

            isEqual = isEqual && x.FourthProtocol == y.FourthProtocol;

            isEqual = isEqual && x.FifthProtocol == y.FifthProtocol;


            return isEqual;
        }

        public int GetHashCode(PollingSearchOrderView obj)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            int hashCode = baseViewComparer.GetHashCode(obj);

            // Because XOR ignores order, the orders A,B,C,D,E and B,A,C,D,E hash alike, but Equals
            // treats them as different.
            hashCode = hashCode ^ obj.FirstProtocol.GetHashCode();

            hashCode = hashCode ^ obj.SecondProtocol.GetHashCode();

            hashCode = hashCode ^ obj.ThirdProtocol.GetHashCode();

            hashCode = hashCode ^ obj.FourthProtocol.GetHashCode();

            hashCode = hashCode ^ obj.FifthProtocol.GetHashCode();

            return hashCode;
        }
    }
}
