/*
 * Exposes HTTP endpoints shared by a reader family: factory reset, applying settings and reading
 * diagnostic data. Each action resolves a view model from the reader id and hands it to a static
 * helper, which locks the view model and wraps a single call in a RaiiAdapter given Connect and
 * Disconnect. Any exception is turned into a reply by the base controller's
 * GetExceptionActionResult, so a successful action returns a bare Ok or the diagnostic view.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using System;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses
{

    /// <summary>
    /// Built on BaseReaderServiceController, which supplies the reader lookup and the
    /// exception-to-result mapping used by every action.
    /// </summary>
    public abstract class CommonAviatorReaderController : BaseReaderServiceController
    {
        protected CommonAviatorReaderController(IReadersService readersService, ILogger logger) : base(readersService, logger)
        {
        }

        [HttpPost, Route("restoreFactoryDefaults")]
        public IActionResult RestoreFactoryDefaults(string readerId)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorReaderViewModel>(readerId);
                SendRestorFactoryDefaultsCommand(viewModel);
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <summary>
        /// The lock makes requests on the same view model instance take turns across connect, reset
        /// and disconnect.
        /// </summary>
        static private void SendRestorFactoryDefaultsCommand(ICommonAviatorReaderViewModel viewModel)
        {
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    viewModel.RestoryFactoryDefaults();
                }
            }
        }

        [HttpPost, Route("applySettings")]
        public IActionResult ApplySettings(string readerId)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorReaderViewModel>(readerId);
                SendApplySettingsCommand(viewModel);
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <summary>
        /// Same lock and connection pattern as the reset; the only device call is
        /// ApplySettings(true).
        /// </summary>
        static private void SendApplySettingsCommand(ICommonAviatorReaderViewModel viewModel)
        {
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    viewModel.ApplySettings(true);
                }
            }
        }

        /// <summary>
        /// The diagnostic view is built while the reader is connected and returned as the response
        /// body.
        /// </summary>
        [HttpGet, Route("readerDiagnostic")]
        public IActionResult GetReaderDiagnostic(string readerId)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorReaderViewModel>(readerId);

                var result = GetCommonReaderDiagnosticData(viewModel);

                return Ok(result);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        private static CommonAviatorReaderDiagnosticView GetCommonReaderDiagnosticData(ICommonAviatorReaderViewModel viewModel)
        {
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    // Zero becomes "n/a"; any other value is written as 0x plus uppercase hex
                    // padded to at least four digits, so 5427 becomes "0x1533" and 0x1A2 becomes
                    // "0x01A2".
                    var productId = viewModel.ProductId != 0 ? $"0x{viewModel.ProductId:X4}" : "n/a";
                    var vendorId = viewModel.VendorId != 0 ? $"0x{viewModel.VendorId:X4}" : "n/a";
                    return new CommonAviatorReaderDiagnosticView
                    {
                        FirmwareLabel = viewModel.FirmwareLabel,
                        VendorName = viewModel.VendorName,
                        ProductName = viewModel.ProductName,
                        ProductPlatform = viewModel.ProductPlatform,
                        SerialNumber = viewModel.SerialNumber,
                        CommunicationChannel = viewModel.CommunicationChannelDescription,
                        FirmwareVersion = viewModel.FirmwareVersion,
                        HardwareVersion = viewModel.HardwareVersion,

                        ProductId = productId,
                        VendorId = vendorId,
                    };
                }
            }
        }
    }
}
