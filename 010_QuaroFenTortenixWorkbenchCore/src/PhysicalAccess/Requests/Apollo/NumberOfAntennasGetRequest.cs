using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents NumberOfAntennaas_GET request.
    /// </summary>
    internal class NumberOfAntennasGetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberOfAntennasGetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public NumberOfAntennasGetRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
        {
            // The OID is kept so the decoded response can be matched against it.
            RequestOid = OidBuilder.AddReaderInformationBranch().AddNumberAntennasBranch().Build();

            // A GET carries the OID with a null value; the reader fills in the value in its reply.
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
            var response = new ByteResponse(MessageBuilder, GetRawResponse());
            // A reply for a different OID is rejected with an exception so a stale or mismatched
            // answer is never read as the antenna count.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
