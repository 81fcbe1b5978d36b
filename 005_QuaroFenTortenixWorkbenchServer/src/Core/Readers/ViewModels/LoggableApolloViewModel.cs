/*
 * Reader view model with the fixed type name "LoggableApollo"; all other behaviour comes from
 * CommonApolloReaderViewModel, built from the reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class LoggableApolloViewModel : CommonApolloReaderViewModel
    {     
        #region Constructors
        public LoggableApolloViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
        }
        /// <summary>
        /// Constant for every instance; the reader model does not change it.
        /// </summary>
        public override string Type => "LoggableApollo";

        #endregion
    }
}
