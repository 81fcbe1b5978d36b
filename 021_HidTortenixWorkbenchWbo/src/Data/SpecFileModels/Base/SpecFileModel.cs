/*
 * Top-level shape of a spec file: the typed content section, a version string and a checksum.
 */
namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base
{
    internal abstract class SpecFileModel<TContent>
    {
        public TContent Content { get; set; }
        public string Version { get; set; }
        public string Checksum { get; set; }
    }
}
