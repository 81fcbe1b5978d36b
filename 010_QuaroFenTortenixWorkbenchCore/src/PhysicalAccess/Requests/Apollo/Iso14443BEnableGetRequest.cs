/*
 * Builds a read request for the ISO14443B enable flag in the contactless common configuration,
 * sending a null value, and decodes the reply as a boolean. A reply naming another OID raises
 * SerializationException.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// The class that supplied Iso14443BEnableGetRequest method.
    /// </summary>
    internal class Iso14443BEnableGetRequest : BaseOIDRequest
    {
        public Iso14443BEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // This uses the ISO14b config branch, which is distinct from the IClass branch with
            // its own 14b enable flag, so the two settings are read separately.
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIso14bConfigBranch()
                        .AddIso14bEnableBranch()
                        .Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // The flag is exposed as one byte, 1 for true and 0 for false.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
