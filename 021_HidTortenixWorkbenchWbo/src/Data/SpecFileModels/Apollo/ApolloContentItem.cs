/*
 * One Apollo spec entry. Name links it to the zip entry with that name, and Checksum holds the hex
 * SHA-256 of the file.
 */
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Apollo
{
    internal class ApolloContentItem : ContentItem
    {
        public string Version { get; set; }
        public ApolloFileType ApolloFileType { get; set; }
        public string Name { get; set; }
        public string Checksum { get; set; }
    }
}
