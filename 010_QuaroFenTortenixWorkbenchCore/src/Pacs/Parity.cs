namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Kind of parity a parity bit gives its protected bits.
/// </summary>
internal enum Parity
{
    Even,
    Odd
}
