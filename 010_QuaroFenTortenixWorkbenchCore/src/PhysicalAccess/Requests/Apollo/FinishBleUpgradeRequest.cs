using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Finish BLE update algorithm so the updated firmware can be loaded.
    /// </summary>
    internal class FinishBleUpgradeRequest : Request
    {
        /// <summary>
        /// Unlike the OID requests, this one sends a fixed raw command with no ASN.1 payload.
        /// </summary>
        public FinishBleUpgradeRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        ///     Gets the raw request sent to the device.
        /// </summary>
        /// <returns>Byte array containing the raw request.</returns>
        public override byte[] GetRawRequest()
        {
            // A fixed five-byte command is built anew on every call, so callers get their own
            // copy.
            return new byte[] { 0xFF, 0x68, 0x0A, 0x0B, 0x00 };
        }

        /// <summary>
        ///     Checks the response received for error and then decodes the data.
        /// </summary>
        /// <returns>Raw SDAPDU response.</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // The reply is returned undecoded; this request makes no OID check.
            return new RawResponse(MessageBuilder, GetRawResponse(), false);
        }
    }
}
