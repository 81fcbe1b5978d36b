using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents TechOrderSequence_GET request.
    /// </summary>
    internal class TechOrderSequenceGetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TechOrderSequenceGetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public TechOrderSequenceGetRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
        {
            // The same OID path is built in TechOrderSequenceSetRequest; both must stay in step.
            RequestOid = OidBuilder
                .AddKeyboardWedgeBranch()
                .AddGeneralBranch()
                .AddTechOrderBranch()
                .Build();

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
            // The sequence comes back as an octet string, whose bytes are given out by GetValue.
            var response = new OctetStringResponse(MessageBuilder, GetRawResponse());
            // A mismatched OID throws so another item's bytes are never taken as the sequence.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
