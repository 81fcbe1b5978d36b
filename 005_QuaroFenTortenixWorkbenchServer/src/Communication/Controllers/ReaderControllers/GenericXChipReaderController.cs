/*
 * Exposes GenericXChip readers directly on BaseReaderServiceController under their own route and
 * adds no actions; the constructor forwards the reader service and a logger typed to this
 * controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/GenericXChip")]
    public class GenericXChipReaderController : BaseReaderServiceController
    {
        public GenericXChipReaderController(IReadersService readersService, ILogger<GenericXChipReaderController> logger) : base(readersService, logger)
        {
        }
    }
}
