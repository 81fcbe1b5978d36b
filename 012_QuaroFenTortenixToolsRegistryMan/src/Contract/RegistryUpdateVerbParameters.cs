using CommandLine;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    /// <summary>
    /// Group "updaters" requires at least one option. Set values are nullable so unset ones are
    /// left out of the formatted arguments. Bytes range 0 to 255. No SetName separates set and
    /// delete options, so both may be given together, even for the same setting.
    /// </summary>
    [Verb("update", HelpText = "Set or delete configuration items values in appropriate Windows registry keys.")]
    public class RegistryUpdateVerbParameters : CmdlineParameters
    {
        /// <summary>
        /// Reader operating mode value requested to set.
        /// </summary>
        [Option("sm", Group = "updaters", HelpText = "Sets operating mode value.", MetaValue = "BYTE")]
        public byte? SetOperatingMode { get; set; }

        /// <summary>
        /// Reader voltage sequence value requested to set.
        /// </summary>
        [Option("sv", Group = "updaters", HelpText = "Sets reader voltage sequence value.", MetaValue = "BYTE")]
        public byte? SetReaderVoltageSequence { get; set; }

        /// <summary>
        /// Reader exchange level value requested to set.
        /// </summary>
        [Option("se", Group = "updaters", HelpText = "Sets exchange level value.", MetaValue = "BYTE")]
        public byte? SetExchangeLevel { get; set; }

        /// <summary>
        /// Reader stop tracking time value requested to set.
        /// </summary>
        [Option("st", Group = "updaters", HelpText = "Sets stop tracking time value.", MetaValue = "31 bits uINT")]
        public uint? SetStopTrackingTime { get; set; }

        /// <summary>
        /// Driver voltage sequence value requested to set.
        /// </summary>
        [Option("sd", Group = "updaters", HelpText = "Sets driver voltage sequence value.", MetaValue = "BYTE")]
        public byte? SetDriverVoltageSequence { get; set; }


        /// <summary>
        /// Delete reader operating mode value.
        /// </summary>
        [Option("dm", Group = "updaters", HelpText = "Deletes operating mode item.")]
        public bool DelOperatingMode { get; set; }

        /// <summary>
        /// Delete reader voltage sequence value.
        /// </summary>
        [Option("dv", Group = "updaters", HelpText = "Deletes reader voltage sequence item.")]
        public bool DelReaderVoltageSequence { get; set; }

        /// <summary>
        /// Delete reader exchange level value.
        /// </summary>
        [Option("de", Group = "updaters", HelpText = "Deletes exchange level item.")]
        public bool DelExchangeLevel { get; set; }

        /// <summary>
        /// Delete reader stop tracking time value.
        /// </summary>
        [Option("dt", Group = "updaters", HelpText = "Deletes stop tracking time item.")]
        public bool DelStopTrackingTime { get; set; }

        /// <summary>
        /// Delete driver voltage sequence value.
        /// </summary>
        [Option("dd", Group = "updaters", HelpText = "Deletes driver voltage sequence item.")]
        public bool DelDriverVoltageSequence { get; set; }
    }
}
