/*
 * Reader view model reporting the type "OK5427Gen2" for TORTENIX_5427_GEN2 readers. It derives
 * from CommonApolloReaderViewModel, overrides only Type, and passes the reader model alone to that
 * base constructor.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5427Gen2ReaderViewModel : CommonApolloReaderViewModel
    {
        public override string Type => "OK5427Gen2";
        
        public Ok5427Gen2ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }
    }
}
