/*
 * Spec file model whose content section is the Apollo-specific ApolloContent.
 */
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Apollo
{
    internal class ApolloSpecFileModel : SpecFileModel<ApolloContent>
    {
    }
}
