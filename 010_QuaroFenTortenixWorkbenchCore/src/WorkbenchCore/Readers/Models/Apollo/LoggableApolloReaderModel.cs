#pragma warning disable 1591
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace WorkbenchCore.Readers.Models.Apollo
{
    /// <summary>
    /// Represents Apollo reader model - that supports logging features
    /// </summary>
    internal class LoggableApolloReaderModel : CommonApolloReaderModel
    {
        /// <summary>
        /// Constructor that allows to set mandatory attributes
        /// </summary>
        /// <param name="readerApi">reader access api</param>
        /// <param name="capabilitiesFactory">capabilities factory implementation</param>
        /// <param name="serialNumber">serial number of current model if available</param>
        public LoggableApolloReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, string serialNumber) 
            : base(readerApi, capabilitiesFactory, 1899, 20775, serialNumber)
        {
        }

        /// <summary>
        /// Reports the Apollo platform, so platform-based checks treat this model like the other
        /// Apollo models.
        /// </summary>
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;

        /// <summary>
        /// This type marks the model as one that requires authentication, so callers branching on
        /// ReaderType must log in before using it.
        /// </summary>
        public override ReaderType Type => ReaderType.ApolloRequireAuthentication;
    }
}
#pragma warning restore 1591
