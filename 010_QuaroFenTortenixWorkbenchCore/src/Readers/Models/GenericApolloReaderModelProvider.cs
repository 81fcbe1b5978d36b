using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Provides instance of the model indicates the generic reader which built in Apollo design.
    /// </summary>
    class GenericApolloReaderModelProvider : BaseGenericModelProvider
    {
        #region Public-methods

        /// <summary>
        /// As the XChip provider, it drives the reader through the Aviator command interface (the one
        /// that reads the product information, as the model service reads the platform), while the
        /// model records the Apollo platform.
        /// </summary>
        public override BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            //validate the input parameters
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);

            //create an instance of generic Apollo reader model
            return new GenericReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider), capabilitiesFactory, ReaderPlatform.Apollo, serialNumber);
        }

        #endregion

        #region BaseGenericModelProvider-Overrides

        /// <summary>
        /// The reader name is checked for null but takes no part in the match.
        /// </summary>
        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider)
        {
            ArgumentIsNull(readerName, nameof(readerName));

            // Accepts both HID and TORTENIX vendors, whereas the Aviator generic provider accepts
            // only HID.
            return readerPlatform == ReaderPlatform.Apollo && (vendorName == VendorName.HID || vendorName == VendorName.TORTENIX);
        }

        #endregion
    }
}
