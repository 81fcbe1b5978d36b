using System;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Tells one parity step what to check: which ranges, which parity and where the bit goes.
/// </summary>
internal class DataConsistencyCheckOptions
{
    public Parity Parity { get; set; }
    public BitParityPosition BitParityPosition { get; set; }
    /// <summary>
    /// End-exclusive index ranges; a range may hold one bit or many.
    /// </summary>
    public Range[] ProtectedDataRanges { get; set; }
}
