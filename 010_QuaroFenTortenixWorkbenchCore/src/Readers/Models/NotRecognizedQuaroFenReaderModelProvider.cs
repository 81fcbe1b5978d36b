using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Not Recognized QuaroFen Reader Model Provider class.
    /// it would provide model for recognized by not supported model.
    /// </summary>
    internal class NotRecognizedQuaroFenReaderModelProvider : BaseGenericModelProvider
    {
        /// <summary>
        /// Retrieves model of the not recognized QuaroFen reader.
        /// </summary>
        /// <param name="readerName">Name of the reader</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="communicationProvider">Channel used to communicate with
        /// physical device.</param>
        /// <param name="readerApiFactory">The reader API factory.</param>
        /// <param name="capabilitiesFactory">The capabilities factory.</param>
        /// <returns>
        /// Instance of the not recognized QuaroFen Reader model.
        /// </returns>
        public override BaseReaderModel GetModel(string readerName,
            string serialNumber, ICommunicationProvider communicationProvider,
            IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            // This is checked before any reader API is created, so invalid arguments throw instead
            // of producing a model.
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            return new NotRecognizedQuaroFenReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName,
                communicationProvider));
        }

        /// <summary>
        /// Checks whether provider is applicable for a specified reader.
        /// The not recognized QuaroFen Reader Model Provider is applicable if the 
        /// reader platform is unknown.
        /// </summary>
        /// <param name="vendorName">Name of the reader vendor.</param>
        /// <param name="readerPlatform">The reader platform.</param>
        /// <param name="readerName">Name of the reader</param>
        /// <param name="communicationProvider">Channel used to communicate with
        /// physical device.</param>
        /// <returns>
        /// <c>true</c> if the provider is applicable for a reader; <c>false</c> otherwise.
        /// </returns>
        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform,
            string readerName, ICommunicationProvider communicationProvider)
        {
            // A null name throws before the platform is checked, even when the platform is known.
            ThrowIf.ArgumentIsNull(readerName, nameof(readerName));

            // Both conditions are needed: a known platform is left to the concrete providers, and
            // a reader not from QuaroFen falls to the unsupported model.
            return readerPlatform == ReaderPlatform.Unknown
                && IsQuaroFenReader(readerName);
        }
    }
}
