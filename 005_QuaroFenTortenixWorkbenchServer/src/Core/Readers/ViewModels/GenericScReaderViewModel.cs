/*
 * Reader view model with the fixed type name "GenericSC"; all other behaviour comes from
 * OkXX21ReaderViewModel, which is built from the given reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class GenericScReaderViewModel : OkXX21ReaderViewModel
    {
        #region Properties

        /// <summary>
        /// Constant for every instance; the reader model does not affect it.
        /// </summary>
        public override string Type => "GenericSC";

        #endregion

        #region Constructors

        public GenericScReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
        }

        #endregion
    }
}
