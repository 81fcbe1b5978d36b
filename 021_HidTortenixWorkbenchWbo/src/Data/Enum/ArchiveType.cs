using System.ComponentModel;

namespace Hid.Tortenix.Workbench.Wbo.Data.Enum
{
    /// <summary>
    /// Represents an archive type given a value from the spec file
    /// </summary>
    public enum ArchiveType
    {
        /// <summary>
        /// Unknown archive type
        /// </summary>
        [Description(nameof(Unknown))]
        Unknown,
        
        /// <summary>
        /// Apollo firmware update
        /// </summary>
        [Description("Apollo Firmware Update")]
        ApolloUpdate,
        
        /// <summary>
        /// Aurora firmware update
        /// </summary>
        [Description("Aurora Firmware Update")]
        AuroraUpdate
    }
}
