namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents a scanner query.</summary>
    public interface IScannerQuery
    {
        /// <summary>Gets the IScanner associated with the query.</summary>
        /// <returns>An IScanner instance.</returns>
        IScanner Scanner { get; }

        /// <summary>Gets the query contents.</summary>
        /// <returns>An XML string.</returns>
        string Query { get; }
    }
}
