using Hid.Tortenix.Workbench.Wbo.Data.Enum;

namespace Hid.Tortenix.Workbench.Wbo.Data
{
    /// <summary>
    /// Interface for the spec file object. To view the spec file, use <see cref="SpecFile"/> class.
    /// </summary>
    public interface ISpecFile
    {
        /// <summary>
        /// Version of the spec file
        /// </summary>
        SpecFileVersion Version { get; }
        
        /// <summary>
        /// Archive type of the wbo
        /// </summary>
        ArchiveType Type { get; }
        
        /// <summary>
        /// Package desctiption of the wbo
        /// </summary>
        string PackageDescription { get; }
    }
}
