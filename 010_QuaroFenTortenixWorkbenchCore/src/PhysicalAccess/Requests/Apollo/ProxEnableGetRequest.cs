/*
 * Asks the reader for a boolean setting by building an identifier path with OidBuilder and sending
 * it as a single payload item with a null value. The reply is decoded as a BooleanResponse, and
 * its identifier must equal the one sent; otherwise a SerializationException is thrown, so a reply
 * for another item is never returned as this setting.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents Prox_Enable_GET request.
    /// </summary>
    internal class ProxEnableGetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProxEnableGetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public ProxEnableGetRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
        {
            // This branch chain must stay identical to the one in ProxEnableSetRequest so that
            // reads and writes address the same item.
            RequestOid = OidBuilder
                .AddReaderConfigurationBranch()
                .AddConfigurationItemsBranch()
                .AddContactlessInterfaceBranch()
                .AddContactlessCommonBranch()
                .AddProxConfigBranch()
                .AddHidProxEnableBranch()
                .Build();

            // PduType is not assigned here, whereas ProxEnableSetRequest sets it to SetRequest.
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
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
