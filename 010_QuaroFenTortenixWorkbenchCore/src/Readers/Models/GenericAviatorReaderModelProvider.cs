/*
 * Fallback for HID readers on the Aviator platform. IsApplicable checks only the vendor and
 * platform, and GetModel builds the shared GenericReaderModel over an Aviator reader API, tagged
 * with ReaderPlatform.Aviator.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    class GenericAviatorReaderModelProvider : BaseGenericModelProvider
    {
        #region Public-methods

        public override BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            //validate the input parameters
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);

            //create an instance of generic aviator reader model
            // The platform is passed explicitly so the shared generic model knows which family it
            // represents.
            return new GenericReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider), capabilitiesFactory, ReaderPlatform.Aviator, serialNumber);
        }

        #endregion

        #region BaseGenericModelProvider-Overrides

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider)
        {
            // readerName plays no part in the decision, but a null name still throws here.
            ArgumentIsNull(readerName, nameof(readerName));

            // The vendor must be exactly HID, so a TORTENIX Aviator reader is not accepted. An HID
            // Aviator reader named "Generic USB Smart Card Reader" passes both this check and the
            // one in GenericSCReaderModelProvider.
            return readerPlatform == ReaderPlatform.Aviator && vendorName == VendorName.HID;
        }

        #endregion
    }
}
