namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Whether the parity bit leads or ends the bit stream.
/// </summary>
internal enum BitParityPosition
{
    Begin,
    End
}
