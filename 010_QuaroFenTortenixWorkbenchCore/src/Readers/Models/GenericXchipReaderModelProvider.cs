using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Provides instance of the model indicates the generic reader which built in xChip design.
    /// </summary>
    class GenericXchipReaderModelProvider : BaseGenericModelProvider
    {
        #region Public-methods

        /// <summary>
        /// XChip readers are driven through the Aviator command interface, while the model records
        /// the XChip platform.
        /// </summary>
        public override BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            //validate the input parameters
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);

            //create an instance of generic xChip reader model
            return new GenericReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider), capabilitiesFactory, ReaderPlatform.XChip, serialNumber);
        }

        #endregion

        #region BaseGenericModelProvider-Overrides

        /// <summary>
        /// Only vendor and platform decide applicability; the name is checked for null and
        /// otherwise ignored.
        /// </summary>
        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider)
        {
            ArgumentIsNull(readerName, nameof(readerName));

            // XChip matching relies on the TORTENIX vendor alone, so HID XChip readers are not
            // accepted.
            return readerPlatform == ReaderPlatform.XChip && IsXchipReader(vendorName);
        }

        #endregion
    }
}
