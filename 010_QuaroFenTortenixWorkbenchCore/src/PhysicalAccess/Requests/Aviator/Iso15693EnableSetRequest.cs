using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso15693 Enable Set Request
    /// </summary>
    class Iso15693EnableSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Held as given and encoded only when the request is composed.
        /// </summary>
        private readonly byte[] _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        /// <param name="value">The desired value for the setting</param>
        public Iso15693EnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // The bytes are not checked here; the reader interprets them.
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso15693 Enable Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso15693ConfigSet before the leaf assignment.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso15693ConfigSetObject();
            // Only the enable element is sent, leaving other 15693 settings unchanged.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso15693ConfigSet.Iso15693EnableSet = new Iso15693EnableSet(_value);
            return request;
        }
    }
}
