using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    /// <summary>
    /// Inherits all behaviour from CommonAviatorReaderViewModel, as its controller is the common
    /// Aviator one; only the Type name differs.
    /// </summary>
    public class GenericApolloReaderModel : CommonAviatorReaderViewModel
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
