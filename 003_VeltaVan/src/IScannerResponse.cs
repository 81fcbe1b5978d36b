namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents a scanner's response to a request from a host.</summary>
    public interface IScannerResponse
    {
        /// <summary>Gets the IScanner instance.</summary>
        IScanner Scanner { get; }

        /// <summary>Gets the response contents.</summary>
        string Response { get; }

        /// <summary>Gets the response status.</summary>
        ResponseStatusValues Status { get; }
    }
}
