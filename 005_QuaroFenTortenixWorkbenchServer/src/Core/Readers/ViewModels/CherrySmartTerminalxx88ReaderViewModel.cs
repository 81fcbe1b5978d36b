/*
 * Reader view model with the fixed type name "CherrySmartTerminalxx88"; all other behaviour comes
 * from OkXX21ReaderViewModel, built from the given reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class CherrySmartTerminalxx88ReaderViewModel : OkXX21ReaderViewModel
    {
        #region Properties

        /// <summary>
        /// The same value for every instance, whatever reader model is passed in.
        /// </summary>
        public override string Type => "CherrySmartTerminalxx88";

        #endregion

        #region Constructors

        public CherrySmartTerminalxx88ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
        }
        #endregion
    }
}
