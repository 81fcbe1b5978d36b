using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents SDRVersion_GET request.
    /// </summary>
    internal class SDRVersionGetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SDRVersionGetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public SDRVersionGetRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
        {
            RequestOid = OidBuilder.AddReaderInformationBranch().AddSdrVersionBranch().Build();

            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue(),
            });
        }

        /// <summary>
        /// Decode response to the typed response object.
        /// </summary>
        /// <returns>Response typed object.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // The version is decoded as a 32-bit integer.
            var response = new Int32Response(MessageBuilder, GetRawResponse());
            // A mismatched OID throws instead of returning a version that belongs to another item.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
