/*
 * Exposes OK5122 dual contactless readers under their own route, inheriting all behaviour from
 * Ok5X22CLReaderController; the constructor only forwards the reader service and a logger typed to
 * this controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK5122DualCL")]
    public class Ok5122CLDualReaderController : Ok5X22CLReaderController
    {
        public Ok5122CLDualReaderController(IReadersService readersService, ILogger<Ok5122CLDualReaderController> logger) : base(readersService, logger)
        {
        }

    }
}
