/*
 * Sends one of two fixed frames, chosen by the state given to the constructor, to enable or
 * disable the PC/SC interface. The same state picks the exact reply expected; any other reply is
 * still returned, but through the three-argument RawResponse constructor with true rather than by
 * throwing.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represenents SE Processor enable/disable pc sc interface request.
    /// </summary>
    internal class SEProcessorPcScInterfaceSetStateRequest : Request
    {
        public SEProcessorPcScInterfaceSetStateRequest(IMessageBuilder messageBuilder, SEProcessorPcScInterfaceState state)
            : base(messageBuilder)
        {
            State = state;
        }

        /// <summary>
        /// This is fixed at construction, so the request frame and the expected reply always come
        /// from the same branch.
        /// </summary>
        private SEProcessorPcScInterfaceState State { get; }

        /// <summary>
        /// To get raw request.
        /// </summary>
        /// <returns>Raw response.</returns>
        public override byte[] GetRawRequest() =>
            (State == SEProcessorPcScInterfaceState.Enable ? RawEnableRequest : RawDisableRequest).ToArray();

        /// <summary>
        /// Check and decode response.
        /// </summary>
        /// <returns>Decoded response interface.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            // Any state other than Enable, not only Disable, selects the disable reply, just as it
            // selects the disable frame.
            var expected = State == SEProcessorPcScInterfaceState.Enable
                ? ExpectedRawEnableResponse
                : ExpectedRawDisableResponse;

            // The comparison runs byte by byte over the whole reply, so a single extra or missing
            // byte counts as a mismatch.
            if (!response.SequenceEqual(expected))
            {
                return new RawResponse(MessageBuilder, response, true);
            }

            return new RawResponse(MessageBuilder, response);
        }

        /// <summary>
        /// The enable and disable frames differ only at index 19, 0x01 versus 0x00; GetRawRequest
        /// copies the table with ToArray, so callers cannot alter it.
        /// </summary>
        private static readonly IReadOnlyCollection<byte> RawEnableRequest = new byte[]
        {
            0xFF, 0x68, 0x00, 0x00, 0x0F, 0x02, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x02, 0x03, 0x01, 0x02, 0x04, 0x01, 0x01, 0x01, 0x00,
        };

        private static readonly IReadOnlyCollection<byte> RawDisableRequest = new byte[]
        {
            0xFF, 0x68, 0x00, 0x00, 0x0F, 0x02, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x02, 0x03, 0x01, 0x02, 0x04, 0x01, 0x01, 0x00, 0x00,
        };

        /// <summary>
        /// Each expected reply is 17 bytes: 0x03 0x00, then request bytes 7 through 19 echoed back,
        /// then 0x90 0x00; the two replies differ only at index 14.
        /// </summary>
        private static readonly IReadOnlyCollection<byte> ExpectedRawEnableResponse = new byte[]
        {
            0x03, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x02, 0x03, 0x01, 0x02, 0x04, 0x01, 0x01, 0x01, 0x90, 0x00,
        };

        private static readonly IReadOnlyCollection<byte> ExpectedRawDisableResponse = new byte[]
        {
            0x03, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x02, 0x03, 0x01, 0x02, 0x04, 0x01, 0x01, 0x00, 0x90, 0x00,
        };
    }
}
