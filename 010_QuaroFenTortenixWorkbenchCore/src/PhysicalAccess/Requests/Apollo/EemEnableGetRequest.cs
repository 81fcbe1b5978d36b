/*
 * Builds a read request for the EEM enable flag under the USB host-interface branch of system
 * configuration, sending a null value, and decodes the reply as a boolean. A reply naming any
 * other OID raises SerializationException.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Gets the plain ISO14443A EEM enable packet.
    /// </summary>
    internal class EemEnableGetRequest : BaseOIDRequest
    {
        public EemEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            // EemEnableSetRequest builds the identical chain, and keeping the two equal is what
            // lets a value read here be written back to the same item.
            RequestOid = OidBuilder
                         .AddReaderConfigurationBranch()
                         .AddConfigurationItemsBranch()
                         .AddSystemConfigurationBranch()
                         .AddHostInterfacesBranch()
                         .AddUsbInterfaceBranch()
                         .AddEemEnableBranch()
                         .Build();

            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue(),
            });
        }

        /// <summary>
        ///     Checks the response received for error then decodes the data.
        /// </summary>
        /// <returns>Decoded SDAPDU response.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // The reply is decoded before its OID is checked, so a decoded BooleanResponse is
            // discarded when the OIDs differ.
            var response = new BooleanResponse(MessageBuilder, GetRawResponse());

            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
