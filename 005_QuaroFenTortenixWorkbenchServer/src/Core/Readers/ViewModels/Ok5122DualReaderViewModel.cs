/*
 * Reader view model reporting the type "OK5122Dual". Everything else comes from
 * Ok5X22ReaderViewModel, whose constructor receives only the reader model, not the configuration
 * modules factory.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5122DualReaderViewModel : Ok5X22ReaderViewModel
    {
        public Ok5122DualReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }

        public override string Type => "OK5122Dual";
    }
}
