/*
 * Creates configuration modules bound to an IReaderModel: one each for iClass, FeliCa, ISO 15693,
 * ISO 14443 type A and B cards, and polling search order. Ok5X22CLReaderController tests view
 * models against three of these module interfaces to copy card settings.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

public interface IConfigurationModulesFactory
{
    IiClassCardConfigurationModule CreateIClassCardConfigurationModule(IReaderModel readerModel);
    IFelicaCardConfigurationModule CreateFelicaCardConfigurationModule(IReaderModel readerModel);
    IIso15693ConfigurationModule CreateIso15693ConfigurationModule(IReaderModel readerModel);
    IIso14443AConfigurationModule CreateIso14443AConfigurationModule(IReaderModel readerModel);
    IIso14443BConfigurationModule CreateIso14443BConfigurationModule(IReaderModel readerModel);
    IPoolingSearchOrderConfigurationModule CreatePoolingSearchOrderConfigurationModule(IReaderModel readerModel);
}
