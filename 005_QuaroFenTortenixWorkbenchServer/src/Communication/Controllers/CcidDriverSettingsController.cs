/*
 * Serves the driver endpoints under api/driver. One endpoint reports whether a suitable HID CCID
 * driver is installed, and three endpoints read, reset or change driver options through the
 * registry manipulator runner. The read, reset and update actions share one shape: build a
 * parameter object, await the runner, turn its list of configuration results into a
 * CcidDriverSettings response, and map runner failures to application messages.
 * ParseCcidDriverSettings turns posted settings into update parameters, where an option missing
 * from the request mostly becomes a delete. ParseRegistryManipulatorRunnerOutput does the reverse
 * for the runner's output.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.POCOs;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters;
using QuaroFen.Tortenix.Tools.RegistryManipulator;
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers
{
    [Route("api/driver")]
    public class CcidDriverSettingsController : BaseClasses.CommonController
    {
        /// <summary>
        /// Titles and messages passed to GetApplicationMessage by the catch blocks of the three
        /// registry actions. The first pair is used when the runner throws FileNotFoundException,
        /// and the rest when it throws RegistryManipulatorException.
        /// </summary>
        private const string RegmanNotFoundTitle = "Unable to resolve internal tools.";
        private const string RegmanNotFoundMessage = "Application is unable to detect internal executable tools. Re-installation required.";
        private const string RegmanFailureTitle = "Operation failed.";
        private const string SecurityConditionNotSatisfied = "Elevated privileges required.";
        private const string RetryOperation = "Error accessing driver registry data, retry the operation.";

        private readonly ILogger _logger;
        private readonly ISystemInformationProvider _systemInformationProvider;
        private readonly IRegistryManipulatorRunner RegmanRunner;
        /// <summary>
        /// Composite format with one placeholder, filled with the failing action's name through
        /// nameof and the invariant culture, so each error log line names the endpoint that failed.
        /// </summary>
        private readonly string GeneralErrorMessageFormat = "Controller CcidDriverSettingsController failed executing method {0}.";
        /// <summary>
        /// Read request for all five options that ParseRegistryManipulatorRunnerOutput knows how to
        /// map; an option left out here would not appear in the runner's result, and the parser
        /// would not fill it in.
        /// </summary>
        private readonly RegistryGetVerbParameters GetAllDriverOptions = new RegistryGetVerbParameters
        {
            IsExchangeLevelRequested = true,
            IsOperatingModeRequested = true,
            IsStopTrackingTimeRequested = true,
            IsReaderVoltageSequenceRequested = true,
            IsDriverVoltageSequenceRequested = true,
        };
        /// <summary>
        /// Reset used by RestoreConfigurationAsync: operating mode, exchange level and stop
        /// tracking time are deleted, while both voltage sequence slots are written with the same
        /// fixed value instead of being deleted.
        /// </summary>
        private readonly RegistryUpdateVerbParameters SetDriverDefaults = new RegistryUpdateVerbParameters
        {
            DelOperatingMode = true,
            DelExchangeLevel = true,
            DelStopTrackingTime = true,
            SetDriverVoltageSequence = 27,
            SetReaderVoltageSequence = 27,
        };
        public CcidDriverSettingsController(
            IRegistryManipulatorRunner regmanRunner,
            IAppEnvironmentInformationProvider appEnvironmentInformationProvider,
            ISystemInformationProvidersFactory sysInfoProviderFactory,
            ILogger<CcidDriverSettingsController> logger
        ) : base(logger)
        {
            // Each dependency is null-checked with ThrowIf, so a missing registration fails when
            // the controller is constructed rather than inside a request.
            _logger = ThrowIf.ArgumentIsNull(logger, nameof(logger));
            RegmanRunner = ThrowIf.ArgumentIsNull(regmanRunner, nameof(regmanRunner));
            ThrowIf.ArgumentIsNull(appEnvironmentInformationProvider, nameof(appEnvironmentInformationProvider));
            // The factory is used only here; the provider it returns is kept for
            // GetCcidDriverDetails.
            _systemInformationProvider = ThrowIf.ArgumentIsNull(sysInfoProviderFactory, nameof(sysInfoProviderFactory)).GetSystemInformationProvider();
        }
       
        /// <summary>
        /// Gets HID CCID driver information.
        /// </summary>
        /// <returns>A response containing driver name and version number for use within Workbench.</returns>
        /// <response code="200">Request successful.</response>
        /// <response code="500">Internal error.</response>
        [HttpGet]
        [Route("ccidDriverDetails")]
        public IActionResult GetCcidDriverDetails()
        {
            try
            {
                var installedDriver = _systemInformationProvider.GetInstalledDrivers()
                    .FirstOrDefault(x =>
                        x.Name.Contains("CCID", StringComparison.InvariantCultureIgnoreCase) &&
                        x.Name.Contains("HID", StringComparison.InvariantCultureIgnoreCase) &&
                        IsVersionAtLeast(x.Version, "2.2.2.114"));

                // Both outcomes return 200; a missing or too old driver is signalled only by
                // ErrorCode.ActionRequired and the message in the body, so callers must inspect
                // the view rather than the status code.
                return installedDriver == null
                    ? Ok(new CcidDriverInfoView
                    {
                        ErrorCode = ErrorCode.ActionRequired,
                        ErrorMessage = "HID CCID driver is not installed, or its version is too old."
                    })
                    : Ok(new CcidDriverInfoView
                    {
                        Name = installedDriver.Name,
                        Version = installedDriver.Version
                    });
            }
            catch (Exception e)
            {
                // Any failure here is logged with the action name and rethrown, leaving the
                // response to the framework's error handling.
                _logger.LogError(e, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(GetCcidDriverDetails)));
                throw;
            }
        }

        /// <summary>
        /// Gets a list of settings related to the driver a device is working with.
        /// </summary>
        /// <response code="200">Request successful.</response>
        /// <response code="500">Internal error.</response>
        [HttpGet]
        [Route("settings")]
        public async Task<IActionResult> GetConfigurationAsync()
        {
            try
            {
                // The returned settings have the same CcidDriverSettings type that applySettings
                // accepts, so a client can edit the result and post it back.
                var settings = ParseRegistryManipulatorRunnerOutput(await RegmanRunner.ReadGlobalConfiguration(GetAllDriverOptions).ConfigureAwait(false));
                return Ok(settings);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(GetConfigurationAsync)));
                // Every handled failure returns 500 with ErrorCode.ActionRequired; only the title
                // and message tell the client whether to reinstall, run elevated or retry.
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanNotFoundTitle, RegmanNotFoundMessage, false, StatusCodes.Status500InternalServerError);
            }
            catch (RegistryManipulatorException ex) when (ex.Code == QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.StatusCode.AccessDenied)
            {
                // This filtered catch must come before the unfiltered RegistryManipulatorException
                // catch below, which takes every remaining runner status code.
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(GetConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanFailureTitle, SecurityConditionNotSatisfied, false, StatusCodes.Status500InternalServerError);
            }
            catch (RegistryManipulatorException ex)
            {
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(GetConfigurationAsync)));
                // Any runner status other than AccessDenied is reported as a registry access error
                // worth retrying.
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanFailureTitle, RetryOperation, false, StatusCodes.Status500InternalServerError);
            }
            catch (Exception e)
            {
                _logger.LogError(e, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(GetConfigurationAsync)));
                // Exceptions outside the three handled kinds, including any thrown while parsing
                // the runner output inside the try block, are logged and rethrown.
                throw;
            }
        }

        /// <summary>
        /// Sets driver configuration to defualt settings.
        /// </summary>
        /// <response code="200">Request successful.</response>
        /// <response code="500">Internal error.</response>
        [HttpPost]
        [Route("restoreSettings")]
        public async Task<IActionResult> RestoreConfigurationAsync()
        {
            try
            {
                // The runner's update output is parsed the same way as a read, so the response
                // shows the settings the runner reports after the reset.
                var settings = ParseRegistryManipulatorRunnerOutput(await RegmanRunner.UpdateGlobalConfiguration(SetDriverDefaults).ConfigureAwait(false));
                return Ok(settings);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // Error mapping is the same as in GetConfigurationAsync; only the action name in
                // the log differs.
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(RestoreConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanNotFoundTitle, RegmanNotFoundMessage, false, StatusCodes.Status500InternalServerError);
            }
            catch (RegistryManipulatorException ex) when (ex.Code == QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.StatusCode.AccessDenied)
            {
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(RestoreConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanFailureTitle, SecurityConditionNotSatisfied, false, StatusCodes.Status500InternalServerError);
            }
            catch (RegistryManipulatorException ex)
            {
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(RestoreConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanFailureTitle, RetryOperation, false, StatusCodes.Status500InternalServerError);
            }
            catch (Exception e)
            {
                _logger.LogError(e, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(RestoreConfigurationAsync)));
                throw;
            }
        }


        /// <summary>
        /// Updates driver specific options.
        /// </summary>
        /// <param name="data">Driver's settings.</param>
        /// <returns>A response containing the settings of the driver for the device requested if able to cast the device request.</returns>
        /// <response code="200">Request successful.</response>
        /// <response code="500">Internal error.</response>
        [HttpPost]
        [Route("applySettings")]
        public async Task<IActionResult> UpdateConfigurationAsync([FromBody]CcidDriverSettings data)
        {
            // The request is converted before the try block, so an exception from
            // ParseCcidDriverSettings does not pass through the logging and mapping handlers
            // below.
            var regmanConfiguration = ParseCcidDriverSettings(data);
            try
            {
                // Same runner call as RestoreConfigurationAsync, but with parameters built from
                // the request; the response comes from the runner's output, not from the posted
                // data.
                var settings = ParseRegistryManipulatorRunnerOutput(await RegmanRunner.UpdateGlobalConfiguration(regmanConfiguration).ConfigureAwait(false));
                return Ok(settings);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // Error mapping is the same as in GetConfigurationAsync.
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(UpdateConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanNotFoundTitle, RegmanNotFoundMessage, false, StatusCodes.Status500InternalServerError);
            }
            catch (RegistryManipulatorException ex) when (ex.Code == QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.StatusCode.AccessDenied)
            {
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(UpdateConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanFailureTitle, SecurityConditionNotSatisfied, false, StatusCodes.Status500InternalServerError);
            }
            catch (RegistryManipulatorException ex)
            {
                _logger.LogError(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(UpdateConfigurationAsync)));
                return GetApplicationMessage(MessageType.Error, ErrorCode.ActionRequired, RegmanFailureTitle, RetryOperation, false, StatusCodes.Status500InternalServerError);
            }
            catch (Exception e)
            {
                _logger.LogError(e, string.Format(System.Globalization.CultureInfo.InvariantCulture, GeneralErrorMessageFormat, nameof(UpdateConfigurationAsync)));
                throw;
            }
        }

        /// <summary>
        /// Builds update parameters where each non-null request field becomes a Set value and each
        /// null field becomes a Del flag, so an omitted option is removed rather than kept; serial
        /// port mode and a reader-only voltage sequence are the exceptions handled below.
        /// </summary>
        private RegistryUpdateVerbParameters ParseCcidDriverSettings(CcidDriverSettings data)
        {
            var verb = new RegistryUpdateVerbParameters();

            // Configure StopTime
            if (data.StopTrackingTime != null)
            {
                verb.SetStopTrackingTime = (uint)data.StopTrackingTime;
            }
            else
            {
                verb.DelStopTrackingTime = true;
            }

            // Configure OperatingMode
            if (data.OperatingMode != null)
            {
                if (data.OperatingMode == OperatingMode.SerialPort)
                {
                    // Serialport mode setup also resets driver voltage sequence and exchange level:
                    // IDProtect Tokens use their default exchange level and the driver does credit them with their own voltage sequence reqimen.
                    verb.SetOperatingMode = (byte)OperatingMode.SerialPort;
                    // Serial port mode deletes exchange level and both voltage sequences whatever
                    // the request holds for them; the stop tracking time handled above is still
                    // part of the returned update.
                    verb.DelExchangeLevel = true;
                    verb.DelReaderVoltageSequence = true;
                    verb.DelDriverVoltageSequence = true;
                    return verb; // No need to iterate the following options.
                }
                else
                {
                    // Any non-null mode other than SerialPort is written as Ccid rather than
                    // passed through.
                    verb.SetOperatingMode = (byte)OperatingMode.Ccid;
                }
            }
            else
            {
                verb.DelOperatingMode = true;
            }
            // Configure exchange level
            if (data.ExchangeLevel != null)
            {
                // Cast through the ExchangeLevel enum down to its byte value for the registry
                // parameter.
                verb.SetExchangeLevel = (byte)(ExchangeLevel)data.ExchangeLevel;
            }
            else
            {
                verb.DelExchangeLevel = true;
            }

            // Configure VoltageSequence
            if (data.VoltageSequence != null)
            {
                // VoltageSequence, not the request's view type, provides EncodedSequence and
                // LetDeviceDriverControlVoltageSequence, so the three values are copied into one.
                var manipulatiableVoltageSequence = new VoltageSequence
                {
                    First = data.VoltageSequence.First,
                    Second = data.VoltageSequence.Second,
                    Third = data.VoltageSequence.Third,
                };

                // The driver slot is encoded from the posted values first; then the same object is
                // switched to driver control and re-encoded for the reader slot. Swapping these
                // steps would write the driver-control encoding into both slots.
                if (data.VoltageSequence.IsDeviceDriverResposibleForVoltageSequence)
                {
                    verb.SetDriverVoltageSequence = manipulatiableVoltageSequence.EncodedSequence;
                    manipulatiableVoltageSequence.LetDeviceDriverControlVoltageSequence();
                    verb.SetReaderVoltageSequence = manipulatiableVoltageSequence.EncodedSequence;                   
                }
                else
                {
                    // In the reader-only case the driver voltage sequence is neither set nor
                    // deleted, so any value already stored for it stays.
                    verb.SetReaderVoltageSequence = manipulatiableVoltageSequence.EncodedSequence;
                }
            }
            else
            {
                // With no voltage sequence in the request, both slots are deleted.
                verb.DelDriverVoltageSequence= true;
                verb.DelReaderVoltageSequence = true;
            }
            return verb;
        }

        /// <summary>
        /// Folds the runner's per-option results into one settings object by matching each item's
        /// Name ordinally against the known option names. Unknown names are ignored, a repeated
        /// name overwrites the earlier value, and an option whose Status is not Success becomes
        /// null.
        /// </summary>
        private static CcidDriverSettings ParseRegistryManipulatorRunnerOutput(System.Collections.Generic.IEnumerable<QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.ConfigurationResult> configuration)
        {
            CcidDriverSettings settings = new CcidDriverSettings();
            // The two voltage sequences are collected first and resolved into one view after the
            // loop, because the choice depends on both.
            VoltageSequence reader = null;
            VoltageSequence driver = null;
            foreach (var item in configuration)
            {
                if (QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.RegistryManipulatorConstants.ReaderOperatingModeOptionName.Equals(item.Name, StringComparison.Ordinal))
                {
                    var opMode = SetNullableValue(item);
                    // A non-null value is narrowed to byte and then cast to the enum.
                    settings.OperatingMode = opMode == null ? null : (OperatingMode)(byte)opMode;
                }
                else if (QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.RegistryManipulatorConstants.ReaderExchangeLevelOptionName.Equals(item.Name, StringComparison.Ordinal))
                {
                    var level = SetNullableValue(item);
                    settings.ExchangeLevel = level == null ? null : (ExchangeLevel)(byte)level;
                }
                else if (QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.RegistryManipulatorConstants.StopTrackingTimeOptionName.Equals(item.Name, StringComparison.Ordinal))
                {
                    settings.StopTrackingTime = SetNullableValue(item);
                }
                else if (QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.RegistryManipulatorConstants.ReaderVoltageSequenceOptionName.Equals(item.Name, StringComparison.Ordinal))
                {
                    // Unlike the other options, this bypasses SetNullableValue: the raw value is
                    // decoded into a VoltageSequence only when the status is Success, otherwise it
                    // is null.
                    reader = item.Status == QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.StatusCode.Success ? new VoltageSequence((byte)item.Value) : null;
                }
                else if (QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.RegistryManipulatorConstants.DriverVoltageSequenceOptionName.Equals(item.Name, StringComparison.Ordinal))
                {
                    driver = item.Status == QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.StatusCode.Success ? new VoltageSequence((byte)item.Value) : null;
                }
            }

            // The reader value wins when it holds its own sequence; if it is missing or marked as
            // driver controlled, the driver value is shown with the flag set. Example: a
            // driver-controlled reader value plus a readable driver value yields the driver's
            // three entries with the flag true, and if the driver value is also unreadable,
            // VoltageSequence is null.
            if(reader is not null && !reader.IsDeviceDriverResposibleForVoltageSequence)
            {
                settings.VoltageSequence = new VoltageSequenceView
                {
                    First = reader.First,
                    Second = reader.Second,
                    Third = reader.Third,
                    IsDeviceDriverResposibleForVoltageSequence = false,
                };
            }
            else if(driver is not null)
            {
                settings.VoltageSequence = new VoltageSequenceView
                {
                    First = driver.First,
                    Second = driver.Second,
                    Third = driver.Third,
                    IsDeviceDriverResposibleForVoltageSequence = true,
                };
            }
            else
            {
                settings.VoltageSequence = null;
            }
            return settings;
        }

        private static bool IsVersionAtLeast(string version, string minimum) =>
            Version.TryParse(version, out var parsed) && Version.TryParse(minimum, out var required)
                ? parsed >= required
                : !(string.Compare(version, minimum, StringComparison.InvariantCultureIgnoreCase) < 0);

        /// <summary>
        /// Any status other than Success yields null, which the parser reports as an unset option.
        /// </summary>
        private static int? SetNullableValue(ConfigurationResult value) =>
            value.Status != QuaroFen.Tortenix.Tools.RegistryManipulator.Contract.StatusCode.Success
                ? null
                : value.Value;   
    }
}
