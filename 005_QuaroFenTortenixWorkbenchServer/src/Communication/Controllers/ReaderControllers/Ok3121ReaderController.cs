/*
 * Exposes OK3121 readers under their own route, inheriting all behaviour from
 * Ok5X22ReaderController; the constructor only forwards the reader service and a logger typed to
 * this controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK3121")]
    public class Ok3121ReaderController : Ok5X22ReaderController
    {
        public Ok3121ReaderController(IReadersService readersService, ILogger<Ok3121ReaderController> logger) : base(readersService, logger)
        {
        }
    }
}
