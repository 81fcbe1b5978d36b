/*
 * Set Feature report that Tracker.EnableCcid sends. That call then waits for the device to report
 * Disconnected. Support is limited to the three Kbw products under the QuaroFen vendor.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.Readers;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal class EnableCcid : SetFeatureRequest
    {
        protected override IDictionary<ReaderVid, IEnumerable<ReaderPid>> SupportedDevices =>
            new Dictionary<ReaderVid, IEnumerable<ReaderPid>>
            {
                    {
                        ReaderVid.QuaroFen,
                        new[]
                        {
                            ReaderPid.OK5027Kbw,
                            ReaderPid.OK5127Kbw,
                            ReaderPid.OK5427Kbw
                        }
                    }
            };

        /// <summary>
        /// Same length and layout as DisableCcid's report, with the last two bytes in swapped
        /// order.
        /// </summary>
        protected override IEnumerable<byte> Request
              => new byte[]
              {
                  0x00,
                  0xA5,
                  0x5A
              };
    }
}
