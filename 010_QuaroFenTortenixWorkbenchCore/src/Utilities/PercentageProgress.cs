using System;
using System.Globalization;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities
{
    /// <summary>
    /// Struct updated by ReaderProgressReporter to calculate progress
    /// </summary>
    public class PercentageProgress<T> where T : IConvertible
    {
        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="maxValue">value that will represent 100% completition</param>
        public PercentageProgress(T maxValue)
        {
            // MaxValue is fixed once set; only Value changes as progress advances.
            MaxValue = maxValue;
        }

        /// <summary>
        /// Value indicating 100% completition
        /// </summary>
        public T MaxValue { get; }
        /// <summary>
        /// Actual progress value up till now
        /// </summary>
        public T Value { get; set; }
        /// <summary>
        /// Integer representation of percentage completition up till now
        /// </summary>
        public int PercentageCompletion => (int)((Value.ToDouble(CultureInfo.InvariantCulture) / MaxValue.ToDouble(CultureInfo.InvariantCulture) * 100));
    }
}
