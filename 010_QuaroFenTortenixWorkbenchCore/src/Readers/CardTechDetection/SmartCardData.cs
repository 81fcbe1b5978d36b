using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Extensions;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection
{
    /// <summary>
    /// Represents cards data acquired during attendance to contactless slot
    /// </summary>
    public readonly struct SmartCardData : IEquatable<SmartCardData>
    {
        /// <summary>
        /// None is built from an empty array, which the constructor stores as null, so None equals
        /// default(SmartCardData) and any value built from null or empty input.
        /// </summary>
        public static readonly SmartCardData None = new(Array.Empty<byte>());
        // Using nullable since struct comparison works with un-initialized objects
        // "SmartCardData userCardData = default;" works for nullable scenario. For
        // non-nullable scenario field initializer seems uninitialized
        private readonly byte[]? _data;
        public IReadOnlyCollection<byte> Data => _data ?? Array.Empty<byte>();

        /// <summary>
        /// ToArray copies the input, so later changes to the caller's sequence leave this value
        /// unchanged; null and empty input both end up as a null field.
        /// </summary>
        public SmartCardData(IEnumerable<byte> data)
        {
            var bytes = data?.ToArray();
            _data = (bytes is not null && bytes.Length > 0) ? bytes : null;
        }

        /// <summary>
        /// Equality compares the bytes in order, not array identity.
        /// </summary>
        public bool Equals(SmartCardData other) => Data.SequenceEqual(other.Data);

        public override bool Equals(object? obj) => obj is SmartCardData other && Equals(other);

        /// <summary>
        /// Each byte is added in order to match the content-based Equals, so None and default hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            foreach (var value in Data)
                hash.Add(value);
            return hash.ToHashCode();
        }

        public static bool operator ==(SmartCardData left, SmartCardData right) => left.Equals(right);
        public static bool operator !=(SmartCardData left, SmartCardData right) => !(left == right);
    }
}
