/*
 * Reader view model reporting the type "OK5127Core" for TORTENIX_5127_CORE readers. It inherits
 * all behaviour from CommonApolloBleReaderViewModel, and its constructor forwards the reader model
 * alone to that base.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5127CoreReaderViewModel : CommonApolloBleReaderViewModel
    {
        public override string Type => "OK5127Core";

        public Ok5127CoreReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
            
        }
    }
}
