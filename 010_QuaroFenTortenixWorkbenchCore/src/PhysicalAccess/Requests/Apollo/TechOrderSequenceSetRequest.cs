/*
 * Writes a byte sequence to the reader as an octet string under a fixed identifier path, sent as a
 * set request. The reply is decoded as an OctetStringResponse, whose identifier must match the one
 * sent.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents TechOrderSequence_SET request.
    /// </summary>
    internal class TechOrderSequenceSetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TechOrderSequenceSetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public TechOrderSequenceSetRequest(IMessageBuilder messageBuilder, byte[] value)
            : base(messageBuilder)
        {
            // This uses the same branch chain as TechOrderSequenceGetRequest, so the write targets
            // the item that the get request reads.
            RequestOid = OidBuilder
                .AddKeyboardWedgeBranch()
                .AddGeneralBranch()
                .AddTechOrderBranch()
                .Build();

            PduType = PduType.SetRequest;

            // The whole value array becomes the payload, unlike the prox set request, which reads
            // only its first byte.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new OctetStringValue(value),
            });
        }

        /// <summary>
        /// Decode response to the typed response object.
        /// </summary>
        /// <returns>Response typed object.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            var response = new OctetStringResponse(MessageBuilder, GetRawResponse());
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                // This is thrown when the reply names a different identifier, so a mismatched
                // reply is never returned.
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
