/*
 * Builds a read request for the firmware-version item of reader information, sending a null value,
 * and decodes the reply as an integer, rejecting replies whose OID differs.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Request for getting firmware version.
    /// </summary>
    internal class FirmwareVersionGetRequest : BaseOIDRequest
    {
        public FirmwareVersionGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            RequestOid = OidBuilder.AddReaderInformationBranch().AddFirmwareVersionBranch().Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // Int32Response decodes the payload as an IntegerValue, but its GetValue returns the
            // raw value payload with the first two bytes skipped, not the decoded number.
            var response = new Int32Response(MessageBuilder, GetRawResponse());
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
