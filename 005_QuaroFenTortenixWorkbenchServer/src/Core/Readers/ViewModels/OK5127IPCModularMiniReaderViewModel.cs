/*
 * Reader view model for the type string "OK5127IPCModularMini", inheriting all behaviour from
 * CommonApolloBleReaderViewModel. Its constructor keeps the two-argument shape that
 * ReaderViewModelFactory calls but hands only the reader model to the base.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class OK5127IPCModularMiniReaderViewModel : CommonApolloBleReaderViewModel
    {
        public override string Type => "OK5127IPCModularMini";

        public OK5127IPCModularMiniReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }
    }
}
