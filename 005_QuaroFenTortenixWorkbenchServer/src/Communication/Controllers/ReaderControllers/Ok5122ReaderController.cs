/*
 * Exposes OK5122 readers under their own route, inheriting all behaviour from
 * Ok5X22ReaderController; the constructor only forwards the reader service and a logger typed to
 * this controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK5122")]
    public class Ok5122ReaderController : Ok5X22ReaderController
    {
        public Ok5122ReaderController(IReadersService readersService, ILogger<Ok5122ReaderController> logger) : base(readersService, logger)
        {
        }

     }
}
