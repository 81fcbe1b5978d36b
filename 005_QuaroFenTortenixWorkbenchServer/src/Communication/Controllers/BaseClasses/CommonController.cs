/*
 * Base MVC controller that turns failures and application messages into HTTP results, logging each
 * through the ILogger it shares with subclasses. Exceptions become 404 or 500 responses, messages
 * become an AppMessageView body with a chosen status, and success codes become a 200 response
 * wrapping a BaseView.
 */
using System;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using WorkbenchServer.Communication.Views;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.BaseClasses;

public abstract class CommonController : Controller
{
    protected readonly ILogger Logger;

    protected CommonController(ILogger logger)
    {
        // A null logger fails construction at once with ArgumentNullException rather than later
        // inside a handler.
        Logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    protected IActionResult GetExceptionActionResult(Exception exception)
    {
        Logger.LogWarning(exception, exception.Message);

        // The is check also matches subclasses of ViewModelNotFoundException; every other
        // exception type maps to 500.
        return exception is ViewModelNotFoundException
            ? NotFound()
            : new StatusCodeResult(StatusCodes.Status500InternalServerError);
    }

    protected IActionResult GetApplicationMessage(MessageType type, ErrorCode errorCode, 
        string title, string message, bool automaticallyDisappears, 
        int statusCode = StatusCodes.Status500InternalServerError)
    {
        // Title and message are joined with one space for the log; an undefined enum value throws
        // before any result is built.
        switch (type)
        {
            case MessageType.Information:
                Logger.LogInformation(string.Join(" ", title, message));
                break;
            case MessageType.Warning:
                Logger.LogWarning(string.Join(" ", title, message));
                break;
            case MessageType.Error:
                Logger.LogError(string.Join(" ",title, message));
                break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, @"Invalid message type");
        }

        // Status defaults to 500 even for Information messages, so callers pass statusCode for any
        // other code.
        return new ObjectResult(new AppMessageView
        {
            ErrorCode = errorCode,
            MessageType = type,
            Title = title,
            Message = message,
            AutomaticallyDisappears = automaticallyDisappears
        })
        { StatusCode = statusCode };
    }

    protected OkObjectResult Ok(ErrorCode errorCode)
    {
        return Ok(new BaseView { ErrorCode = errorCode });
    }
}
