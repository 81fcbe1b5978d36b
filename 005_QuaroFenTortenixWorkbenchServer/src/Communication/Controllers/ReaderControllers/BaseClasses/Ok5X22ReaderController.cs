/*
 * Abstract contact reader controller that adds a readerSettings POST endpoint and carries the
 * contact slot enable flag on top of the common contact reader settings. Each hook runs the base
 * mapping first, then copies IsContactSlotEnabled only when both the view model and the settings
 * view have the derived types.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;

public abstract class Ok5X22ReaderController : CommonContactAviatorReaderController
{
    protected Ok5X22ReaderController(IReadersService readersService, ILogger logger)
        : base(readersService, logger) { }

    [HttpPost]
    [Route("readerSettings")]
    public IActionResult SetReaderSettings(string readerId, [FromBody]Ok5X22ReaderSettingsView settingsView)
    {
        return InternalSetReaderSettings(readerId, settingsView);
    }

    protected override void InternalGetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel,
        ref CommonAviatorContactReaderSettingsView readerSettingsData)
    {
        base.InternalGetReaderSettingsData(viewModel, ref readerSettingsData);

        // If either type test fails, for example with a view model lacking IOk5X22ReaderViwModel,
        // the flag is skipped silently and only base fields are filled.
        if (viewModel is IOk5X22ReaderViwModel convertedViwModel
            && readerSettingsData is Ok5X22ReaderSettingsView convertedReaderSettingsData)
        {
            convertedReaderSettingsData.IsContactSlotEnabled = convertedViwModel.IsContactSlotEnabled;
        }
    }

    protected override void InternalSetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel,
        ref CommonAviatorContactReaderSettingsView readerSettingsData)
    {
        base.InternalSetReaderSettingsData(viewModel, ref readerSettingsData);

        if (viewModel is IOk5X22ReaderViwModel convertedViwModel
            && readerSettingsData is Ok5X22ReaderSettingsView convertedReaderSettingsData)
        {
            convertedViwModel.IsContactSlotEnabled = convertedReaderSettingsData.IsContactSlotEnabled;
        }
    }

    /// <summary>
    /// Objects created here pass the Ok5X22ReaderSettingsView type test in the hooks above.
    /// </summary>
    protected override CommonAviatorContactReaderSettingsView CreateReaderSettingsData()
    {
        return new Ok5X22ReaderSettingsView();
    }
}
