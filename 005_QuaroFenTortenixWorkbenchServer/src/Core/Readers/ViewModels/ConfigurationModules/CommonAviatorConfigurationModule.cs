/*
 * Declares an internal class with no members, so it holds no state.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    class CommonAviatorConfigurationModule
    {
    }
}
