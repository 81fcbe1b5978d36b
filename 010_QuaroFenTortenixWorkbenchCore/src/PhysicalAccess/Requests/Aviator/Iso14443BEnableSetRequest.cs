using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443B Enable Set Request
    /// </summary>
    class Iso14443BEnableSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Kept as given and encoded only when the request is composed.
        /// </summary>
        private readonly byte[] _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        /// <param name="value">The desired value for the setting</param>
        public Iso14443BEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // The value is not checked here; the reader interprets the bytes.
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443B Enable Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso14443bConfigSet before the leaf assignment.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443BConfigSetObject();
            // Only the enable element is sent, so the 14443B baud rates are left as they are.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso14443bConfigSet.Iso14443bEnableSet = new Iso14443bEnableSet(_value);
            return request;
        }
    }
}
