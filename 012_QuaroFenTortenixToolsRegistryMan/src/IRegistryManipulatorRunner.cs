/*
 * Reads or updates configuration items through the tool, returning the ConfigurationResult array
 * it sends back.
 */
using System.Threading.Tasks;
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator
{
    public interface IRegistryManipulatorRunner
    {
        Task<ConfigurationResult[]>
            ReadGlobalConfiguration(RegistryGetVerbParameters options);

        Task<ConfigurationResult[]>
            UpdateGlobalConfiguration(RegistryUpdateVerbParameters options);
    }
}
