/*
 * Aurora content section. ArchiveType always reports AuroraUpdate, and the empty setter drops any
 * value the YAML supplies.
 */
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Aurora
{
    internal class AuroraContent : Content<AuroraContentItem>
    {
        public override ArchiveType ArchiveType
        {
            get => ArchiveType.AuroraUpdate;
            set {}
        }
    }
}
