using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Share mode passed to SCardConnect and SCardReconnect.
    /// </summary>
    public enum AccessMode : uint
    {
        /// <summary>
        /// The values are the PC/SC share-mode numbers and are passed to native calls as uint, so
        /// they must not be renumbered.
        /// </summary>
        [Description("This application is not willing to share the card with other applications.")]
        Exclusive = 0x0001,

        [Description("This application is willing to share the card with other applications.")]
        Shared = 0x0002,

        [Description("This application demands direct control of the reader, so it is not available to other applications.")]
        Direct = 0x0003
    }
}
