/*
 * Builds the per-protocol configuration modules that a reader view model delegates to, each bound
 * to the reader model it is given. Every method constructs a new module on each call, so two calls
 * with the same reader model yield separate objects with separate cached state. Callers such as
 * Ok5022ReaderViewModel call each method once in their constructor and keep the result.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class ConfigurationModulesFactory : IConfigurationModulesFactory
    {
        #region IConfigurationModulesFactory Members

        /// <summary>
        /// The reader model goes straight into the module; capabilities are looked up later, when a
        /// property is read or set.
        /// </summary>
        public IiClassCardConfigurationModule CreateIClassCardConfigurationModule(IReaderModel readerModel)
        {
            return new IClassCardConfigurationModule(readerModel);
        }

        public IFelicaCardConfigurationModule CreateFelicaCardConfigurationModule(IReaderModel readerModel)
        {
            return new FelicaCardConfigurationModule(readerModel);
        }

        public IIso15693ConfigurationModule CreateIso15693ConfigurationModule(IReaderModel readerModel)
        {
            return new Iso15693ConfigurationModule(readerModel);
        }

        public IIso14443AConfigurationModule CreateIso14443AConfigurationModule(IReaderModel readerModel)
        {
            return new Iso14443AConfigurationModule(readerModel);
        }

        public IIso14443BConfigurationModule CreateIso14443BConfigurationModule(IReaderModel readerModel)
        {
            return new Iso14443BConfigurationModule(readerModel);
        }

        public IPoolingSearchOrderConfigurationModule CreatePoolingSearchOrderConfigurationModule(IReaderModel readerModel)
        {
            return new PoolingSearchOrderConfigurationModule(readerModel);
        }

        #endregion
    }
}
