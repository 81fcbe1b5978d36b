/*
 * Exposes api/readers/list, which returns one combined list of the readers and keyboard wedges the
 * readers service currently holds. Both kinds are projected into the same ReaderInfoView with Id,
 * SerialNumber, Name and Type. The file also declares ViewModelNotFoundException with the usual
 * set of exception constructors.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers
{
    [Route("api/readers")]
    public class ReaderStatusNotificationController : Controller
    {
        private readonly IReadersService _readersService;
        private readonly ILogger _logger;

        public ReaderStatusNotificationController(
            IReadersService readersService,
            ILogger<ReaderStatusNotificationController> logger)
        {
            _readersService = readersService ?? throw new ArgumentNullException(nameof(readersService)); ;
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Lists all currently connected devices.
        /// </summary>
        /// <response code="200">Request successful.</response>
        /// <response code="500">Internal error.</response>
        
        [HttpGet]
        [Route("list")]
        public IActionResult GetReadersList()
        {
            try
            {
                // Readers come first and keyboard wedges follow through Concat; entries are not
                // merged, so a device present in both collections would appear twice.
                var deviceList = new ReadersListView
                {
                    ReaderInfoViews =
                        _readersService.Readers
                        .Select(reader =>
                            new ReaderInfoView
                            {
                                Id = reader.Id,
                                SerialNumber = reader.SerialNumber,
                                Name = reader.Name,
                                Type = reader.Type
                            })
                        .Concat(_readersService.KeyboardWedges
                        .Select(kbw =>
                            new ReaderInfoView
                            {
                                Id = kbw.Id,
                                SerialNumber = kbw.SerialNumber,
                                Name = kbw.Name,
                                Type = kbw.Type
                            }))
                };

                return Ok(deviceList);
            }
            catch (Exception ex)
            {
                // The exception message doubles as the log text, and the client receives a bare
                // 500 without details.
                _logger.LogError(ex, ex.Message);
                return new StatusCodeResult(StatusCodes.Status500InternalServerError);
            }
        }
    }

    /// <summary>
    /// Serializable exception with four constructors; the SerializationInfo constructor lets a
    /// serialized instance be rebuilt through the base Exception constructor.
    /// </summary>
    [Serializable]
    internal class ViewModelNotFoundException : Exception
    {
        public ViewModelNotFoundException()
        {
        }

        public ViewModelNotFoundException(string message) : base(message)
        {
        }

        public ViewModelNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base (serializationInfo, streamingContext)
        {
        }

        public ViewModelNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
