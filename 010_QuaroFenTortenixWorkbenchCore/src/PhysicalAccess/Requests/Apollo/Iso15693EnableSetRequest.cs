/*
 * Builds a write request for the ISO15693 enable flag at the OID the Get request reads, sending
 * one boolean, and accepts the boolean reply only if its OID matches.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     The class that supplied Iso15693EnableSetRequest method.
    /// </summary>
    internal class Iso15693EnableSetRequest : BaseOIDRequest
    {
        public Iso15693EnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // The PduType assignment shares the last line of the chain, after Build(), and it
            // switches this request to a write.
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIso15693ConfigBranch()
                        .AddIso15693EnableBranch()
                        .Build();PduType = PduType.SetRequest;
            // A nonzero value[0] enables and 0x00 disables. Later bytes are ignored, and an empty
            // array throws IndexOutOfRangeException.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new BooleanValue(value[0] > 0)
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
