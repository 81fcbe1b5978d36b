/*
 * Exposes CherrySmartTerminalxx88 readers under their own route and adds no members, so all
 * behaviour comes from OkXX21ReaderController; the constructor only forwards the reader service
 * and a logger typed to this controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/CherrySmartTerminalxx88")]
    public class CherrySmartTerminalxx88ReaderController : OkXX21ReaderController
    {
        public CherrySmartTerminalxx88ReaderController(IReadersService readersService, ILogger<CherrySmartTerminalxx88ReaderController> logger) : base(readersService, logger)
        {
        }
    }
}
