/*
 * Publishes the Ok5X22CLReaderController endpoints under the api/readers/OK5422CL prefix, passing
 * only a readers service and a typed logger to the base.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers;

[Route("api/readers/OK5422CL")]
public class Ok5422CLReaderController : Ok5X22CLReaderController
{
    public Ok5422CLReaderController(
        IReadersService readersService,
        ILogger<Ok5422CLReaderController> logger)
        : base(readersService, logger)
    {
    }
}
