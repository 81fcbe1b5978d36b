/*
 * Base for configuration modules: holds the reader model that subclasses query for capabilities,
 * stored as given with no null check.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses
{
    public abstract class BaseConfigurationModule : IConfigurationModule
    {
        protected IReaderModel ReaderModel { get; }

        protected BaseConfigurationModule(IReaderModel readerModel)
        {
            ReaderModel = readerModel;
        }
    }
}
