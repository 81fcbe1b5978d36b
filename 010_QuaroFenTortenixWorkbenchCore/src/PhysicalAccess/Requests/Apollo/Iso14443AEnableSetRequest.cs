/*
 * Builds a write request for the ISO14443A enable flag at the OID the Get request reads, sending
 * one boolean, and accepts the boolean reply only when its OID matches.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Request to set whether or not the ISO14443A is enabled.
    /// </summary>
    internal class Iso14443AEnableSetRequest : BaseOIDRequest
    {
        public Iso14443AEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            RequestOid = OidBuilder.AddReaderConfigurationBranch()
                        .AddConfigurationItemsBranch()
                        .AddContactlessInterfaceBranch()
                        .AddContactlessCommonBranch()
                        .AddIso14aConfigBranch()
                        .AddIso14aEnableBranch()
                        .Build();
            // SetRequest makes this a write, while Get requests leave PduType at the base default.
            PduType = PduType.SetRequest;
            // Only value[0] is read, so 0x05 gives true and 0x00 gives false. A null array throws
            // NullReferenceException and an empty one throws IndexOutOfRangeException.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new BooleanValue(value[0] > 0)
            });
        }

        public override IResponse CheckAndDecodeResponse()
        {
            // The reply is decoded before the OID check.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
