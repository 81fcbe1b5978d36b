using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ModelService
{
    /// <summary>
    /// A provider for a whole reader family; asked only when no concrete provider matched.
    /// </summary>
    internal interface IGenericModelProvider : IModelProvider
    {
    }
}
