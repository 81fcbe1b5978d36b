/*
 * Provides one endpoint under api/logs that writes a diagnostic text file to the path given in the
 * request. It opens the file, wraps the stream in a writer made by the injected factory, and
 * writes the request header. Each registered ISystemLogProvider then writes its section in
 * enumeration order, with a blank line after the header and after every section. Success returns
 * 200, and any exception returns 500.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using QuaroFen.Tortenix.Workbench.Server.Communication.POCOs;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers
{
    [Route("api/logs")]
    public class LogsController : Controller
    {
        readonly ISystemLogWritersFactory _systemLogWritersFactory;
        readonly IEnumerable<ISystemLogProvider> _systemLogProviders;
        readonly ILogger _logger;

        public LogsController(
            ISystemLogWritersFactory systemLogWritersFactory,
            IEnumerable<ISystemLogProvider> systemLogProviders,
            ILogger<LogsController> logger)
        {
            _systemLogWritersFactory = systemLogWritersFactory ?? throw new ArgumentNullException(nameof(systemLogWritersFactory));
            _systemLogProviders = systemLogProviders ?? throw new ArgumentNullException(nameof(systemLogProviders));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Gets system log via system log writter and saves it.
        /// </summary>
        /// <response code="200">Request successful.</response>
        /// <response code="500">Internal error.</response>

        [HttpPost]
        [Route("systemLog")]
        public IActionResult CreateSystemLogFile([FromBody]CreateSystemLogFileRequestData request)
        {
            try
            {
                // File.Create creates or overwrites the file, and the nested using blocks dispose
                // the StreamWriter before the FileStream, so buffered text is flushed before the
                // success line below is logged.
                using (FileStream fileStream = System.IO.File.Create(request.Path))
                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    // Write log file with selected system log writter:
                    var systemLogWriter = _systemLogWritersFactory.CreateTextWriter(streamWriter);
                    // Write header:
                    systemLogWriter.WriteLine(request.Header);
                    systemLogWriter.WriteLine();
                    // Write sections:
                    foreach (var provider in _systemLogProviders)
                    {
                        provider.Write(systemLogWriter);
                        systemLogWriter.WriteLine();
                    }
                }

                _logger.LogInformation("System log's been successfully created at " + request.Path);

                return Ok();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without the exception object, and the
                // client gets a bare 500 with no body.
                _logger.LogError("Failed to create system log file; path: " + request.Path + "; reason: " + ex.Message);

                return new StatusCodeResult(StatusCodes.Status500InternalServerError);
            }
        }
    }
}
