/*
 * Builds a read request for the IClass ISO15693 enable flag in the contactless common
 * configuration, sending a null value, and decodes the reply as a boolean, throwing
 * SerializationException if the reply's OID differs.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// The class that supplied IClass15693EnableGetRequest method.
    /// </summary>
    internal class IClass15693EnableGetRequest : BaseOIDRequest
    {
        public IClass15693EnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // This shares the IClass config branch with the IClass ISO14443B requests and differs
            // only in the last step, so each flag has its own OID.
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIClassConfigBranch()
                        .AddIClass15693EnableBranch()
                        .Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // The flag comes back as one byte, 1 or 0.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
