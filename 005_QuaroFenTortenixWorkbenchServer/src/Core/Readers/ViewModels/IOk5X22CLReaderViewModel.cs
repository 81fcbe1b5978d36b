using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

/// <summary>
/// OK5x22 contactless reader; its card-technology settings come through the configuration module
/// interfaces, which Ok5X22CLReaderViewModel forwards.
/// </summary>
public interface IOk5X22CLReaderViewModel : ICommonAviatorContactlessReaderViewModel, IiClassCardConfigurationModule,
    IIso14443AConfigurationModule, IIso14443BConfigurationModule
{
}
