/*
 * Fallback view model that ReaderViewModelFactory builds when both Type and Platform are unknown.
 * It reports the type "UnknownHid" and adds nothing to BaseReaderViewModel, passing it only the
 * reader model.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class UnknownReaderModel : BaseReaderViewModel
    {
        public override string Type => "UnknownHid";

        public UnknownReaderModel(IReaderModel readerModel,
            IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
        }
    }
}
