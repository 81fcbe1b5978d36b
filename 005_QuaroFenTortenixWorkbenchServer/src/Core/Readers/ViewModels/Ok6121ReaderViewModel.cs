/*
 * Reader view model reporting the type "OK6121", created by ReaderViewModelFactory for
 * TORTENIX_6121 readers. It inherits everything from OkXX21ReaderViewModel, and its constructor
 * forwards only the reader model while keeping the two-argument shape the factory uses.
 */
using System.Net.NetworkInformation;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok6121ReaderViewModel : OkXX21ReaderViewModel
    {
        public override string Type => "OK6121";

        public Ok6121ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {         
        }
    }
}
