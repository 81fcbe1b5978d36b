/*
 * Builds a read request for the FeliCa enable flag in the contactless common configuration,
 * sending a null value, and decodes the reply as a boolean, rejecting it with
 * SerializationException if its OID differs.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal class FeliCaEnableGetRequest : BaseOIDRequest
    {
        public FeliCaEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // The same six-step chain appears in FeliCaEnableSetRequest, so any change to the path
            // must be made in both.
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddContactlessInterfaceBranch()
                         .AddContactlessCommonBranch()
                         .AddFelicaConfigBranch()
                         .AddFelicaEnableBranch()
                         .Build();

            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue(),
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // The boolean is exposed as one byte, 1 or 0.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
