/*
 * Compares two BaudRates values by their eight transmit and receive flags, so that sets,
 * dictionaries or LINQ calls taking an IEqualityComparer treat equal rate sets as one.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class BaudRatesComparer : IEqualityComparer<BaudRates>
    {
        public bool Equals(BaudRates x, BaudRates y)
        {
            // A null on either side gives false, so two nulls are not equal either.
            return x != null && y != null && x.Tx106 == y.Tx106 && x.Tx212 == y.Tx212 && x.Tx424 == y.Tx424 && x.Tx848 == y.Tx848 && x.Rx106 == y.Rx106 && x.Rx212 == y.Rx212 && x.Rx424 == y.Rx424 && x.Rx848 == y.Rx848;
        }

        public int GetHashCode(BaudRates obj)
        {
            return obj.Tx106.GetHashCode() ^ obj.Tx212.GetHashCode() ^ obj.Tx424.GetHashCode() ^ obj.Tx848.GetHashCode() ^ obj.Rx106.GetHashCode() ^ obj.Rx212.GetHashCode() ^ obj.Rx424.GetHashCode() ^ obj.Rx848.GetHashCode();
        }

    }
}
