using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443A RxTxBaudRates Set Request
    /// </summary>
    class Iso14443ARxTxBaudRatesSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Stored as given and encoded only when the request is composed.
        /// </summary>
        private readonly byte[] _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        /// <param name="value">The desired value for the setting</param>
        public Iso14443ARxTxBaudRatesSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // The bytes are passed through unchecked; the reader interprets them.
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443A RxTxBaudRates Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso14443aConfigSet before assigning the leaf.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigSetObject();
            // Only the baud rate element is set, so other 14443A settings are not sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso14443aConfigSet.Iso14443aRxTxBaudRateSet = new Iso14443aRxTxBaudRateSet(_value);
            return request;
        }
    }
}
