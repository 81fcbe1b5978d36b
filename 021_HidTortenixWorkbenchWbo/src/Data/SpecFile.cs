/*
 * Plain settable holder for version, archive type and package description, filled by
 * SpecFileFactory.
 */
using Hid.Tortenix.Workbench.Wbo.Data.Enum;

namespace Hid.Tortenix.Workbench.Wbo.Data
{
    internal class SpecFile : ISpecFile
    {
        public SpecFileVersion Version { get; set; }
        public ArchiveType Type { get; set; }
        public string PackageDescription { get; set; }
    }
}
