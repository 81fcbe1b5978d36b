/*
 * Builds a read request for the enhanced-polling flag of a CCID slot entry, reached through the
 * CCID interface and slot table branches of system configuration, and decodes the reply as a
 * boolean. Replies naming a different OID are rejected with SerializationException.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Gets the plain ISO14443A enhanced polling enable packet.
    /// </summary>
    internal class EnhancedPollingEnableGetRequest : BaseOIDRequest
    {
        public EnhancedPollingEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // No slot number is passed in; the OID comes entirely from this fixed builder chain,
            // so every instance addresses the same item.
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddSystemConfigurationBranch()
                         .AddCcidInterfaceBranch()
                         .AddCcidSlotTableBranch()
                         .AddCcidSlotEntryBranch()
                         .AddEnhancedPollingBranch()
                         .Build();

            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue(),
            });
        }

        /// <summary>
        ///     Checks the response received for error then decodes the data.
        /// </summary>
        /// <returns>Decoded SDAPDU response.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // BooleanResponse reports the flag as a single byte, 1 for true and 0 for false.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
