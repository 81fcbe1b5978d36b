/*
 * Exposes the OkXX21ReaderController endpoints under the api/readers/OK6121 prefix, forwarding
 * only a readers service and a typed logger.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers;

[Route("api/readers/OK6121")]
public class Ok6121ReaderController : OkXX21ReaderController
{
    public Ok6121ReaderController(
        IReadersService readersService,
        ILogger<Ok6121ReaderController> logger)
        : base(readersService, logger)
    {
    }
}
