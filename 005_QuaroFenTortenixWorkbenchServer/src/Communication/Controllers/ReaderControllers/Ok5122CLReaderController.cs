/*
 * Exposes OK5122CL readers under their own route, inheriting all behaviour from
 * Ok5X22CLReaderController; the constructor only forwards the reader service and a logger typed to
 * this controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK5122CL")]
    public class Ok5122CLReaderController : Ok5X22CLReaderController
    {
        public Ok5122CLReaderController(IReadersService readersService, ILogger<Ok5122CLReaderController> logger) : base(readersService, logger)
        {
        }

    }
}
