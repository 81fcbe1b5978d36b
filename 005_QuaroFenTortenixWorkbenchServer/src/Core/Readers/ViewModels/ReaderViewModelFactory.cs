/*
 * Turns a reader model into the view model for its kind of reader. CreateReaderViewModel first
 * matches the model's exact Type against a list of known readers. Only if Type is UNKNOWN does it
 * fall back to a generic view model picked by Platform. The single configuration modules factory
 * injected here is handed to every view model it builds, so all of them share one module source.
 * Null comes back for a null model, for a Type with no case, and for an UNKNOWN Type whose
 * platform has no case.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.Logic.Providers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;
using Microsoft.Extensions.DependencyInjection; 

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class ReaderViewModelFactory : IReaderViewModelFactory
    {
        /// <summary>
        /// Stored as given and shared by every view model this factory creates.
        /// </summary>
        private readonly IConfigurationModulesFactory _configurationModulesFactory;

        public ReaderViewModelFactory(IConfigurationModulesFactory configurationModulesFactory)
        {
            _configurationModulesFactory = configurationModulesFactory;
        }

        /// <summary>
        /// Callers must handle a null result; it is a normal outcome here rather than an error.
        /// </summary>
        public IReaderViewModel CreateReaderViewModel(IReaderModel readerModel)
        {
            if (readerModel == null)
            {
                return null;
            }

            // Example: a model whose Type is TORTENIX_5122_CL gets an Ok5122CLReaderViewModel,
            // which reports "OK5122CL". Each matched case returns immediately, so Platform is
            // never read.
            switch (readerModel.Type)
            {
                case ReaderType.TORTENIX_3021:
                    return new Ok3021ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_3121_USB:
                    return new Ok3121ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_6121:
                    return new Ok6121ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.SMART_TERMINAL_XX88:
                    return new CherrySmartTerminalxx88ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_D323_SMARTCARD:
                    return new D323SmartcardReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.GENERIC_SMARTCARD:
                    return new GenericScReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5022:
                    return new Ok5022ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5127_GEN1:
                    return new Ok5127Gen1ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5127_GEN2_MINI:
                    return new Ok5127Gen2MiniReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5127_CORE:
                    return new Ok5127CoreReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5127_IPC_MODULAR_MINI:
                    return new OK5127IPCModularMiniReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5427_GEN1:
                    return new Ok5427Gen1ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5427_GEN2:
                    return new Ok5427Gen2ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5427_GEN2_BLE:
                    return new Ok5427Gen2BleReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5122:
                    return new Ok5122ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5122_DUAL:
                    return new Ok5122DualReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5122_CL:
                    return new Ok5122CLReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5122_CL_DUAL:
                    return new Ok5122CLDualReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5422:
                    return new Ok5422ReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.TORTENIX_5422_CL:
                    return new Ok5422CLReaderViewModel(readerModel, _configurationModulesFactory);

                case ReaderType.APOLLO_LOGGABLE:
                    return new LoggableApolloViewModel(readerModel, _configurationModulesFactory);
            }

            // Reached for any Type without a case above; only UNKNOWN continues, and every other
            // unmatched Type drops to the final null.
            if (readerModel.Type == ReaderType.UNKNOWN)
            {
                // Example: Type UNKNOWN with Platform Apollo yields a GenericApolloReaderModel;
                // with Platform Unknown it yields UnknownReaderModel, whose Type is "UnknownHid".
                switch (readerModel.Platform)
                {
                    case ReaderPlatform.Aviator:
                        return new GenericAviatorReaderModel(readerModel, _configurationModulesFactory);

                    case ReaderPlatform.Apollo:
                        return new GenericApolloReaderModel(readerModel, _configurationModulesFactory);

                    case ReaderPlatform.XChip:
                        return new GenericXChipReaderModel(readerModel, _configurationModulesFactory);

                    case ReaderPlatform.Unknown:
                        return new UnknownReaderModel(readerModel, _configurationModulesFactory);
                }
            }

            // Covers a known Type missing from the switch and an UNKNOWN Type on a platform value
            // with no case.
            return null;
        }
    }
}
