/*
 * Reader view model reporting the type "OK5427Gen1" for TORTENIX_5427_GEN1 readers. All behaviour
 * comes from CommonApolloReaderViewModel, and the constructor forwards only the reader model while
 * keeping the signature ReaderViewModelFactory calls.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5427Gen1ReaderViewModel : CommonApolloReaderViewModel
    {
        public override string Type => "OK5427Gen1";
        
        public Ok5427Gen1ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }
    }
}
