using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ModelService
{
    /// <summary>
    /// A provider for one specific reader model; these are asked before the generic ones.
    /// </summary>
    internal interface IConcreteModelProvider : IModelProvider
    {
    }
}
