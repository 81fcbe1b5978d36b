/*
 * Publishes the shared Apollo password-reader endpoints for one reader model under a dedicated URL
 * prefix. Every action comes from CommonApolloReaderPasswordController; this type contributes only
 * the route attribute and a constructor that forwards its dependencies, and it holds no state.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using WorkbenchCore.Utilities;
using CoreReadersService = QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers;

/// <summary>
/// The route attribute sets the prefix api/readers/OK5127IPCModularMini, to which ASP.NET Core adds
/// each inherited action's own route.
/// </summary>
[Route("api/readers/OK5127IPCModularMini")]
public class OK5127IPCModularMiniReaderController : CommonApolloReaderPasswordController
{
    /// <summary>
    /// Twelve injected services, among them a typed SignalR hub context for
    /// ProgressNotificationHub, are handed to the base in the same positional order; nothing is
    /// validated or stored here.
    /// </summary>
    public OK5127IPCModularMiniReaderController(
        IReadersService readersService,
        CoreReadersService coreReadersService,
        IReaderUpdateService readerUpgradeService,
        ILogger<Ok5127Gen1ReaderController> logger,
        IApolloEemConnector eemConnector,
        IHubContext<ProgressNotificationHub, IProgressTrackingClient> hubContext,
        ICardTechnologyDetectionService cardTechnologyDetectionService,
        ISystemInformationProvidersFactory systemInformationProvidersFactory,
        IDeviceModeSwitcher deviceModeSwitcher,
        IKeyboardWedgeService keyboardWedgeService,
        IAppEnvironmentInformationProvider appEnvironmentInformationProvider,
        ISecretsStore secretsStore)
        : base(readersService, coreReadersService, readerUpgradeService, logger, eemConnector, hubContext, cardTechnologyDetectionService, systemInformationProvidersFactory, deviceModeSwitcher, keyboardWedgeService, appEnvironmentInformationProvider, secretsStore)
    {
    }
}
