/*
 * Writes the BLE enable setting. It uses the same OID path as the Get request, but PduType is
 * SetRequest and the payload item carries a boolean. The reply is decoded and its OID checked as
 * in the Get request.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using org.bn.types;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal class BleEnableSetRequest : BaseOIDRequest
    {
        public BleEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            RequestOid = OidBuilder
                .AddReaderConfigurationBranch()
                .AddConfigurationItemsBranch()
                .AddContactlessInterfaceBranch()
                .AddContactlessCommonBranch()
                .AddBleConfigBranch()
                .AddBleEnableBranch()
                .Build();

            PduType = PduType.SetRequest;

            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new ObjectIdentifier(RequestOid)),
                Value = new BooleanValue(value[0] > 0)
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());
            // Throws SerializationException if the echoed OID string differs from RequestOid, even
            // when the reply's status was NoError.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
