/*
 * Handles settings for an OK5027 reader in keyboard-wedge mode. Both actions first resolve the
 * keyboard-wedge view model from readerId, and any exception raised by that lookup or by the later
 * work is turned into GetExceptionActionResult's response. Reading reports Kbw as the operating
 * mode. Writing acts only when some other mode is requested, in which case it calls the base's
 * SwitchToCcid.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    [Route("api/readers/OK5027Kbw")]
    public class Ok5027KeyboardWedgeController: CommonKeyboardWedgeController
    {       
        public Ok5027KeyboardWedgeController(Core.Readers.IReadersService readersService, IReadersService coreReadersService,
            IDeviceModeSwitcher deviceModeSwitcher, IHumanInterfaceDeviceService hidDeviceService, ILogger<Ok5027KeyboardWedgeController> logger) : base(readersService, coreReadersService, deviceModeSwitcher, hidDeviceService, logger)
        {}

        [HttpGet]
        [Route("readerSettings")]
        public IActionResult GetReaderSettings(string readerId)
        {
            try
            {
                // Resolving the view model is kept inside the try block, so a failed lookup
                // produces an error result instead of an unhandled exception.
                var viewModel = GetKeyboardWedgeViewModelFromGuid<IKeyboardWedgeViewModel>(readerId);
                var readerSettingsData = GetReaderSettingsData(viewModel);
                return Ok(readerSettingsData);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <summary>
        /// Ignores the view model and returns a fixed Kbw mode on every call.
        /// </summary>
        private CommonKeyboardWedgeSettingsView GetReaderSettingsData(IKeyboardWedgeViewModel viewModel)
        {
            return new CommonKeyboardWedgeSettingsView {OperatingMode = DeviceMode.Kbw};
        }

        [HttpPost]
        [Route("readerSettings")]
        public IActionResult SetReaderSettings(string readerId,
            [FromBody] CommonKeyboardWedgeSettingsView readerSettingsData)
        {
            try
            {
                var viewModel = GetKeyboardWedgeViewModelFromGuid<IKeyboardWedgeViewModel>(readerId);
                SetReaderSettingsData(viewModel, readerSettingsData);
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <summary>
        /// Only OperatingMode is read. Any value other than Kbw triggers SwitchToCcid, so
        /// requesting Kbw does nothing yet still returns 200 OK. A null body throws
        /// NullReferenceException here, and the caller's catch turns it into an error result.
        /// </summary>
        private void SetReaderSettingsData(IKeyboardWedgeViewModel viewModel, CommonKeyboardWedgeSettingsView readerSettingsData)
        {
            if (readerSettingsData.OperatingMode != DeviceMode.Kbw)
            {
                SwitchToCcid(viewModel);
            }
        }
    }
}
