using CommandLine;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    /// <summary>
    /// Every option shares group "getters", so at least one must be given, and any of them may be
    /// combined (the parser allows no SetName beside a Group).
    /// </summary>
    [Verb("get", HelpText = "Get configuration items values out of appropriate Windows registry keys.")]
    public class RegistryGetVerbParameters : CmdlineParameters
    {
        /// <summary>
        /// Whether reader operating mode value is requested
        /// </summary>
        [Option("gm", Group = "getters", HelpText = "Get operating mode value.")]
        public bool IsOperatingModeRequested { get; set; }

        /// <summary>
        /// Whether reader voltage sequence value is requested
        /// </summary>
        [Option("gv", Group = "getters", HelpText = "Get reader voltage sequence value.")]
        public bool IsReaderVoltageSequenceRequested { get; set; }

        /// <summary>
        /// Whether reader exchange level value is requested
        /// </summary>
        [Option("ge", Group = "getters", HelpText = "Get exchange level value.")]
        public bool IsExchangeLevelRequested { get; set; }

        /// <summary>
        /// Whether reader stop tracking time value is requested
        /// </summary>
        [Option("gt", Group = "getters", HelpText = "Get stop tracking time value.")]
        public bool IsStopTrackingTimeRequested { get; set; }

        /// <summary>
        /// Whether driver voltage sequence value is requested
        /// </summary>
        [Option("gd", Group = "getters", HelpText = "Get driver voltage sequence value.")]
        public bool IsDriverVoltageSequenceRequested { get; set; }
    }
}
