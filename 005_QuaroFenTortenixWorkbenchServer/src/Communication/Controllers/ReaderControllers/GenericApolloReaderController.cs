/*
 * Exposes GenericApollo readers under their own route on top of CommonAviatorReaderController and
 * adds no actions; its constructor just passes the reader service and a logger typed to this
 * controller.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/GenericApollo")]
    public class GenericApolloReaderController : CommonAviatorReaderController
    {
        public GenericApolloReaderController(IReadersService readersService, ILogger<GenericApolloReaderController> logger) : base(readersService, logger)
        {
        }
    }
}
