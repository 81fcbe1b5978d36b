using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Felica RxTxBaudRates Set Request
    /// </summary>
    class FelicaRxTxBaudRatesSetRequest : CommonSetRequest
    {
        /// <summary>
        /// The array reference is kept as given and read only when the request is composed, so
        /// later changes by the caller reach the encoded message.
        /// </summary>
        private readonly byte[] _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        /// <param name="value">The desired value for the setting</param>
        public FelicaRxTxBaudRatesSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Felica RxTxBaudRates Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The factory builds the nested path down to FelicaConfigSet; assigning the leaf
            // before that path exists would fail.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToFelicaConfigSetObject();
            // Only the baud rate element is filled, so the set request changes this one setting.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.FelicaConfigSet.FelicaRxTxBaudRateSet = new FelicaRxTxBaudRateSet(_value);
            return request;
        }
    }
}
