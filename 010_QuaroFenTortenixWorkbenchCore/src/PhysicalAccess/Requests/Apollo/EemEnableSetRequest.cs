/*
 * Builds a write request for the EEM enable flag under the USB host-interface branch, sending one
 * boolean, and accepts the boolean reply only if it names the same OID.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Sets the EEM enable in plain.
    /// </summary>
    internal class EemEnableSetRequest : BaseOIDRequest
    {
        public EemEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddSystemConfigurationBranch()
                         .AddHostInterfacesBranch()
                         .AddUsbInterfaceBranch()
                         .AddEemEnableBranch()
                         .Build();

            // Marks the PDU as a write; the matching Get request leaves PduType untouched.
            PduType = PduType.SetRequest;

            // value[0] > 0 maps 0x00 to false and every other byte to true. Bytes after the first
            // are ignored, a null array throws NullReferenceException, and an empty one throws
            // IndexOutOfRangeException.
            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new BooleanValue(value[0] > 0),
            });
        }

        /// <summary>
        ///     Checks the response received for error then decodes the data.
        /// </summary>
        /// <returns>Decoded SDAPDU response.</returns>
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
