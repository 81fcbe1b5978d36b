/*
 * Exposes HTTP endpoints for a reader family's password features: factory reset, reading the
 * password settings and writing new ones. Each endpoint resolves a reader view model from the
 * request's reader id, then runs its device work inside a lock on that view model and a
 * RaiiAdapter given the view model's Connect and Disconnect. Writing settings is two separate
 * locked steps: GetPasswordSettings reads the current values, then ApplyPasswordSettings compares
 * them with the request and pushes only what differs. After a reset or an applied change, the core
 * readers service is restarted once the adapter is disposed, and an applied change also drops the
 * stored password for the reader's serial number.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using WorkbenchCore.Utilities;
using Microsoft.AspNetCore.SignalR;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses
{
    public abstract class CommonApolloReaderPasswordController : CommonApolloReaderController
    {

        /// <summary>
        /// Core-level readers service, a different type from the IReadersService given to the base;
        /// it is kept here only so Restart can be called after a reset or an applied change.
        /// </summary>
        private readonly QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService _coreReadersService;
        /// <summary>
        /// Store whose entry for a reader's serial number is removed after any applied settings
        /// change.
        /// </summary>
        private readonly ISecretsStore _secretsStore;


        /// <summary>
        /// Every argument except secretsStore goes to the base controller; coreReadersService is
        /// passed on and also kept here.
        /// </summary>
        protected CommonApolloReaderPasswordController(IReadersService readersService,
                                                        QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService coreReadersService,
                                                        IReaderUpdateService readerUpgradeService,
                                                        ILogger<CommonApolloReaderController> logger,
                                                        IApolloEemConnector eemConnector,
                                                        IHubContext<ProgressNotificationHub, IProgressTrackingClient> hubContext,
                                                        ICardTechnologyDetectionService cardTechnologyDetectionService,
                                                        ISystemInformationProvidersFactory sysInfoProviderFactory,
                                                        IDeviceModeSwitcher deviceModeSwitcher,
                                                        IKeyboardWedgeService keyboardWedgeService,
                                                        IAppEnvironmentInformationProvider appEnvironmentInformationProvider,
                                                        ISecretsStore secretsStore) : base(readersService, coreReadersService, readerUpgradeService,
                                                                                            logger, eemConnector, hubContext, cardTechnologyDetectionService, sysInfoProviderFactory,
                                                                                            deviceModeSwitcher, keyboardWedgeService, appEnvironmentInformationProvider)
        {
            _coreReadersService = coreReadersService;
            _secretsStore = secretsStore;
        }

        /// <summary>
        /// There is no try/catch, so a failure in the lookup, Connect or the reset propagates out
        /// of the action instead of becoming an application message.
        /// </summary>
        [HttpGet]
        [Route("restoreFactoryDefault")]
        public IActionResult RestoreFactoryDefault(string readerId)
        {
            var readerViewModel = GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId);
            // Locking the view model makes requests on the same reader instance take turns for the
            // whole connect, command and disconnect sequence.
            lock (readerViewModel)
            {
                // The using block disposes the adapter, which was given Disconnect, before the
                // restart below runs.
                using (new RaiiAdapter<ICommonApolloReaderViewModel>(readerViewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    readerViewModel.RestoreFactoryDefaults();
                }
                // The core readers service is restarted after the reset, and after this request's
                // connection is released, so it enumerates the reader again rather than keeping
                // its pre-reset state.
                _coreReadersService.Restart();
            }

            // Reached only if no step threw, so the reply is always 200 with a success code.
            return GetApplicationMessage(MessageType.Information, ErrorCode.Success, "Restore", "Factory defaults restored", true, StatusCodes.Status200OK);
        }

        /// <summary>
        /// The password is optional; GetPasswordSettings logs in only when it is non-empty.
        /// </summary>
        [HttpGet]
        [Route("passwordSettings")]
        public IActionResult GetReaderSettingsView(string readerId, string password)
        {
            try
            {
                var reader = GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId);
                var currentSettings = GetPasswordSettings(reader, password);
                // A null result means reading the timeout failed with a PasswordRelatedException;
                // throwing here sends that case through the same catch as every other failure.
                if (currentSettings == null)
                {
                    throw new PasswordRelatedException("Failed to get password settings");
                }
                return Ok(currentSettings);
            }
            catch (Exception e)
            {
                // Any exception, including a reader id that cannot be resolved, ends as a 500
                // reply with a reader communication error.
                Logger.LogError(e, "Failed to get password settings");
                return GetApplicationMessage(MessageType.Error, ErrorCode.ReaderCommunicationError, "Communication issue", "Failed to read password settings", true, StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// The read and the write each take the lock on their own, so another request on the same
        /// reader can run between them.
        /// </summary>
        [HttpPost]
        [Route("passwordSettings")]
        public IActionResult SetReaderSettings(string readerId, [FromBody] CommonApolloPasswordSettingsView newSettings)
        {
            var isSettingsApplied = false;
            try
            {
                var reader = GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId);
                // The current values are read with no login, since a null password skips Login.
                var currentSettings = GetPasswordSettings(reader, null);
                if (currentSettings == null)
                {
                    throw new PasswordRelatedException("Failed to retrieve password settings for the reader");
                }
                // Exceptions from the apply step, including failed device commands, reach the
                // catch below and give a 500 reply.
                isSettingsApplied = ApplyPasswordSettings(reader, currentSettings, newSettings);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Failed to get password settings");
                return GetApplicationMessage(MessageType.Error, ErrorCode.ReaderCommunicationError, "Communication issue", "Failed to write new settings", true, StatusCodes.Status500InternalServerError);
            }

            // The status follows isSettingsApplied: 200 when something was written, 500 when
            // nothing in the request called for a change.
            return GetApplicationMessage(MessageType.Information, ErrorCode.Success, "Password settings",
                                                                                    isSettingsApplied ? "Password settings applied successfully"
                                                                                                      : "Password settings not changed.",
                                                                                    true, isSettingsApplied ? StatusCodes.Status200OK : StatusCodes.Status500InternalServerError);
        }

        /// <summary>
        /// Returns true only when at least one command was sent, after which the device is
        /// rebooted, the core service restarted and the stored password removed; on false none of
        /// these happen. Each setting is followed by its own ApplySettings(false) call.
        /// </summary>
        private bool ApplyPasswordSettings(ICommonApolloReaderViewModel readerViewModel, CommonApolloPasswordSettingsView currentSettings, CommonApolloPasswordSettingsView newSettings)
        {
            lock (readerViewModel)
            {
                using (new RaiiAdapter<ICommonApolloReaderViewModel>(readerViewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    bool settingsUpdated = false;

                    // Timeout, minimum length and interface locks are handled only when CompareTo
                    // reports a difference; the readout block and password change below are
                    // checked either way.
                    if (newSettings.CompareTo(currentSettings) != 0)
                    {
                        if (newSettings.PasswordTimeout != currentSettings.PasswordTimeout)
                        {
                            // A null new value leaves the reader's setting as it is, even when it
                            // differs from the current one.
                            if (newSettings.PasswordTimeout != null)
                            {
                                readerViewModel.SetPasswordTimeout(newSettings.PasswordTimeout.Value);
                                readerViewModel.ApplySettings(false);
                            }
                        }

                        if (newSettings.PasswordLength != currentSettings.PasswordLength)
                        {
                            if (newSettings.PasswordLength != null)
                            {
                                readerViewModel.SetPasswordMinLength(newSettings.PasswordLength.Value);
                                readerViewModel.ApplySettings(false);
                            }
                        }

                        // The mask is built from the request alone, not merged with the current
                        // locks. For example EEMBlocked true, KeyboardBlocked true and the rest
                        // null or false gives Eem | Keyboard, and every other interface ends up
                        // unlocked.
                        var newInterfacesStatus = InterfaceLockSetting.NoInterface;

                        if (newSettings.EEMBlocked.GetValueOrDefault(false))
                        {
                            newInterfacesStatus |= InterfaceLockSetting.Eem;
                        }
                        if (newSettings.SerialBlocked.GetValueOrDefault(false))
                        {
                            newInterfacesStatus |= InterfaceLockSetting.Serial;
                        }
                        if (newSettings.CCIDBlocked.GetValueOrDefault(false))
                        {
                            newInterfacesStatus |= InterfaceLockSetting.Ccid;
                        }
                        if(newSettings.BluetoothBlocked.GetValueOrDefault(false))
                        {
                            newInterfacesStatus |= InterfaceLockSetting.Bluetooth;
                        }
                        if(newSettings.KeyboardBlocked.GetValueOrDefault(false))
                        {
                            newInterfacesStatus |= InterfaceLockSetting.Keyboard;
                        }
                        if (newSettings.ConfigCardBlocked.GetValueOrDefault(false))
                        {
                            newInterfacesStatus |= InterfaceLockSetting.ConfigCard;
                        }

                        // An empty mask is sent only when the request gives at least one lock
                        // flag, so a request with no lock flags leaves the device's current
                        // interface locks in place.
                        if (newInterfacesStatus != InterfaceLockSetting.NoInterface
                            || newSettings.EEMBlocked.HasValue || newSettings.SerialBlocked.HasValue
                            || newSettings.CCIDBlocked.HasValue || newSettings.BluetoothBlocked.HasValue
                            || newSettings.KeyboardBlocked.HasValue || newSettings.ConfigCardBlocked.HasValue)
                        {
                            readerViewModel.SetPasswordProtectedInterfaces(newInterfacesStatus);
                        }

                        readerViewModel.ApplySettings(false);
                        settingsUpdated = true;
                    }

                    // Only true triggers a command; false or null sends nothing, so this path
                    // never re-enables password readout.
                    if (newSettings.PasswordReadBlocked.GetValueOrDefault(false))
                    {
                        readerViewModel.DisablePasswordReadout();
                        readerViewModel.ApplySettings(false);
                        settingsUpdated = true;
                    }

                    // Either field being non-null is enough to send a change; a null one is
                    // replaced with an empty string, so CurrentPassword null with NewPassword
                    // "abc" sends ChangePassword("", "abc").
                    if (newSettings.CurrentPassword != null || newSettings.NewPassword != null)
                    {
                        var oldPass = newSettings.CurrentPassword ?? "";
                        var newPass = newSettings.NewPassword ?? "";
                        readerViewModel.ChangePassword(oldPass, newPass);
                        readerViewModel.ApplySettings(false);
                        settingsUpdated = true;
                    }

                    // Returning here skips the reboot, the restart and the secret removal; the
                    // using block still disconnects.
                    if (!settingsUpdated)
                    {
                        return false;
                    }

                    // The reboot is sent while still connected; the core service restart waits
                    // until the adapter has been disposed.
                    readerViewModel.RebootDevice();
                }
                // Restarted once this request's connection is released.
                _coreReadersService.Restart();

                // Runs after any applied change, not only a password change, so the next access to
                // this serial number finds no stored password.
                _secretsStore.RemovePassword(readerViewModel.SerialNumber);

                return true;
            }
        }

        /// <summary>
        /// Returns null only when reading the timeout throws a PasswordRelatedException; any other
        /// exception, such as a failed Login, propagates to the caller.
        /// </summary>
        private CommonApolloPasswordSettingsView GetPasswordSettings(ICommonApolloReaderViewModel readerViewModel, string password)
        {
            lock (readerViewModel)
            {
                using (new RaiiAdapter<ICommonApolloReaderViewModel>(readerViewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    // A null or empty password skips Login, so the reads below run without logging
                    // in.
                    if(password != null && password.Length > 0)
                    {
                        readerViewModel.Login(password);
                    }

                    var extPassSupport = false;
                    InterfaceLockSetting? lockSetting = null;
                    bool? passReadDisabled = null;
                    ushort? passTimeout;
                    uint? minPassLen = null;

                    try
                    {
                        passTimeout = readerViewModel.GetPasswordTimeout();
                    }
                    catch (PasswordRelatedException e)
                    {
                        // Logged here rather than rethrown, so both callers turn the null into
                        // their own PasswordRelatedException and 500 reply.
                        Logger.LogError(e, "Failed to get password timeout");
                        return null;
                    }

                    // Each lock flag is null when lockSetting is null, otherwise true exactly when
                    // its bit is set; with Serial | Ccid, SerialBlocked and CCIDBlocked are true
                    // and the other four are false.
                    return new CommonApolloPasswordSettingsView
                    {
                        PasswordTimeout = passTimeout,
                        EEMBlocked = lockSetting == null ? null : (lockSetting.Value & InterfaceLockSetting.Eem) == InterfaceLockSetting.Eem,
                        SerialBlocked = lockSetting == null ?  null : (lockSetting.Value & InterfaceLockSetting.Serial) == InterfaceLockSetting.Serial,
                        CCIDBlocked = lockSetting == null ?  null : (lockSetting.Value & InterfaceLockSetting.Ccid) == InterfaceLockSetting.Ccid,
                        BluetoothBlocked =  lockSetting == null ?  null : (lockSetting.Value & InterfaceLockSetting.Bluetooth) == InterfaceLockSetting.Bluetooth,
                        KeyboardBlocked = lockSetting == null ?  null : (lockSetting.Value & InterfaceLockSetting.Keyboard) == InterfaceLockSetting.Keyboard,
                        ConfigCardBlocked = lockSetting == null ?  null : (lockSetting.Value & InterfaceLockSetting.ConfigCard) == InterfaceLockSetting.ConfigCard,
                        PasswordReadBlocked = passReadDisabled,
                        PasswordLength = minPassLen,
                        ExtendedPasswordCapabilitiesSupported = extPassSupport
                    };
                }
            }
        }
    }
}
