#pragma warning disable 1591
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace WorkbenchCore.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Send request to get Answer to Reset, this response also contain information about software version of each module of reader
    /// </summary>
    internal class SEProcessorGetAtr : Request
    {
        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="messageBuilder">Message builder implementation that should be used while encoding request or decoding response</param>
        public SEProcessorGetAtr(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        /// <summary>
        /// Defines what to send when using data exchange optimized workflow for this feature
        /// </summary>
        /// <returns>Byte array to be sent</returns>
        public override byte[] GetRawRequest() => _rawRequest;

        /// <summary>
        /// Provides object that holds response - does check method for example to tell if response is on error state or not
        /// </summary>
        /// <returns>response object</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Validation and decoding are left to AtrResponse, which flags short payloads through
            // IsError.
            return new AtrResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// This fixed request has no variable fields, so one byte array is shared by all sends of
        /// this request.
        /// </summary>
        private readonly byte[] _rawRequest = { 0xff, 0x68, 0x00, 0x00, 0x0c, 0x00, 0x00, 0x00, 0x0d, 0x05, 0x03, 0x01, 0x01, 0x01, 0x04, 0x05, 0x00, 0x00 };
    }
}
#pragma warning restore 1591
