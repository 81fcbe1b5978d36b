/*
 * Makes the endpoints of Ok5X22ReaderController available under api/readers/OK5422, with a
 * constructor that only forwards a readers service and a typed logger.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers;

[Route("api/readers/OK5422")]
public class Ok5422ReaderController : Ok5X22ReaderController
{
    public Ok5422ReaderController(
        IReadersService readersService,
        ILogger<Ok5422ReaderController> logger)
        : base(readersService, logger)
    {
    }
}
