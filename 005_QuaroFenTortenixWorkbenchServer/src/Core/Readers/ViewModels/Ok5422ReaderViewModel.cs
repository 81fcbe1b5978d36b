/*
 * Reader view model reporting the type "OK5422". It derives from Ok5X22ReaderViewModel, overrides
 * only Type, and hands that base the reader model without the modules factory.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5422ReaderViewModel : Ok5X22ReaderViewModel
    {
        public Ok5422ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }

        public override string Type => "OK5422";
    }
}
