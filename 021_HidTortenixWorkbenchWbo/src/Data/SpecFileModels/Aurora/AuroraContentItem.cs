/*
 * Spec entries for Aurora. An item names its manifest entry and lists content files, and the
 * reader matches each FileName to a zip entry.
 */
using System.Collections.Generic;
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Aurora
{
    internal class AuroraContentItem : ContentItem
    {
        public string ManifestFileName { get; set; }
        public string ManifestChecksum { get; set; }
        public IEnumerable<AuroraContentFileItem> Contents { get; set; }
        public AuroraContentItemType Type { get; set; }
    }

    /// <summary>
    /// This is a struct, so each element taken from Contents is a copy; setting a property on it
    /// does not change the stored item.
    /// </summary>
    internal struct AuroraContentFileItem
    {
        public string FileName { get; set; }
        public AuroraFileType AuroraFileType { get; set; }
        public string Version { get; set; }
        public string Checksum { get; set; }
    }
}
