/*
 * Reader view model reporting the type "OK5122DualCL". All settings come from
 * Ok5X22CLReaderViewModel, which, unlike the non-CL Ok5X22 variants, receives the configuration
 * modules factory as well as the reader model.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5122CLDualReaderViewModel : Ok5X22CLReaderViewModel
    {
        public Ok5122CLDualReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel, configurationModulesFactory)
        {
        }

        public override string Type => "OK5122DualCL";
    }
}
