using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represenents start-upgrade request (DFU mode).
    /// </summary>
    internal class StartUpgradeRequest : Request
    {
        private static readonly byte[] Apdu = { 0xFF, 0x68, 0x0A, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Initializes a new instance of the <see cref="StartUpgradeRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public StartUpgradeRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
        {
        }

        /// <summary>
        /// The same static array is returned on every call, so a caller that changes it changes
        /// every later request.
        /// </summary>
        public override byte[] GetRawRequest() => Apdu;

        /// <summary>
        /// The reply is wrapped without any status check; callers must inspect it themselves.
        /// </summary>
        public override IResponse CheckAndDecodeResponse() => new RawResponse(MessageBuilder, GetRawResponse());
    }
}
