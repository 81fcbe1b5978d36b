/*
 * Set Feature report that Tracker.DisableCcid sends. SetFeatureRequest sends the three Request
 * bytes. IsSupported accepts only a QuaroFen vendor device whose product is OK5027.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.Readers;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal class DisableCcid : SetFeatureRequest
    {
        /// <summary>
        /// Each read builds a new dictionary. The Kbw models that EnableCcid accepts are not listed
        /// here.
        /// </summary>
        protected override IDictionary<ReaderVid, IEnumerable<ReaderPid>> SupportedDevices =>
            new Dictionary<ReaderVid, IEnumerable<ReaderPid>>
            {
                    {
                        ReaderVid.QuaroFen,
                        new[]
                        {
                            ReaderPid.OK5027
                        }
                    }
            };

        protected override IEnumerable<byte> Request
              => new byte[]
              {
                  0x00,
                  0x5A,
                  0xA5
              };
    }
}
