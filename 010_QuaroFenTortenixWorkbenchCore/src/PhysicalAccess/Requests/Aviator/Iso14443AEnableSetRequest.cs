using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443A Enable Set Request
    /// </summary>
    class Iso14443AEnableSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Held unchanged and encoded only when the request is composed.
        /// </summary>
        private readonly byte[] _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        /// <param name="value">The desired value for the setting</param>
        public Iso14443AEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // The value is not checked here; its meaning is left to the reader.
            _value = value;
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443A Enable Set request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso14443aConfigSet so the element below can be attached.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigSetObject();
            // Only the enable element is sent, leaving other 14443A settings unchanged.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso14443aConfigSet.Iso14443aEnableSet = new Iso14443aEnableSet(_value);
            return request;
        }
    }
}
