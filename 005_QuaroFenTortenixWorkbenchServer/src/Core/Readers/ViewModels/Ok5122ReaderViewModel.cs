/*
 * Reader view model reporting the type "OK5122", built by ReaderViewModelFactory for
 * TORTENIX_5122. It adds nothing beyond Type and passes only the reader model to
 * Ok5X22ReaderViewModel.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Resources;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5122ReaderViewModel : Ok5X22ReaderViewModel
    {
        public Ok5122ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }

        public override string Type => "OK5122";
    }
}
