/*
 * Builds a write request for the CCID slot-entry enhanced-polling flag, using the same OID chain
 * as the Get request, and sends one boolean derived from the caller's first byte. The boolean
 * reply is accepted only when its OID matches.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Sets the enhanced polling enable in plain.
    /// </summary>
    internal class EnhancedPollingEnableSetRequest : BaseOIDRequest
    {
        public EnhancedPollingEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddSystemConfigurationBranch()
                         .AddCcidInterfaceBranch()
                         .AddCcidSlotTableBranch()
                         .AddCcidSlotEntryBranch()
                         .AddEnhancedPollingBranch()
                         .Build();

            // SetRequest turns the PDU into a write, and the payload below then carries a real
            // value instead of the null placeholder used for reads.
            PduType = PduType.SetRequest;

            // For value { 0x02 }, 0x02 > 0 gives true; for { 0x00 } it gives false; an empty array
            // throws IndexOutOfRangeException.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new BooleanValue(value[0] > 0),
            });
        }

        /// <summary>
        ///     Checks the response received for error then decodes the data.
        /// </summary>
        /// <returns>Decoded SDAPDU response.</returns>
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
