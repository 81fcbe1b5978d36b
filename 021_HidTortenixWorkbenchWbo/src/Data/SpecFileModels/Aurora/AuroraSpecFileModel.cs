/*
 * Spec file model whose content section is the Aurora-specific AuroraContent.
 */
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Aurora
{
    internal class AuroraSpecFileModel : SpecFileModel<AuroraContent>
    {
    }
}
