/*
 * Builds a read request for the ISO15693 enable flag in the contactless common configuration,
 * sending a null value, and decodes the reply as a boolean. A reply with another OID raises
 * SerializationException.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// The class that supplied Iso15693EnableGetRequest method.
    /// </summary>
    internal class Iso15693EnableGetRequest : BaseOIDRequest
    {
        public Iso15693EnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // The ISO15693 config branch is separate from the IClass branch, whose own 15693
            // enable flag is a different item.
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIso15693ConfigBranch()
                        .AddIso15693EnableBranch()
                        .Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }
        public override IResponse CheckAndDecodeResponse()
        {
            // The boolean is exposed as one byte, 1 for true and 0 for false.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
