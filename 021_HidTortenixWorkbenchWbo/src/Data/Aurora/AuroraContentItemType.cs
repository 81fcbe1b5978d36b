namespace Hid.Tortenix.Workbench.Wbo.Data.Aurora
{
    /// <summary>
    /// Represents a component file type given by aurora manifest file type enum
    /// </summary>
    public enum AuroraContentItemType
    {
        /// <summary>
        /// Default value for unknown file type
        /// </summary>
        Unknown, 
        
        /// <summary>
        /// Firmware component
        /// </summary>
        Firmware, 
        
        /// <summary>
        /// Configuration component
        /// </summary>
        Configuration
    }
}
