using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

/// <summary>
/// OK5022 reader; its card-technology settings and polling search order come through the
/// configuration module interfaces, which Ok5022ReaderViewModel forwards.
/// </summary>
public interface IOk5022ReaderViewModel : ICommonAviatorContactlessReaderViewModel, IiClassCardConfigurationModule,
    IFelicaCardConfigurationModule, IIso15693ConfigurationModule, IIso14443AConfigurationModule, IIso14443BConfigurationModule,
    IPoolingSearchOrderConfigurationModule
{
}
