namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents a firmware update response.</summary>
    public interface IFirmwareUpdateResponse
    {
        /// <summary>Gets the IScanner instance.</summary>
        IScanner Scanner { get; }

        /// <summary>Gets the number of update blocks.</summary>
        /// <remarks>This will be zero (0) until the update has been completed.</remarks>
        int BlockCount { get; }

        /// <summary>Gets the update status.</summary>
        ResponseStatusValues Status { get; }

        /// <summary>Gets the update state.</summary>
        FirmwareUpdateStateValues State { get; }
    }
}
