using System.ComponentModel;

namespace Hid.Tortenix.Workbench.Wbo.Data.Enum
{
    /// <summary>
    /// Represents a spec file version given a value from the spec file
    /// </summary>
    public enum SpecFileVersion
    {
        /// <summary>
        /// Unknown spec file version
        /// </summary>
        [Description(nameof(Unknown))]
        Unknown,
        
        /// <summary>
        /// The Description text is the version string written into the spec file, so it must stay
        /// in dotted form.
        /// </summary>
        [Description("0.1.0")]
        V0_1_0,
        
        [Description("0.2.0")]
        V0_2_0,
        
        [Description("1.0.0")]
        V1_0_0,
        
        [Description("2.0.0")]
        V2_0_0,
        
        [Description("3.0.0")]
        V3_0_0
    }
}
