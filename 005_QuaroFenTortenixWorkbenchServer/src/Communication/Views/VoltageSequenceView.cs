/*
 * Up to three optional operating conditions in order, plus a flag for whether the device driver
 * handles the voltage sequence itself.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class VoltageSequenceView
    {
        public SCardOperatingConditions? First { get; set; }

        public SCardOperatingConditions? Second { get; set; }

        public SCardOperatingConditions? Third { get; set; }

        public bool IsDeviceDriverResposibleForVoltageSequence { get; set; }
    }
}
