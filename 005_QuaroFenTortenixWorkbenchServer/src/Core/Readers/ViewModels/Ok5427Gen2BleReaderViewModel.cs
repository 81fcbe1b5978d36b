/*
 * Reader view model reporting the type "OK5427Gen2Ble", chosen for TORTENIX_5427_GEN2_BLE. It
 * derives from CommonApolloBleReaderViewModel instead of the plain Apollo base used by OK5427Gen2.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5427Gen2BleReaderViewModel : CommonApolloBleReaderViewModel
    {
        public override string Type => "OK5427Gen2Ble";
        
        public Ok5427Gen2BleReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }
    }
}
