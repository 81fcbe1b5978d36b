/*
 * Builds a read request for the board-type item of reader information and, on reply, decodes a
 * small integer and rejects it if the reply names another OID.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Request for getting board type in use.
    /// </summary>
    internal class BoardTypeGetRequest : BaseOIDRequest
    {
        public BoardTypeGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            RequestOid = OidBuilder.AddReaderInformationBranch().AddBoardTypeBranch().Build();
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue()
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // ByteResponse turns the decoded IntegerValue into a single byte with Convert.ToByte,
            // so only values from 0 to 255 fit; a value of 3 gives { 0x03 }.
            var response = new ByteResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
