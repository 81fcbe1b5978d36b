/*
 * Holds the registry value names of the five configuration items and how long the runner waits for
 * the tool to connect to its result pipe.
 */
using System;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    public static class RegistryManipulatorConstants
    {
        public static readonly string StopTrackingTimeOptionName = "StopTrackingTime";
        public static readonly string ReaderOperatingModeOptionName = "ReaderOperatingMode";
        public static readonly string ReaderExchangeLevelOptionName = "ReaderExchangeLevel";
        public static readonly string ReaderVoltageSequenceOptionName = "ReaderVoltageSequence";
        public static readonly string DriverVoltageSequenceOptionName = "DriverVoltageSequence";

        /// <summary>
        /// After 2.5 seconds without a connection, WaitForConnectionAsync is cancelled.
        /// </summary>
        public static readonly TimeSpan RedirectStreamConnectionTimeout = TimeSpan.FromMilliseconds(2500);
    }
}
