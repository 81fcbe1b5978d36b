/*
 * Writes the same boolean setting that ProxEnableGetRequest reads. It builds the identical
 * identifier path, marks the message as a set request, carries the new value as a BooleanValue,
 * and checks that the BooleanResponse names the same identifier before returning it.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents Prox_Enable_SET request.
    /// </summary>
    internal class ProxEnableSetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProxEnableSetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public ProxEnableSetRequest(IMessageBuilder messageBuilder, byte[] value)
            : base(messageBuilder)
        {
            RequestOid = OidBuilder
                .AddReaderConfigurationBranch()
                .AddConfigurationItemsBranch()
                .AddContactlessInterfaceBranch()
                .AddContactlessCommonBranch()
                .AddProxConfigBranch()
                .AddHidProxEnableBranch()
                .Build();

            // This is assigned only in the set request; ProxEnableGetRequest leaves it untouched.
            PduType = PduType.SetRequest;

            // Only the first byte of value is read: any nonzero byte means true and 0 means false,
            // while an empty array throws IndexOutOfRangeException here in the constructor.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new BooleanValue(value[0] > 0),
            });
        }

        /// <summary>
        /// Decode response to the typed response object.
        /// </summary>
        /// <returns>Response typed object.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());
            // A reply that names another identifier throws SerializationException instead of being
            // returned.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
