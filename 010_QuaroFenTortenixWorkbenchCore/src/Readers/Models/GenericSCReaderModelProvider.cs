using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Concrete provider for the HID Aviator reader reporting the generic USB reader name; it
    /// overlaps with the generic Aviator provider.
    /// </summary>
    class GenericSCReaderModelProvider : BaseConcreteModelProvider
    {
        #region Private-members

        /// <summary>
        /// Matched as a substring ignoring case, so suffixes such as an index after the name still
        /// match.
        /// </summary>
        private const string GenericReaderName = "Generic USB Smart Card Reader";

        #endregion

        #region Public-methods

        /// <summary>
        /// Uses the Aviator command interface but a model type distinct from the generic Aviator
        /// one.
        /// </summary>
        public override BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            //validate the input parameters
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);

            //create an instance of Generic SC reader model
            return new GenericSCReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider), capabilitiesFactory, serialNumber);
        }

        #endregion

        #region BaseConcreteModelProvider-Overrides

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider)
        {
            // A null name throws before vendor and platform are compared.
            ArgumentIsNull(readerName, nameof(readerName));

            //since we have a separate model for the reader-name (Generic Smart Card Reader) with Aviator Platform, we need to check if the model is applicable to the current reader-name (Generic Smart Card Reader).
            return vendorName == VendorName.HID && readerPlatform == ReaderPlatform.Aviator && readerName.Contains(GenericReaderName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
