namespace QuaroFen.Tortenix.Workbench.Core
{
    /// <summary>
    /// Values shared by the reader models, imported with 'using static'.
    /// </summary>
    internal static class Constants
    {
    }
}
