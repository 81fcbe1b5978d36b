using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Data;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents single execution request for the reader.
    /// </summary>
    internal class MibControlRequest : Request
    {
        /// <summary>
        /// The final byte of the request is the command value appended in GetRawRequest.
        /// </summary>
        private static readonly IReadOnlyCollection<byte> Apdu = new byte[] { 0xFF, 0x68, 0x00, 0x01, 0x01 };
        private static readonly IReadOnlyCollection<byte> ExpectedResponse = new byte[] { 0x90, 0x00 };

        /// <summary>
        /// Gets the request commands.
        /// </summary>
        public MibControlCommands Commands { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MibControlRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        /// <param name="commands">Mib Control command.</param>
        public MibControlRequest(IMessageBuilder messageBuilder, MibControlCommands commands)
            : base(messageBuilder)
        {
            Commands = commands;
        }

        /// <summary>
        /// Gets raw request buffer.
        /// </summary>
        /// <returns>Raw request stream.</returns>
        public override byte[] GetRawRequest() => Apdu.Concat(new[] { (byte)Commands }).ToArray();

        /// <summary>
        /// Checks the response against the expected status and wraps it in a raw response.
        /// </summary>
        /// <returns>Decoded response object.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            // Anything other than exactly the two status bytes 90 00 is passed back flagged as an
            // error rather than thrown, so callers must check the flag.
            if (!response.SequenceEqual(ExpectedResponse))
            {
                return new RawResponse(MessageBuilder, response, true);
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
