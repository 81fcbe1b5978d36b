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
    /// Tortenix 5022 Reader model provider.
    /// </summary>
    internal class OK5022ReaderModelProvider : BaseConcreteModelProvider
    {
        private const string OK5022Name = "5022";

        /// <summary>
        /// Retrieves model of the OK 5022 reader.
        /// </summary>
        /// <param name="readerName">Name of the reader</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="communicationProvider">Channel used to communicate with
        /// physical device.</param>
        /// <param name="readerApiFactory">The reader API factory.</param>
        /// <param name="capabilitiesFactory">The capabilities factory.</param>
        /// <returns>
        /// Instance of the OK 5022 Reader model.
        /// </returns>
        public override BaseReaderModel GetModel(string readerName, string serialNumber,
            ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory,
            IReaderCapabilitiesFactory capabilitiesFactory)
        {
            // Serial number is not validated, so the empty string from a failed serial read is
            // passed through as-is.
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            return new OK5022ReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider),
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

            // A name containing 5022 together with HID and Aviator is enough; the device product
            // name is never checked.
            return vendorName == VendorName.HID
                && readerPlatform == ReaderPlatform.Aviator
                && readerName.Contains(OK5022Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
