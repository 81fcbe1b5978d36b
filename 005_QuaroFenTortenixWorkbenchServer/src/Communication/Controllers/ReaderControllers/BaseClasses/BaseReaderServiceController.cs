/*
 * Resolves reader and keyboard-wedge view models for derived controllers through the injected
 * readers service, by GUID or by serial number, and casts each result to the type the caller asks
 * for. Every helper throws ViewModelNotFoundException both when nothing is found and when the
 * found model has the wrong type.
 */
using System;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;

public abstract class BaseReaderServiceController : CommonController
{
    /// <summary>
    /// Set once in the constructor and never null afterwards, so the helpers below need no null
    /// check of their own.
    /// </summary>
    protected readonly IReadersService ReadersService;

    protected BaseReaderServiceController(IReadersService readersService, ILogger logger) : base(logger)
    {
        ReadersService = readersService ?? throw new ArgumentNullException(nameof(readersService));
    }

    protected T GetReaderViewModelFromGuid<T>(string guid) where T : IReaderViewModel
    {
        var viewModel = ReadersService.GetReaderViewModel(guid);
        // The type pattern also fails on null, so an unknown ID and a mismatched type reach the
        // same throw.
        if (viewModel is T model)
        {
            return model;
        }

        throw new ViewModelNotFoundException("Could not found view model with ID: " + guid);
    }

    protected T GetReaderViewModelFromSerialNumber<T>(string serialNumber) where T : IReaderViewModel
    {
        // Only the first reader with an equal serial number is tested; if it is not a T, this
        // throws even when a later reader would match.
        var viewModel = ReadersService.Readers.FirstOrDefault(r => r.SerialNumber == serialNumber);
        if (viewModel is T model)
        {
            return model;
        }

        throw new ViewModelNotFoundException("Could not found view model with Serial number: " + serialNumber);
    }

    protected T GetKeyboardWedgeViewModelFromGuid<T>(string guid) where T : IKeyboardWedgeViewModel
    {
        var viewModel = ReadersService.GetKeyboardWedgeViewModel(guid);
        if (viewModel is T model)
        {
            return model;
        }

        throw new ViewModelNotFoundException("Could not found view model with ID: " + guid);
    }
}
