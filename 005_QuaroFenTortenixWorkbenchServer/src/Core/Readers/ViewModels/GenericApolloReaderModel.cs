using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    /// <summary>
    /// Uses only the base reader view model behaviour, with its own Type name.
    /// </summary>
    public class GenericApolloReaderModel : BaseReaderViewModel
    {
        #region Properties

        /// <summary>
        /// The type name this reader view model reports.
        /// </summary>
        public override string Type => "GenericApollo";

        #endregion

        #region Constructors

        public GenericApolloReaderModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
        }
        #endregion
    }
}
