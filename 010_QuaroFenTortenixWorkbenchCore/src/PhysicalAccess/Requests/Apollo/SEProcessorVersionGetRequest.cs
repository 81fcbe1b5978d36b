using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents SEProcessor_Version_GET request.
    /// </summary>
    internal class SEProcessorVersionGetRequest : BaseOIDRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SEProcessorVersionGetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public SEProcessorVersionGetRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
        {
            // The version is read from the reader information branch and decoded as a 32-bit
            // integer.
            RequestOid = OidBuilder.
                AddReaderInformationBranch()
                .AddIclassSeProcessorVersionBranch()
                .Build();

            PayloadItems.Add(new PayloadItem
            {
                Name = new OIDValue(new org.bn.types.ObjectIdentifier(RequestOid)),
                Value = new NullValue(),
            });
        }

        /// <summary>
        /// Decode response to the typed response object.
        /// </summary>
        /// <returns>Response typed object.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            var response = new Int32Response(MessageBuilder, GetRawResponse());
            // A reply carrying a different OID throws, so the version is only returned for the
            // item asked for.
            if (response.ObjectIdentifier.Value.Value != RequestOid)
            {
                throw new SerializationException("OID value does not match.");
            }

            return response;
        }
    }
}
