using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Mifare KeyCache Set Request
    /// </summary>
    class MifareKeyCacheSetRequest : CommonSetRequest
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
        public MifareKeyCacheSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // The bytes are not checked here; the reader interprets them.
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Mifare KeyCache Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The key cache is set through the 14443A configuration path built by the factory.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigSetObject();
            // Only the key cache element is filled, so other 14443A settings are not sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso14443aConfigSet.MifareKeyCacheSet = new MifareKeyCacheSet(_value);
            return request;
        }
    }
}
