/*
 * Reader view model reporting the type "OK5127Gen2Mini" for TORTENIX_5127_GEN2_MINI readers, built
 * on CommonApolloBleReaderViewModel. It overrides only Type, and its constructor passes just the
 * reader model to the base.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5127Gen2MiniReaderViewModel : CommonApolloBleReaderViewModel
    {
        public override string Type => "OK5127Gen2Mini";

        public Ok5127Gen2MiniReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
            
        }
    }
}
