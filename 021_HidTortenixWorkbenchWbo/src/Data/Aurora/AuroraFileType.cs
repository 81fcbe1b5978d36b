using System.ComponentModel;
using EnumsNET;

namespace Hid.Tortenix.Workbench.Wbo.Data.Aurora
{
    /// <summary>
    /// Represents a component file type given by aurora file type enum
    /// </summary>
    public enum AuroraFileType
    {
        /// <summary>
        /// Default value for unknown file type
        /// </summary>
        [Description(nameof(Unknown))]
        Unknown,
        
        /// <summary>
        /// Core component
        /// </summary>
        [Description("Core Firmware")]
        Core,
        
        /// <summary>
        /// Secure element component
        /// </summary>
        [Description("SE Firmware")]
        SeFirmware,
        
        /// <summary>
        /// Bluetooth Low Energy component
        /// </summary>
        [Description("Bluetooth Low Energy")]
        Ble,
        
        /// <summary>
        /// Secure element assemblies
        /// </summary>
        [Description("SE Assemblies")]
        SeAssemblies
    }
}
