using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MeltaLor
{
    /// <summary>
    /// Compares two sorted dictionaries to ensure they are the same with exceptions
    /// for sortingkey  and their comparison methods.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Compares two sorted dictionaries for equal count, equal comparer and equal values. Keys
        /// are never compared, and value order and how many times a value repeats are ignored.
        /// </summary>
        public static bool EqualSortedDict<K, V>(this SortedDictionary<K, V> x, SortedDictionary<K, V> y)
        {
            try
            {
                // This is reference equality, so two nulls compare equal.
                if (x == y)
                {
                    return true;
                }
                else if (x == null || y == null)
                {
                    return false;
                }
                else if (x.Count != y.Count)
                {
                    return false;
                }
                else if (x.Comparer.Equals(y.Comparer) == false)
                {
                    return false;
                }
                else
                {
                    // The counts of empty-string values must match. A null value is not counted.
                    int xcount = x.Where(i => object.Equals(i.Value, String.Empty)).ToList().Count;
                    int ycount = y.Where(i => object.Equals(i.Value, String.Empty)).ToList().Count;
                    if (xcount != ycount)
                        return false;
                    foreach (var item in x)
                    {
                        // ContainsValue does a linear scan, so the whole loop is quadratic in the
                        // size of the dictionaries.
                        if (y.ContainsValue(item.Value) == false)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (System.Exception)
            {
                // Any exception during the comparison makes the dictionaries count as equal.
                return true;
            }
        }
    }
}
