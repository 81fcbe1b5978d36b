/*
 * Builds a read request for the ISO14443A enable flag in the contactless common configuration,
 * sending a null value, and decodes the reply as a boolean. A reply with a different OID raises
 * SerializationException.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Request to get whether or not the ISO14443A is enabled.
    /// </summary>
    internal class Iso14443AEnableGetRequest : BaseOIDRequest
    {
        public Iso14443AEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // The ISO14443A config branch is shared with the config-cards enable requests, and
            // only the last step picks this enable flag.
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIso14aConfigBranch()
                        .AddIso14aEnableBranch()
                        .Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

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
