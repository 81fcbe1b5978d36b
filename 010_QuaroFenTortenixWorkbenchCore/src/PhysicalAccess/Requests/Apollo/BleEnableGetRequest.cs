/*
 * Reads the BLE enable setting. The constructor builds the setting's OID and queues one payload
 * item pairing it with a NULL placeholder value. CheckAndDecodeResponse parses the reply as a
 * boolean and rejects it unless it names the same OID.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using org.bn.types;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal class BleEnableGetRequest : BaseOIDRequest
    {
        public BleEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            RequestOid = OidBuilder
                .AddReaderConfigurationBranch()
                .AddConfigurationItemsBranch()
                .AddContactlessInterfaceBranch()
                .AddContactlessCommonBranch()
                .AddBleConfigBranch()
                .AddBleEnableBranch()
                .Build();

            // PduType is not set here, so the payload header carries the enum's default value.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());
            // BooleanResponse's base constructor already throws MibAccessException on any status
            // other than NoError. This check adds a SerializationException when the reply answers
            // a different OID.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
