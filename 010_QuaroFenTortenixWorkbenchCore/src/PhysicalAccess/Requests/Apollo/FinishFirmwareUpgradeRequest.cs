using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Finish firmware update algorithm so the updated firmware can be loaded.
    /// </summary>
    internal class FinishFirmwareUpgradeRequest : Request
    {
        /// <summary>
        /// Sends a fixed raw command that differs from the configuration finish command only in the
        /// fourth byte.
        /// </summary>
        public FinishFirmwareUpgradeRequest(IMessageBuilder messageBuilder)
            : base(messageBuilder)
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
        ///     Checks the response received for error then decodes the data.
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
            0x02,
            0x00,
        };
    }
}
