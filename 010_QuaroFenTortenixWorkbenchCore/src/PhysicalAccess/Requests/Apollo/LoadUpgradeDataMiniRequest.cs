using System;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     Sends update data in a stream so the data ultimately can be stored and used to set BLE firmware.
    /// </summary>
    internal class LoadUpgradeDataMiniRequest : Request
    {
        private readonly byte[] _data;

        public LoadUpgradeDataMiniRequest(IMessageBuilder messageBuilder, byte[] data) : base(messageBuilder)
        {
            // The array is kept by reference, so changes made before sending show up in the
            // command.
            _data = data;
        }

        /// <summary>
        ///     Gets the raw request sent to the device.
        /// </summary>
        /// <returns>Byte array containing the raw request.</returns>
        public override byte[] GetRawRequest()
        {
            // The length is written as one byte after the header and then the data follows, so 3
            // data bytes give 8 bytes in all.
            return Header.Concat(new[] { (byte)_data.Length }).Concat(_data).ToArray();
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

        /// <summary>
        /// A four-byte header; its length byte is added per call from the data size.
        /// </summary>
        private static readonly byte[] Header = new byte[]
        {
            0xFF, 0x68, 0x0A, 0x09
        };
    }
}
