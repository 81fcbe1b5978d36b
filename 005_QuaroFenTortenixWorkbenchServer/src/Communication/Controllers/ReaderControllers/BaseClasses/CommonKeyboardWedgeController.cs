/*
 * Provides the endpoint and helpers shared by keyboard-wedge reader controllers: a diagnostics
 * read that formats the device's identity, and a blocking switch into CCID mode. The switch first
 * arms a wait on the core readers service's ReaderAdded event for the device's serial number. It
 * then asks the mode switcher to change mode and blocks until the matching reader is added or a
 * 15-second cancellation fires. Failures are logged and rethrown to the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Communication.POCOs;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using ThrowIf = QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses
{
    public abstract class CommonKeyboardWedgeController : BaseReaderServiceController
    {
        /// <summary>
        /// Source of the ReaderAdded event that TrackSwitchingToCcidCompletion waits on after a
        /// mode switch.
        /// </summary>
        private readonly QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService _coreReadersService;
        private readonly IDeviceModeSwitcher _deviceModeSwitcher;
        private readonly IHumanInterfaceDeviceService _hidDeviceService;

        protected CommonKeyboardWedgeController(
            Server.Core.Readers.IReadersService readersService, 
            QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService coreReadersService,
            IDeviceModeSwitcher deviceModeSwitcher,
            IHumanInterfaceDeviceService hidDeviceService,
            ILogger logger)
            :base(readersService, logger)
        {
            // Each injected dependency goes through ThrowIf.ArgumentIsNull, and its return value
            // is what gets stored.
            _coreReadersService = ThrowIf.ArgumentIsNull(coreReadersService, nameof(coreReadersService));
            _deviceModeSwitcher = ThrowIf.ArgumentIsNull(deviceModeSwitcher, nameof(deviceModeSwitcher));
            _hidDeviceService = ThrowIf.ArgumentIsNull(hidDeviceService, nameof(hidDeviceService));
        }

        #region Diagnostic information management

        [HttpGet]
        [Route("readerDiagnostic")]
        public IActionResult GetDiagnosticInfo(string readerId)
        {
            try
            {
                var viewModel = GetKeyboardWedgeViewModelFromGuid<IKeyboardWedgeViewModel>(readerId);

                // IDs are shown as 0x plus at least four uppercase hex digits, so a ProductID of
                // 0x1A becomes "0x001A". The vendor name comes from the Manufacturer property.
                var diagnosticInfo = new KeyboardWedgeDiagnosticData
                {
                    ProductId = $"0x{viewModel.ProductID:X4}",
                    VendorId = $"0x{viewModel.VendorID:X4}",
                    SerialNumber = viewModel.SerialNumber,
                    ProductName = viewModel.ProductName,
                    VendorName = viewModel.Manufacturer,
                };

                return Ok(diagnosticInfo);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        protected void SwitchToCcid(IKeyboardWedgeViewModel viewModel)
        {
            try
            {
                // The wait is set up before the switch request, so a ReaderAdded event raised
                // while switching is not missed.
                var task = TrackSwitchingToCcidCompletion(viewModel.SerialNumber, TimeSpan.FromSeconds(15));
                _deviceModeSwitcher.SwitchDeviceMode(viewModel.SerialNumber, DeviceMode.Ccid);
                // Wait blocks the calling thread until the tracking task ends; anything it throws
                // falls into the catch below, which logs it and rethrows the original exception.
                task.Wait();
                Logger.LogInformation("Device " + viewModel.Id + " switched to CCID mode successfully.");
            }
            catch (Exception e)
            {
                Logger.LogError(e.ToString());
                Logger.LogError("Unable to switch device " + viewModel.Id + " to CCID mode.");
                throw;
            }
        }

        protected async Task TrackSwitchingToCcidCompletion(string serialNumber, TimeSpan timeout)
        {
            using (var cancellationSource = new CancellationTokenSource(timeout))
            {
                // Completes on the first added reader whose serial number equals the requested one
                // ignoring case, so "ab12" matches "AB12". ConfigureAwait(false) keeps the
                // continuation off any captured context, which matters because SwitchToCcid blocks
                // on this task with Wait.
                await TaskUtilities.WrapEventToTask<IReaderModel>(
                    handler => _coreReadersService.ReaderAdded += handler,
                    handler => _coreReadersService.ReaderAdded -= handler,
                    cancellationSource.Token,
                    model => string.Equals(model.SerialNumber, serialNumber, StringComparison.OrdinalIgnoreCase)).ConfigureAwait(false);
            }
        }
        #endregion
    }
}
