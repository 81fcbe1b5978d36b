/*
 * Builds a read request for a single reader-information item named by its OID, sending a null
 * value with it, and on reply decodes an integer and rejects any reply whose OID differs.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Request for getting BLE firmware version.
    /// </summary>
    internal class BLEVersionGetRequest : BaseOIDRequest
    {
        public BLEVersionGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // RequestOid is assigned before the payload item because both that item and the reply
            // check read it.
            RequestOid = OidBuilder.AddReaderInformationBranch().AddBleVersionBranch().Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // GetValue of Int32Response returns the value payload minus its first two bytes, not
            // the decoded number.
            var response = new Int32Response(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
