/*
 * Set Feature report that Tracker.DisableEemInterface sends, after which the tracker waits for the
 * reader to disconnect and reconnect. Only the OK5127Kbw and OK5427Kbw products under the QuaroFen
 * vendor pass IsSupported.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.Readers;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal class DisableEem : SetFeatureRequest
    {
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

        /// <summary>
        /// The last two bytes equal IsEemEnabledGetFeatureRequest's FeatureTag and EemDisabled
        /// constants.
        /// </summary>
        protected override IEnumerable<byte> Request
              => new byte[]
              {
                  0x00,
                  0xA5,
                  0xE0
              };
    }
}
