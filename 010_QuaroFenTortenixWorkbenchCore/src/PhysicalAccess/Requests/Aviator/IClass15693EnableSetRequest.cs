using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the iClass 15693 Enable Set Request
    /// </summary>
    class IClass15693EnableSetRequest : CommonSetRequest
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
        public IClass15693EnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for iClass-15693 Enable Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The factory builds the path to IClassConfigSet so the leaf below has a parent.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToiClassConfigSetObject();
            // Only the 15693 enable element is filled, so no other iClass setting is sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.IClassConfigSet.IClass15693EnableSet = new ICLASS15693EnableSet(_value);
            return request;
        }
    }
}
