/*
 * Reader view model with the fixed type name "OK3121"; all other behaviour comes from
 * OkXX21ReaderViewModel, built from the given reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok3121ReaderViewModel : OkXX21ReaderViewModel
    {
        #region Properties

        /// <summary>
        /// Constant for every instance; the reader model does not affect it.
        /// </summary>
        public override string Type => "OK3121";
        #endregion

        #region Constructors

        public Ok3121ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
        }
        #endregion
    }
}
