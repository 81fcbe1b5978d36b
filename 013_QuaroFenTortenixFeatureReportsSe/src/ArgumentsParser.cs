/*
 * Checks a command line of exactly three values and turns it into a ParsedArguments value holding
 * a non-empty serial number, an operating mode and an EEM state. Every rejection throws an
 * ArgumentException or its subclass ArgumentNullException, so one catch of ArgumentException
 * covers all of them.
 */
using System;

namespace QuaroFen.Tortenix.FeatureReportsSender
{
    internal interface IArgumentsParser
    {
        ParsedArguments ParseArguments(string[] args);
    }

    internal struct ParsedArguments
    {
        public string SerialNumber { get; set; }
        public OperatingMode OperatingMode { get; set; }
        internal EemState EemState { get; set; }
    }

    public enum OperatingMode
    {
        LeaveUntouched,
        SwitchToCcid
    }

    public enum EemState
    {
        LeaveUntouched,
        Enable,
        Disable
    }

    internal class ArgumentsParser : IArgumentsParser
    {
        public ParsedArguments ParseArguments(string[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            // The order is fixed: serial number, then operating mode, then EEM state.
            if (args.Length != 3)
            {
                throw new ArgumentException("Wrong number of arguments: expected 3");
            }

            if (string.IsNullOrEmpty(args[0]))
            {
                throw new ArgumentException("Invalid argument serialNumber: expected not empty string");
            }

            // Enum.TryParse accepts either a member name or a number, so "1" and "SwitchToCcid"
            // both give SwitchToCcid. "5" also parses, but to an undefined value, which IsDefined
            // then rejects.
            if (!Enum.TryParse(args[1], out OperatingMode operatingMode)
                || !Enum.IsDefined(typeof(OperatingMode), operatingMode))
            {
                throw new ArgumentException("Invalid argument operatingMode: expected [0,1]");
            }

            if (!Enum.TryParse(args[2], out EemState eemState)
                || !Enum.IsDefined(typeof(EemState), eemState))
            {
                throw new ArgumentException("Invalid argument eemState: expected [0,1,2]");
            }

            return new ParsedArguments
            {
                SerialNumber = args[0],
                OperatingMode = operatingMode,
                EemState = eemState
            };
        }
    }
}
