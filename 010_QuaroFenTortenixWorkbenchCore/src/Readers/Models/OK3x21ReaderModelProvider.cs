using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Tortenix 3x21 Reader model provider.
    /// </summary>
    internal class OK3x21ReaderModelProvider : BaseConcreteModelProvider
    {
        /// <summary>
        /// The wildcard form is matched against the PC/SC reader name, while the exact numbers are
        /// matched against the product name read from the device.
        /// </summary>
        private const string OK3x21 = "3x21";
        private const string OK3021 = "3021";
        private const string OK3121 = "3121";

        /// <summary>
        /// Retrieves model of the OK 3x21 reader.
        /// </summary>
        /// <param name="readerName">Name of the reader</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="communicationProvider">Channel used to communicate with
        /// physical device.</param>
        /// <param name="readerApiFactory">The reader API factory.</param>
        /// <param name="capabilitiesFactory">The capabilities factory.</param>
        /// <returns>
        /// Instance of the OK 3x21 Reader model.
        /// </returns>
        public override BaseReaderModel GetModel(string readerName, string serialNumber,
            ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory,
            IReaderCapabilitiesFactory capabilitiesFactory)
        {
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);

            var readerApi = readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider);
            var diagnosticCapabilities = capabilitiesFactory.CreateCommonDiagnosticReaderCapabilities(readerApi, 0, 0);
            // Reading the product name connects and disconnects the API itself, on top of whatever
            // connection ModelService already holds.
            var productName = GetProductName(readerApi, diagnosticCapabilities);

            // 3021 is checked before 3121.
            if (productName.Contains(OK3021, StringComparison.OrdinalIgnoreCase))
            {
                return new OK3021ReaderModel(readerApi, capabilitiesFactory, serialNumber);
            }

            if (productName.Contains(OK3121, StringComparison.OrdinalIgnoreCase))
            {
                return new OK3121ReaderModel(readerApi, capabilitiesFactory, serialNumber);
            }

            // A reader whose name contains 3x21 but whose product name names neither device, or
            // could not be read, falls back to the unrecognized model instead of the next
            // provider.
            return new NotRecognizedQuaroFenReaderModel(readerApi);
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

            // All three must hold; a reader with an Unknown vendor or platform never matches, even
            // if its name fits.
            return vendorName == VendorName.HID
                && readerPlatform == ReaderPlatform.Aviator
                && readerName.Contains(OK3x21, StringComparison.OrdinalIgnoreCase);
        }

        #region Private Methods

        /// <summary>
        /// Get the product name either via transmit or by GET IOCTL.
        /// </summary>
        /// <param name="readerApi">IPC API object</param>
        /// <param name="diagnosticCapabilities">Diagnostic Capabilities Handler</param>
        /// <returns></returns>
        private string GetProductName(IReaderApi readerApi, ICommonDiagnosticReaderCapabilities diagnosticCapabilities)
        {
            // first try to get the product name via transmit
            // then try it by IOCTL
            var productName = GetProductNameViaTransmit(readerApi, diagnosticCapabilities);

            // An empty result from the transmit path, whether from an error or no card, triggers
            // the control path. A null result does not.
            switch (productName)
            {
                case "":
                    productName = GetProductNameViaControl(readerApi, diagnosticCapabilities);
                    break;
            }

            return productName;
        }

        /// <summary>
        /// Get the product name via transmit by connecting to the reader as shared.
        /// The reader however must have a card inserted into it.
        /// </summary>
        /// <param name="readerApi">IPC API object</param>
        /// <param name="diagnosticCapabilities">Diagnostic Capabilities Handler</param>
        /// <returns></returns>
        private static string GetProductNameViaTransmit(IReaderApi readerApi, ICommonDiagnosticReaderCapabilities diagnosticCapabilities)
        {
            string productName = string.Empty;

            try
            {
                // Errors are swallowed and give an empty string, which is the signal
                // GetProductName uses to retry in direct mode.
                readerApi.Connect(AccessMode.Shared, ProtocolId.T0 | ProtocolId.T1);
                productName = diagnosticCapabilities.GetProductName();
            }
            catch (Exception)
            {
                // ignore exceptions
            }
            finally
            {
                // Disconnect runs even when Connect failed; if it throws, that exception is not
                // caught here.
                readerApi.Disconnect(CardAction.Leave);
            }

            return productName;
        }

        /// <summary>
        /// Get the product name via control by connecting to the reader as direct.
        /// The reader needs no card to be inserted.
        /// </summary>
        /// <param name="readerApi">IPC API object</param>
        /// <param name="diagnosticCapabilities">Diagnostic Capabilities Handler</param>
        /// <returns></returns>
        private static string GetProductNameViaControl(IReaderApi readerApi, ICommonDiagnosticReaderCapabilities diagnosticCapabilities)
        {
            string productName = string.Empty;

            try
            {
                // Direct mode works without a card, so this is the fallback for an empty reader. A
                // failure returns an empty string, which GetModel then treats as unrecognized.
                readerApi.Connect(AccessMode.Direct, ProtocolId.Undefined);
                productName = diagnosticCapabilities.GetProductName();
            }
            catch (Exception)
            {
                // ignore exceptions
            }
            finally
            {
                readerApi.Disconnect(CardAction.Leave);
            }

            return productName;
        }

        #endregion
    }
}
