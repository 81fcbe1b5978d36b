/*
 * Runs the tool once: it parses the three arguments, applies them to the device through the shared
 * HID service, and turns the outcome into a process exit code. Any error message goes to standard
 * error without a trailing newline.
 */
using QuaroFen.Tortenix.Workbench.Core;
using System;

namespace QuaroFen.Tortenix.FeatureReportsSender
{
    class Program
    {
        /// <summary>
        /// Main returns these as the exit code; a call with two arguments, for example, prints the
        /// argument-count message and returns 1.
        /// </summary>
        private enum ErrorCodes
        {
            Success = 0,
            InvalidArguments = 1,
            DeviceNotFound = 2,
            OperationFailed = 3,
            UnknownError = 4
        }

        static int Main(string[] args)
        {
            try
            {
                var argsParser = new ArgumentsParser();
                var commandsHandler = new CommandsHandler(new HidConnector(Services.HumanInterfaceDeviceService));

                var parsedArguments = argsParser.ParseArguments(args);
                commandsHandler.HandleCommands(parsedArguments);

                return (int)ErrorCodes.Success;
            }
            catch (ArgumentException exception)
            {
                Console.Error.Write(exception.Message);
                return (int)ErrorCodes.InvalidArguments;
            }
            catch (DeviceNotFoundException exception)
            {
                Console.Error.Write(exception.Message);
                return (int)ErrorCodes.DeviceNotFound;
            }
            catch (QuaroFen.Tortenix.Workbench.Core.Utilities.OperationFailedException exception)
            {
                Console.Error.Write(exception.Message);
                return (int)ErrorCodes.OperationFailed;
            }
            catch (Exception exception)
            {
                Console.Error.Write(exception.Message);
                return (int)ErrorCodes.UnknownError;
            }
        }
    }

    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException(string serialNumber) : base($"Device with serial number {serialNumber} hasn't been found") { }
    }

    public class OperationFailedException : Exception
    {
        public OperationFailedException(string operationName) : base($"Operation: {operationName} has failed") { }
    }
}
