/*
 * Exposes an HTTP endpoint that shuts the server down. A POST to api/application/end logs the
 * request and asks the host lifetime to stop the application. The endpoint then returns 200 OK.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers
{
    [Route("api/application")]
    public class ApplicationController : Controller
    {
        private readonly ILogger _logger;
        private readonly IHostApplicationLifetime _lifetimeManager;

        public ApplicationController(IHostApplicationLifetime applicationLifetime, ILogger<ApplicationController> logger)
        {
            _lifetimeManager = ThrowIf.ArgumentIsNull(applicationLifetime, nameof(applicationLifetime));
            _logger = ThrowIf.ArgumentIsNull(logger, nameof(logger));
        }

        [HttpPost, Route("end")]
        public IActionResult ExecuteGracefulShutdown()
        {
            _logger.LogInformation($"Request to perform graceful shutdown recived.");
            // StopApplication only signals the host to begin stopping, so the Ok result below is
            // still produced for this request.
            _lifetimeManager.StopApplication();
            return Ok();
        }
    }
}
