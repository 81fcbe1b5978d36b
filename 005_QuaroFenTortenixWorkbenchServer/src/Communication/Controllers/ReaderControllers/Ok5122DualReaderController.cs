/*
 * Exposes OK5122Dual readers under their own route, inheriting all behaviour from
 * Ok5X22ReaderController; the constructor only forwards the reader service and a logger typed to
 * this controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK5122Dual")]
    public class Ok5122DualReaderController : Ok5X22ReaderController
    {
        public Ok5122DualReaderController(IReadersService readersService, ILogger<Ok5122DualReaderController> logger) : base(readersService, logger)
        {
        }

    }
}
