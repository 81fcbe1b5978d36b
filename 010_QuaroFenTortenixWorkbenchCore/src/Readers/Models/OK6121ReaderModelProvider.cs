using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Tortenix 6121 Reader model provider.
    /// </summary>
    internal class OK6121ReaderModelProvider : BaseConcreteModelProvider
    {
        private const string OK6121Name = "6121";

        /// <summary>
        /// Retrieves model of the OK 6121 reader.
        /// </summary>
        /// <param name="readerName">Name of the reader</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="communicationProvider">Channel used to communicate with
        /// physical device.</param>
        /// <param name="readerApiFactory">The reader API factory.</param>
        /// <param name="capabilitiesFactory">The capabilities factory.</param>
        /// <returns>
        /// Instance of the OK 6121 Reader model.
        /// </returns>
        public override BaseReaderModel GetModel(string readerName, string serialNumber,
            ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory,
            IReaderCapabilitiesFactory capabilitiesFactory)
        {
            // Serial number is not validated, so the empty string from a failed serial read is
            // passed through as-is.
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            return new OK6121ReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider),
                capabilitiesFactory, serialNumber);
        }

        /// <summary>
        /// Checks whether provider is applicable for a specified reader.
        /// </summary>
        /// <param name="vendorName">Name of the reader vendor.</param>
        /// <param name="readerPlatform">The reader platform.</param>
        /// <param name="readerName">Name of the reader</param>
        /// <param name="communicationProvider">Channel used to communicate with
        /// physical device.</param>
        /// <returns><c>true</c> if the provider is applicable for a reader; <c>false</c> otherwise.</returns>
        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform,
            string readerName, ICommunicationProvider communicationProvider)
        {
            ThrowIf.ArgumentIsNull(readerName, nameof(readerName));

            // Matching is a substring check on the reader name, so any HID Aviator reader whose
            // name contains 6121 is claimed by this provider.
            return vendorName == VendorName.HID
                && readerPlatform == ReaderPlatform.Aviator
                && readerName.Contains(OK6121Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
