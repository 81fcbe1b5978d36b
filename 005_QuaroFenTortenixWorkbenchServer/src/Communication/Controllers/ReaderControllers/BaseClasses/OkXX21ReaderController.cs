/*
 * Abstract contact reader controller that adds a readerSettings POST endpoint and maps
 * ExchangeLevel between IOkXX21ReaderViewModel and OkXX21ReaderSettingsView after the base contact
 * settings. Reading copies ExchangeLevel whenever both types match; writing applies it only when
 * the posted operating mode is Emv.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;

public abstract class OkXX21ReaderController : CommonContactAviatorReaderController
{
    protected OkXX21ReaderController(IReadersService readersService, ILogger logger)
        : base(readersService, logger) { }

    [HttpPost]
    [Route("readerSettings")]
    public IActionResult SetReaderSettings(string readerId, [FromBody]OkXX21ReaderSettingsView settingsView)
    {
        return InternalSetReaderSettings(readerId, settingsView);
    }

    protected override void InternalGetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel,
        ref CommonAviatorContactReaderSettingsView readerSettingsData)
    {
        base.InternalGetReaderSettingsData(viewModel, ref readerSettingsData);

        // No operating mode check on reading, so ExchangeLevel is reported in every mode.
        if (viewModel is IOkXX21ReaderViewModel convertedViwModel
            && readerSettingsData is OkXX21ReaderSettingsView convertedReaderSettingsData)
        {
            convertedReaderSettingsData.ExchangeLevel = convertedViwModel.ExchangeLevel;
        }
    }

    protected override void InternalSetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel,
        ref CommonAviatorContactReaderSettingsView readerSettingsData)
    {
        base.InternalSetReaderSettingsData(viewModel, ref readerSettingsData);

        // The check reads the posted view's mode after the base setter has run; for any non-Emv
        // mode the posted ExchangeLevel is ignored and the view model keeps its previous level.
        if (readerSettingsData.OperatingMode != OperatingMode.Emv)
        {
            return;
        }

        if (viewModel is IOkXX21ReaderViewModel convertedViwModel
            && readerSettingsData is OkXX21ReaderSettingsView convertedReaderSettingsData)
        {
            convertedViwModel.ExchangeLevel = convertedReaderSettingsData.ExchangeLevel;
        }
    }

    /// <summary>
    /// Objects made here pass the OkXX21ReaderSettingsView type tests in both hooks.
    /// </summary>
    protected override CommonAviatorContactReaderSettingsView CreateReaderSettingsData()
    {
        return new OkXX21ReaderSettingsView();
    }
}
