/*
 * Builds a write request for the IClass ISO15693 enable flag at the OID the Get request reads,
 * sending a boolean from the caller's first byte, and accepts the boolean reply only if it names
 * the same OID.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     The class that supplied IClass15693EnableSetRequest method.
    /// </summary>
    internal class IClass15693EnableSetRequest : BaseOIDRequest
    {
        public IClass15693EnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIClassConfigBranch()
                        .AddIClass15693EnableBranch()
                        .Build();
            // Switching to SetRequest is what turns this into a write, and the payload then
            // carries a value instead of a null.
            PduType = PduType.SetRequest;
            // Any nonzero first byte enables and 0x00 disables; an empty array throws
            // IndexOutOfRangeException.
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
