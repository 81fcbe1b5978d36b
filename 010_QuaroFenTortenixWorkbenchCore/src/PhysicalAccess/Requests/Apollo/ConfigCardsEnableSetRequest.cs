/*
 * Builds a write request that sets the config-cards enable flag at the same OID the Get request
 * reads, sending it as an ASN.1 boolean, and checks that the boolean reply carries that OID.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Sets the config cards enable in plain.
    /// </summary>
    internal class ConfigCardsEnableSetRequest : BaseOIDRequest
    {
        public ConfigCardsEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddContactlessInterfaceBranch()
                         .AddContactlessCommonBranch()
                         .AddIso14aConfigBranch()
                         .AddEnableConfigCardsBranch()
                         .Build();

            // Switching to SetRequest is what makes this a write; without it the PDU keeps the
            // base default that the Get requests use.
            PduType = PduType.SetRequest;

            // Only the first byte of value is used: any nonzero byte such as 0x01 or 0xFF becomes
            // true, 0x00 becomes false, and an empty array throws IndexOutOfRangeException.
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
