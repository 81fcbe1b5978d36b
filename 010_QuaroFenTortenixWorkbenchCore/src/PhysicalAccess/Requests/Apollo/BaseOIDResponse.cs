using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Base for all OID responses
    /// </summary>
    internal abstract class BaseOIDResponse : Response
    {
        /// <summary>
        /// Operator type.
        /// </summary>
        protected PduType PduType { get; private set; }

        /// <summary>
        /// Indicates if an operation was performed successfully.
        /// </summary>
        protected ErrorStatus ErrorStatus { get; private set; }

        /// <summary>
        /// In case of Error status, indicate the first variable in error.
        /// </summary>
        protected byte ErrorIndex { get; private set; }

        /// <summary>
        /// Identifier that uniquely identifies an information object and consists of a sequence of numbers 
        /// separated by dots. Example: 1.3.6.1.4.1.23839.1.1.1.1.1.1.0
        /// </summary>
        public OIDValue ObjectIdentifier { get; private set; }

        /// <summary>
        /// Payload that contains requested OID value.
        /// </summary>
        protected byte[] ValuePayload { get; private set; }

        /// <summary>
        /// Parsing runs in the constructor. A reader error or a malformed body therefore throws
        /// while the object is being built, and no response object is returned.
        /// </summary>
        protected BaseOIDResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            ThrowIf.ArgumentIsNull(messageBuilder, nameof(messageBuilder));

            ParseResponse();
        }

        private void ParseResponse()
        {
            // The first three bytes mirror the request header. A response shorter than three bytes
            // throws ArgumentOutOfRangeException from ElementAt.
            PduType = (PduType)RawResponse.ElementAt(0);
            ErrorStatus = (ErrorStatus)RawResponse.ElementAt(1);
            ErrorIndex = RawResponse.ElementAt(2);

            // Checked before the body is split, because an error reply may not carry a well-formed
            // OID/value pair.
            if (ErrorStatus != ErrorStatus.NoError)
            {
                throw new MibAccessException(ErrorStatus, ErrorIndex);
            }

            // Only the OID payload and the value element are kept. The first tuple item repeats
            // the three header bytes and is ignored.
            var (oidTag, oidPayload, valueTag) = SplitRawResponse();

            var objectIdentifier = MessageBuilder.Decode<OIDValue>(oidPayload);

            ObjectIdentifier = objectIdentifier;
            ValuePayload = valueTag;
        }

        /// <summary>
        /// Each element is taken as tag, one length byte and that many content bytes, so its size
        /// is the length + 2. For example, 06 0A followed by 10 bytes gives 12 bytes. Only
        /// single-byte lengths under 128 are handled this way.
        /// </summary>
        private (byte[] oidTag, byte[] oidPayload, byte[] valueTag) SplitRawResponse()
        {
            var oidTag = RawResponse.Take(3).ToArray();

            // Starts after the three header bytes and reads the length at offset 4.
            var oidPayload = RawResponse
                .Skip(oidTag.Count())
                .Take(RawResponse.ElementAt(oidTag.Count() + 1) + 2).ToArray();

            // The value element starts right after the OID element. Its length byte sits one
            // position past that start.
            var valueTag = RawResponse
                .Skip(oidTag.Count() + oidPayload.Count())
                .Take(RawResponse.ElementAt(oidTag.Count() + oidPayload.Count() + 1) + 2).ToArray();

            return (oidTag, oidPayload, valueTag);
        }
    }
}
