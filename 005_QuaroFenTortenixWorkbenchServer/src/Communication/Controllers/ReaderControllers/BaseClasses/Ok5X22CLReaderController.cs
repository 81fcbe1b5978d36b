/*
 * Abstract contactless reader controller that adds POST endpoints for reader and card settings and
 * maps card technology settings between the reader view model and
 * CommonAviatorContactlessCardSettingsView. Both endpoints hand the bound body to the inherited
 * Internal setters. The overridden get and set hooks copy iClass, ISO 14443 type A and type B
 * settings through the inherited helper methods, one helper for each configuration module
 * interface the view model implements.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;

public abstract class Ok5X22CLReaderController : CommonContactlessAviatorReaderController
{
    protected Ok5X22CLReaderController(IReadersService readersService, ILogger logger)
        : base(readersService, logger) { }

    /// <summary>
    /// The route template is relative to the controller's route; the body binds to the common
    /// settings view, not a derived one.
    /// </summary>
    [HttpPost]
    [Route("readerSettings")]
    public IActionResult SetReaderSettings(string readerId,
        [FromBody] CommonAviatorContactlessReaderSettingsView settingsView)
    {
        return InternalSetReaderSettings(readerId, settingsView);
    }

    [HttpPost]
    [Route("cardSettings")]
    public IActionResult SetCardSettings(string readerId,
        [FromBody] CommonAviatorContactlessCardSettingsView cardSettingsData)
    {
        return InternalSetCardSettings(readerId, cardSettingsData);
    }

    protected override void InternalGetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel,
        ref CommonAviatorContactlessCardSettingsView cardSettingsData)
    {
        // The checks are independent, not else-if, so a view model implementing several module
        // interfaces gets each section copied into the same view; one implementing none leaves the
        // view unchanged.
        if (viewModel is IiClassCardConfigurationModule iClassCardConfigurationModule)
        {
            GetIClassCardSettingsData(iClassCardConfigurationModule, ref cardSettingsData);
        }

        if (viewModel is IIso14443AConfigurationModule iso14443ACardConfigurationModule)
        {
            GetIso14443ACardSettingsData(iso14443ACardConfigurationModule, ref cardSettingsData);
        }

        if (viewModel is IIso14443BConfigurationModule iso14443BCardConfigurationModule)
        {
            GetIso14443BCardSettingsData(iso14443BCardConfigurationModule, ref cardSettingsData);
        }
    }

    protected override void InternalSetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel,
        ref CommonAviatorContactlessCardSettingsView cardSettingsData)
    {
        // Same independent checks as the getter, applied in the direction from view to view model.
        if (viewModel is IiClassCardConfigurationModule iClassCardConfigurationModule)
        {
            SetIClassCardSettingsData(iClassCardConfigurationModule, ref cardSettingsData);
        }

        if (viewModel is IIso14443AConfigurationModule iso14443ACardConfigurationModule)
        {
            SetIso14443ACardSettingsData(iso14443ACardConfigurationModule, ref cardSettingsData);
        }

        if (viewModel is IIso14443BConfigurationModule iso14443BCardConfigurationModule)
        {
            SetIso14443BCardSettingsData(iso14443BCardConfigurationModule, ref cardSettingsData);
        }
    }

    /// <summary>
    /// Both factories return the plain common views; unlike the contact controllers, no derived
    /// view is introduced here.
    /// </summary>
    protected override CommonAviatorContactlessReaderSettingsView CreateReaderSettingsData()
    {
        return new CommonAviatorContactlessReaderSettingsView();
    }

    protected override CommonAviatorContactlessCardSettingsView CreateCardSettingsData()
    {
        return new CommonAviatorContactlessCardSettingsView();
    }
}
