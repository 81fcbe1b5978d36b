/*
 * Routes one reader model to the shared Apollo password-reader controller. All endpoints are
 * inherited from CommonApolloReaderPasswordController; this type declares only the URL prefix and
 * a constructor that passes its dependencies through without storing or checking any of them.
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
/// Inherited actions resolve under api/readers/OK5127Core plus their own route templates.
/// </summary>
[Route("api/readers/OK5127Core")]
public class Ok5127CoreReaderController : CommonApolloReaderPasswordController
{
    /// <summary>
    /// The twelve injected dependencies are forwarded unchanged to the base in the order its
    /// constructor declares them, so the base controls all validation and use.
    /// </summary>
    public Ok5127CoreReaderController(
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
