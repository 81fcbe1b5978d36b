/*
 * Builds a read request for the hardware-version item of reader information and decodes the reply
 * as an octet string, rejecting it with SerializationException if its OID differs from the one
 * requested.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Request for getting hardware version.
    /// </summary>
    internal class HardwareVersionGetRequest : BaseOIDRequest
    {
        public HardwareVersionGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            RequestOid = OidBuilder.AddReaderInformationBranch().AddHardwareVersionBranch().Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // Unlike the firmware and BLE version requests, which decode an integer, this reply is
            // decoded as an octet string.
            var response = new OctetStringResponse(MessageBuilder, GetRawResponse());
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
