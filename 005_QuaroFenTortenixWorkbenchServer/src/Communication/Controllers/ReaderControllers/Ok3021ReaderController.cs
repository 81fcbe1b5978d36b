/*
 * Exposes OK3021 readers under their own route and declares no actions, so every endpoint is
 * inherited from OkXX21ReaderController; the constructor forwards the reader service and a typed
 * logger.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK3021")]
    public class Ok3021ReaderController : OkXX21ReaderController
    {
        public Ok3021ReaderController(IReadersService readersService, ILogger<Ok3021ReaderController> logger) : base(readersService, logger)
        {
        }

    }
}
