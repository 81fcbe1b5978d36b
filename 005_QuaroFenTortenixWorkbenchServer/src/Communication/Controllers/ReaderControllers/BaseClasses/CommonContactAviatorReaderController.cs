/*
 * Serves the reader-settings endpoints shared by Aviator contact readers. A request names a reader
 * by id, and the base class resolves it to a contact view model. All work then runs while holding
 * a lock on that view model, inside a using block given Connect and Disconnect callbacks. Reads
 * fill a view created by the derived class's CreateReaderSettingsData, and writes push a posted
 * view back into the view model. Any exception on either path is turned into a response by
 * GetExceptionActionResult.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses
{
    public abstract class CommonContactAviatorReaderController : CommonAviatorReaderController
    {
        /// <summary>
        /// Create <see cref="CommonAviatorContactReaderSettingsView"/> instance that represents a particular Aviator reader 
        /// this <see cref="CommonContactAviatorReaderController"/> instance is responsible for.
        /// </summary>
        protected abstract CommonAviatorContactReaderSettingsView CreateReaderSettingsData();

        protected CommonContactAviatorReaderController(
            IReadersService readersService,
            ILogger logger)
            : base(readersService, logger)
        {
        }
        #region Reader settings management

        [HttpGet]
        [Route("readerSettings")]
        public IActionResult GetReaderSettings(string readerId)
        {
            try
            {
                // Resolution sits inside the try, so whatever it throws for the given id becomes a
                // response through GetExceptionActionResult.
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorContactReaderViewModel>(readerId);

                var readerSettingsData = GetReaderSettingsData(viewModel);
                return Ok(readerSettingsData);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        private CommonAviatorContactReaderSettingsView GetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel)
        {
            // Locking the view model instance serializes this read with the write path below and
            // with any other code that locks the same object, so their Connect/Disconnect scopes
            // on one reader do not overlap.
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    var aviatorContactReaderSettingsView = CreateReaderSettingsData();

                    // The view is passed by ref, so an override may replace it instead of filling
                    // it; the return then hands back whichever instance the override left.
                    InternalGetReaderSettingsData(viewModel, ref aviatorContactReaderSettingsView);
                    return aviatorContactReaderSettingsView;
                }
            }
        }

        protected virtual void InternalGetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel, ref CommonAviatorContactReaderSettingsView readerSettingsData)
        {
            var voltageSequence = viewModel.VoltageSequence;

            readerSettingsData.OperatingMode = viewModel.OperatingMode;
            readerSettingsData.VoltageSequenceView = new VoltageSequenceView
            {
                First = voltageSequence.First,
                Second = voltageSequence.Second,
                Third = voltageSequence.Third,
                IsDeviceDriverResposibleForVoltageSequence = voltageSequence.IsDeviceDriverResposibleForVoltageSequence
            };
        }

        /// <summary>
        /// Resolves the view model and applies the posted view under the same lock and connection
        /// scope. It answers Ok with no body, and failures go through GetExceptionActionResult.
        /// </summary>
        public IActionResult InternalSetReaderSettings(string readerId, CommonAviatorContactReaderSettingsView settingsView)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorContactReaderViewModel>(readerId);
                SetReaderSettingsData(viewModel, ref settingsView);
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        private void SetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel, ref CommonAviatorContactReaderSettingsView readerSettingsData)
        {
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    InternalSetReaderSettingsData(viewModel, ref readerSettingsData);
                }
            }
        }
        protected virtual void InternalSetReaderSettingsData(ICommonAviatorContactReaderViewModel viewModel, ref CommonAviatorContactReaderSettingsView readerSettingsData)
        {
            // The whole voltage sequence is built first: the three levels are copied, and
            // LetDeviceDriverControlVoltageSequence is called when the posted flag is set. A null
            // VoltageSequenceView throws here, before anything is written to the view model.
            var voltageSequence = new VoltageSequence
            {
                First = readerSettingsData.VoltageSequenceView.First,
                Second = readerSettingsData.VoltageSequenceView.Second,
                Third = readerSettingsData.VoltageSequenceView.Third
            };
            if (readerSettingsData.VoltageSequenceView.IsDeviceDriverResposibleForVoltageSequence)
            {
                voltageSequence.LetDeviceDriverControlVoltageSequence();
            }
            // The operating mode is stored before the check, so it changes in every mode, while
            // the voltage sequence is stored only for EmvA. For example, posting a non-EmvA mode
            // with new voltages updates the mode and discards the voltages.
            viewModel.OperatingMode = readerSettingsData.OperatingMode;
            if (readerSettingsData.OperatingMode != OperatingMode.EmvA)
            {
                return;
            }

            viewModel.VoltageSequence = voltageSequence;
        }
        #endregion
    }
}
