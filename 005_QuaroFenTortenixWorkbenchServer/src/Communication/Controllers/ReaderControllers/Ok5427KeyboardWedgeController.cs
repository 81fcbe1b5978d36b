/*
 * Serves the keyboard-wedge settings endpoints of CommonApolloKeyboardWedgeController for one
 * reader model, so readerSettings (GET and POST) and adminReaderSettings (POST) appear under
 * api/readers/OK5427Kbw.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Utilities.ExternalTools;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CoreReadersService = QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers;

[Route("api/readers/OK5427Kbw")]
public class Ok5427KeyboardWedgeController : CommonApolloKeyboardWedgeController
{
    /// <summary>
    /// Forwards all eight injected services unchanged; the base rejects a null environment
    /// provider, EEM connector or feature-reports sender with ArgumentNullException.
    /// </summary>
    public Ok5427KeyboardWedgeController(
        IReadersService readersService,
        CoreReadersService coreReadersService,
        IDeviceModeSwitcher deviceModeSwitcher,
        IHumanInterfaceDeviceService hidDeviceService,
        ILogger<Ok5427KeyboardWedgeController> logger,
        IAppEnvironmentInformationProvider appEnvironmentInformationProvider,
        IApolloEemConnector eemConnector,
        IFeatureReportsSender featureReportsSender)
        : base(readersService, coreReadersService, deviceModeSwitcher, hidDeviceService, logger, appEnvironmentInformationProvider, eemConnector, featureReportsSender)
    {
    }
}
