using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Finish configuration update algorithm so the updated configuration be loaded.
    /// </summary>
    internal class FinishConfigurationUpgradeRequest : Request
    {
        /// <summary>
        /// Sends a fixed raw command that differs from the firmware finish command only in the
        /// fourth byte.
        /// </summary>
        public FinishConfigurationUpgradeRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        ///     Gets the raw request sent to the device.
        /// </summary>
        /// <returns>Byte array containing the raw request.</returns>
        public override byte[] GetRawRequest()
        {
            // The shared static array is returned itself, so a caller that changes it changes
            // every later request.
            return Apdu;
        }

        /// <summary>
        ///     Checks the response received for error and then decodes the data.
        /// </summary>
        /// <returns>Raw SDAPDU response.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // The reply is returned undecoded, with no OID check.
            return new RawResponse(MessageBuilder, GetRawResponse(), false);
        }

        private static readonly byte[] Apdu = new byte[]
        {
            0xFF,
            0x68,
            0x0A,
            0x03,
            0x00,
        };
    }
}
