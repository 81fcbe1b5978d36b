/*
 * Exposes GenericSC readers under their own route and declares no actions, so every endpoint is
 * inherited from OkXX21ReaderController; the constructor forwards the reader service and a typed
 * logger.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/GenericSC")]
    public class GenericSCReaderController : OkXX21ReaderController
    {
        public GenericSCReaderController(IReadersService readersService, ILogger<GenericSCReaderController> logger)
            : base(readersService, logger)
        {
        }
    }
}
