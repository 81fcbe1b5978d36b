/*
 * Reads whether the EEM interface is on by sending four zero bytes as a Get Feature report and
 * parsing the reply. Only the two Kbw products are supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal class IsEemEnabledGetFeatureRequest : GetFeatureRequest<bool>
    {
        private const int NotFound = -1;
        private const byte FeatureTag = 0xA5;
        private const byte EemEnabled = 0xEE;
        private const byte EemDisabled = 0xE0;

        protected override IDictionary<ReaderVid, IEnumerable<ReaderPid>> SupportedDevices =>
            new Dictionary<ReaderVid, IEnumerable<ReaderPid>>
            {
                    {
                        ReaderVid.QuaroFen,
                        new[]
                        {
                            ReaderPid.OK5127Kbw,
                            ReaderPid.OK5427Kbw
                        }
                    }
            };

        protected override IEnumerable<byte> Request
              => new byte[]
              {
                  0x00,
                  0x00,
                  0x00,
                  0x00
              };

        /// <summary>
        /// Any failure here surfaces from Tracker.IsEemInterfaceEnabled as an
        /// OperationFailedException.
        /// </summary>
        protected override bool ParseBuffer(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(nameof(buffer));
            }

            // Only the first FeatureTag byte is used; the status byte is the one right after it.
            // Example: the reply {0x00, 0xA5, 0xEE, 0x00} gives tagIndex 1 and byteToCheckIndex 2,
            // so the method returns true.
            var tagIndex = buffer.ToList().FindIndex(x => x == FeatureTag);
            var byteToCheckIndex = tagIndex + 1;
            // A reply without the tag, or with the tag as its last byte, has no status byte to
            // read. For a 4-byte buffer with the tag at index 3, byteToCheckIndex is 4, which
            // equals Length.
            if (tagIndex == NotFound || byteToCheckIndex >= buffer.Length)
            {
                throw new OperationFailedException("Invalid buffer");
            }

            // Only EemEnabled and EemDisabled are accepted; any other byte after the tag throws.
            switch (buffer[byteToCheckIndex])
            {
                case EemEnabled: return true;
                case EemDisabled: return false;
                default:
                    throw new OperationFailedException("Unsupported feature");
            }
        }
    }
}
