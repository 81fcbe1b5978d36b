/*
 * Reader view model reporting the type "OK5122CL". It overrides only Type and passes both the
 * reader model and the configuration modules factory to Ok5X22CLReaderViewModel, which supplies
 * the behaviour.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5122CLReaderViewModel : Ok5X22CLReaderViewModel
    {
        public Ok5122CLReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel, configurationModulesFactory)
        {
        }

        public override string Type => "OK5122CL";
    }
}
