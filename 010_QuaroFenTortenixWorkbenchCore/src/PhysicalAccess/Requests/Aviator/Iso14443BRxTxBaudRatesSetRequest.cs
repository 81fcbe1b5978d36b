using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443B RxTxBaudRates Set Request
    /// </summary>
    class Iso14443BRxTxBaudRatesSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Stored as given and encoded only when the request is composed.
        /// </summary>
        private readonly byte[] _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBulder">Object containing the encoding methods</param>
        /// <param name="value">The desired value for the setting</param>
        public Iso14443BRxTxBaudRatesSetRequest(IMessageBuilder messageBulder, byte[] value) : base(messageBulder)
        {
            // The bytes are not checked here; the reader interprets them.
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443B RxTxBaudRates Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso14443bConfigSet before the leaf assignment.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443BConfigSetObject();
            // Only the baud rate element is set, so the enable setting is not sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso14443bConfigSet.Iso14bRxTxBaudRateSet = new Iso14443bRxTxBaudRateSet(_value);
            return request;
        }
    }
}
