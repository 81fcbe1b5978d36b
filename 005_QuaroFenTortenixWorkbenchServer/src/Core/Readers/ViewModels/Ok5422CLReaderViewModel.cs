/*
 * Reader view model reporting the type "OK5422CL". Like the OK5122 CL variants, it derives from
 * Ok5X22CLReaderViewModel and forwards both the reader model and the configuration modules factory
 * to it.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5422CLReaderViewModel : Ok5X22CLReaderViewModel
    {
        public Ok5422CLReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel, configurationModulesFactory)
        {
        }

        public override string Type => "OK5422CL";
    }
}
