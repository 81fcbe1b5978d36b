/*
 * Reader view model reporting the fixed type name "GenericAviator"; everything else comes from
 * CommonAviatorReaderViewModel, built from the given reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class GenericAviatorReaderModel : CommonAviatorReaderViewModel
    {
        #region Properties
        /// <summary>
        /// The same for every instance, whatever reader model is passed in.
        /// </summary>
        public override string Type => "GenericAviator";
        #endregion

        #region Constructors

        public GenericAviatorReaderModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
        }
        #endregion
    }
}
