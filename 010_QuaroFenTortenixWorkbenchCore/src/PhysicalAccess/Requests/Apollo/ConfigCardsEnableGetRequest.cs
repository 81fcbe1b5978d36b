/*
 * Builds a read request for the config-cards enable flag and decodes the reply as a boolean. The
 * flag's OID descends from reader configuration through the contactless common ISO14443A branch.
 * The reply is accepted only when it carries the same OID; otherwise SerializationException is
 * thrown.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Gets the plain ISO14443A config cards enable packet.
    /// </summary>
    internal class ConfigCardsEnableGetRequest : BaseOIDRequest
    {
        public ConfigCardsEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // The order of the builder chain fixes the OID path, and the matching Set request
            // builds the same chain, so the two must change together.
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddContactlessInterfaceBranch()
                         .AddContactlessCommonBranch()
                         .AddIso14aConfigBranch()
                         .AddEnableConfigCardsBranch()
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
            // BooleanResponse exposes the flag as one byte, 1 for true and 0 for false.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
