/*
 * Logs a client into a password-protected reader and returns the identifier the reader has
 * afterwards. Login connects to the reader's view model under a lock and sends the password. It
 * then restarts the core reader service and waits up to five seconds for a reader with the same
 * serial number to appear again. Only once that reader is back is the password saved in the
 * secrets store under its serial number, and the Id of the newly looked-up view model is returned.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.POCOs;
using QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using WorkbenchCore.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    /// <summary>
    /// Actions below resolve under this prefix, for example POST api/readers/LoggableApollo/login.
    /// </summary>
    [Route("api/readers/LoggableApollo")]
    public class ApolloLoginController : CommonApolloReaderPasswordController
    {
        /// <summary>
        /// The unqualified reader service, kept to restart it and to wait for the reader to come
        /// back after login.
        /// </summary>
        private readonly IReadersService _coreReadersService;
        /// <summary>
        /// Receives the password only after a login has fully succeeded.
        /// </summary>
        private readonly ISecretsStore _secretsStore;

        /// <summary>
        /// Core.Readers.IReadersService and the unqualified IReadersService are different types;
        /// both are forwarded to the base, together with the secrets store.
        /// </summary>
        public ApolloLoginController(Core.Readers.IReadersService readersService, IReadersService coreReadersService, IReaderUpdateService readerUpgradeService, ILogger<CommonApolloReaderController> logger, IApolloEemConnector eemConnector, IHubContext<ProgressNotificationHub, IProgressTrackingClient> hubContext, ICardTechnologyDetectionService cardTechnologyDetectionService, ISystemInformationProvidersFactory sysInfoProviderFactory, IDeviceModeSwitcher deviceModeSwitcher, IKeyboardWedgeService keyboardWedgeService, IAppEnvironmentInformationProvider appEnvironmentInformationProvider, ISecretsStore secretsStore)
            : base(readersService, coreReadersService, readerUpgradeService, logger, eemConnector, hubContext, cardTechnologyDetectionService, sysInfoProviderFactory, deviceModeSwitcher, keyboardWedgeService, appEnvironmentInformationProvider, secretsStore)
        {
            _coreReadersService = coreReadersService;
            _secretsStore = secretsStore;
        }

        [HttpPost]
        [Route("login")]
        public IActionResult Login(string readerId, [FromBody] Login login)
        {
            var viewModel = GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId);
            // Serialises concurrent requests on the same view model, so two logins cannot
            // interleave their Connect, Login and Disconnect steps.
            lock (viewModel)
            {
                // The using statement disposes the adapter when the try block is left, whether by
                // success, by the early return in the catch or by an exception that is not caught
                // here.
                var raii = new RaiiAdapter<ICommonApolloReaderViewModel>(viewModel, vmSelf => vmSelf.Connect(), vmSelf => vmSelf.Disconnect());
                using (raii)
                    try
                    {
                        viewModel.Login(login.Password);
                        Logger.LogDebug("Login successful");
                    }
                    catch (Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions.SecurityConditionNotSatisfiedException e)
                    {
                        // Only this exception becomes an InsufficientPrivileges message with
                        // status 500; any other exception from Login propagates after the adapter
                        // is disposed.
                        Logger.LogError(e, "Security condition not satisfied");
                        return GetApplicationMessage(MessageType.Error, ErrorCode.InsufficientPrivileges, "Login",
                            "Login failed.", true, StatusCodes.Status500InternalServerError);
                    }
            }
            // The serial number is read before the restart because it is the only key used to find
            // the reader again afterwards.
            var serialNumber = viewModel.SerialNumber;

            _coreReadersService.Restart();

            // TimeSpan gives 5000.0 milliseconds, which the cast turns into an int timeout of
            // 5000.
            bool soughtReaderFound = _coreReadersService.WaitForReaderToAppear(serialNumber, (int)TimeSpan.FromSeconds(5).TotalMilliseconds, out IReaderModel updatedReader);
            // On timeout the error is sent with status 200, so callers must inspect the message
            // body, and no password is stored.
            if(!soughtReaderFound) return GetApplicationMessage(MessageType.Error, ErrorCode.ReaderCommunicationError, "Login", $"Failed to retrieve reader with serial number: {viewModel.SerialNumber}  ", true, StatusCodes.Status200OK);

            // The view model is looked up again by serial number, and its Id, not the incoming
            // readerId, is what gets returned.
            var serverReader = GetReaderViewModelFromSerialNumber<ICommonApolloReaderViewModel>(updatedReader.SerialNumber);

            _secretsStore.SetPassword(serverReader.SerialNumber, login.Password);


            return Ok(serverReader.Id);
        }
        [HttpGet]
        [Route("readPassword")]
        public IActionResult ReadPassword(string readerId)
        {
            return new Microsoft.AspNetCore.Mvc.UnauthorizedResult();
        }

    }
}
