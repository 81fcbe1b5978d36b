/*
 * Apollo content section. ArchiveType always reports ApolloUpdate, and the empty setter drops any
 * value the YAML supplies.
 */
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Apollo
{
    internal class ApolloContent : Content<ApolloContentItem>
    {
        public override ArchiveType ArchiveType
        {
            get => ArchiveType.ApolloUpdate;
            set {}
        }
    }
}
