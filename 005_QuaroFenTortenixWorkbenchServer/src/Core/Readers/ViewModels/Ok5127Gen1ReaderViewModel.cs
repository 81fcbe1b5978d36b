/*
 * Reader view model reporting the type "OK5127Gen1" for TORTENIX_5127_GEN1 readers. Unlike the
 * Gen2 Mini and Core variants, it derives from CommonApolloReaderViewModel rather than the BLE
 * base, and forwards only the reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5127Gen1ReaderViewModel : CommonApolloReaderViewModel
    {
        public override string Type => "OK5127Gen1";
        
        public Ok5127Gen1ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }
    }
}
