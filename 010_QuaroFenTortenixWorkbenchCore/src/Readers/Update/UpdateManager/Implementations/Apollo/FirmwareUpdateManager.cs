/*
 * Uploads a firmware image to a reader and waits for it to flash, for either the core firmware or
 * the BLE firmware. UpdateFirmware opens the channel, logs in when a stored password exists, and
 * saves the current configuration for core firmware only. It then runs the inherited start, load
 * and finish steps before waiting for the reader to drop off and come back. During that wait a
 * one-second timer turns elapsed time into estimated progress, and the total bar gives 75 percent
 * to upload and 25 percent to flashing. Once the model check passes, the channel is closed whether
 * or not the update succeeds.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.Firmware;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.HidCommunication.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManagers.Base;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using WorkbenchCore.Utilities;
using NLog;
using System;
using System.IO;
using System.Threading;
using Timer = System.Timers.Timer;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager.Implementations.Apollo
{
    internal class FirmwareUpdateManager : BaseApolloUpdateManager, IFirmwareUpdateManager
    {
        #region Private Constants

        // timeout for the reader to disappear and reappear while flashing (in ms)
        private const int FlashTimeout = 60000;

        /// <summary>
        /// This is the denominator for core flash progress. The timer is capped at this value, so
        /// the phase shows full after 30 s even if the reader has not yet come back.
        /// </summary>
        private const long EstimatedFlashingTime = 30000;
        /// <summary>
        /// For BLE this is not just an estimate: the wait sleeps for exactly this long before
        /// sending the apply request.
        /// </summary>
        private const long EstimatedBleFlashingTime = 20000;

        /// <summary>
        /// The two fractions add up to 1, but the flashing callback adds a literal 75 rather than
        /// deriving it from UploadingPhaseTimeFraction, so both must change together.
        /// </summary>
        private const float UploadingPhaseTimeFraction = 0.75f;
        private const float FlashingPhaseTimeFraction = 0.25f;

        #endregion Private Constants

        #region Private Fields

        private readonly ILogger _logger;

        #endregion Private Fields

        #region Public Constructors

        public FirmwareUpdateManager(IReadersService readersService, IDiagnosticLogger diagnosticLogger, ISecretsStore secretsStore)
            : base(readersService, diagnosticLogger, secretsStore)
        {
            _logger = diagnosticLogger.GetLogger<FirmwareUpdateManager>();
        }
        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// The cancellation token reaches only LoadUpgradeData, so flashing and the waits cannot be
        /// cancelled. An upgrade type other than Firmware or BleFirmware reports no phase and skips
        /// the flash wait, but still runs start, load and finish.
        /// </summary>
        public void UpdateFirmware(IReaderModel readerModel,
            Stream source,
            CancellationToken cancellationToken,
            IActionProgress progressReporter,
            UpgradeType upgradeType = UpgradeType.Firmware)
        {
            _logger.Info($"Firmware update procedure started - reader: {readerModel.Name}");

            var (uploadingProgress, flashingProgress) = PrepareProgressCallbacks(progressReporter);

            // This check sits outside the try, so an unsupported model throws before any channel
            // is opened and the finally block does not run.
            if (!(readerModel is BaseReaderModel baseReaderModel))
            {
                throw new ReaderUpdateException("Unsupported reader model");
            }

            try
            {
                switch (upgradeType)
                {
                    case UpgradeType.Firmware:
                        progressReporter.ReportPhaseStarted(UpdatePhase.CoreFirmware);
                        break;

                    case UpgradeType.BleFirmware:
                        progressReporter.ReportPhaseStarted(UpdatePhase.BleFirmware);
                        break;

                    default:
                        break;
                }

                OpenCommunicationChannel(baseReaderModel);

                if (IsPasswordAvailable(baseReaderModel, baseReaderModel.SerialNumber))
                {
                    LoginUsingStoredPassword(baseReaderModel, baseReaderModel.SerialNumber);
                }

                // Only core firmware saves the configuration first; a failure here aborts before
                // the upgrade starts.
                if (upgradeType == UpgradeType.Firmware)
                {
                    StoreCurrentConfiguration(baseReaderModel);
                }

                StartUpgradeProcedure(baseReaderModel);

                LoadUpgradeData(baseReaderModel, source, cancellationToken, uploadingProgress);

                FinishUpgradeProcedure(baseReaderModel, upgradeType);

                switch (upgradeType)
                {
                    case UpgradeType.Firmware:
                        progressReporter.ReportPhaseStarted(UpdatePhase.CoreFirmwareFlash);
                        WaitForReaderToBeFlashed(baseReaderModel, flashingProgress);
                        break;

                    case UpgradeType.BleFirmware:
                        progressReporter.ReportPhaseStarted(UpdatePhase.BleFirmwareFlash);
                        WaitForBleToBeFlashed(baseReaderModel, flashingProgress);
                        break;

                    default:
                        break;
                }

                // The reader re-enumerated while flashing, so the channel is reopened before
                // logging in again. Without a stored password it is not reopened.
                if (IsPasswordAvailable(baseReaderModel, baseReaderModel.SerialNumber))
                {
                    OpenCommunicationChannel(baseReaderModel);
                    LoginUsingStoredPassword(baseReaderModel, baseReaderModel.SerialNumber);
                }
            }
            catch (ReaderUpdateException ex)
            {
                _logger.Error($"Firmware update procedure failed. Firmware upgrade type: {upgradeType} - reason: {ex.Message}");
                // Rethrown unchanged; other exceptions from the try block are wrapped below with
                // the original as inner exception.
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error($"Firmware update procedure failed. Firmware upgrade type: {upgradeType} - reason: {ex.Message}");
                throw new ReaderUpdateException(ex.Message, ex);
            }
            finally
            {
                // Runs on success too, so the channel reopened for the post-flash login is closed
                // before the success log.
                CloseCommunicationChannel(baseReaderModel);
            }
            _logger.Info($"Firmware update procedure finished successfully - reader: {readerModel.Name}. Firmware upgrade type: {upgradeType}");
        }

        /// <summary>
        /// Uses ValidateResponseStatusWord, so a 0x6A80 reply raises ReaderDowngradeException here
        /// and any other non-0x9000 reply raises ReaderUpdateException.
        /// </summary>
        private void StoreCurrentConfiguration(BaseReaderModel baseReaderModel)
        {
            var applyWithoutResetRequest = baseReaderModel.ReaderApi.RequestsFactory.CreateApplySettingsWithoutResetRequest();
            baseReaderModel.ReaderApi.SendRequest(applyWithoutResetRequest);
            var response = applyWithoutResetRequest.CheckAndDecodeResponse();
            ValidateResponseStatusWord(response, "Failed to store current configuration before update.");
        }

        private (Progress<PercentageProgress<long>> UploadingProgress, Progress<PercentageProgress<long>> FlashingProgress) PrepareProgressCallbacks(IActionProgress progressReporter)
        {
            // One object with a maximum of 100 is shared and changed by both callbacks, so the
            // total is always a value out of 100.
            var totalProgress = new PercentageProgress<long>(100);

            var uploadingProgress = new Progress<PercentageProgress<long>>(progress =>
                {
                    progressReporter.ReportPhaseProgress(UpdatePhase.CoreFirmware, progress);
                    // Example: 60 percent uploaded gives 60 * 0.75 = 45 total.
                    totalProgress.Value = (long)(progress.PercentageCompletion * UploadingPhaseTimeFraction);
                    progressReporter.ReportTotalProgress(totalProgress);
                });

            var flashingProgress = new Progress<PercentageProgress<long>>(progress =>
                {
                    progressReporter.ReportPhaseProgress(UpdatePhase.CoreFirmwareFlash, progress);
                    // Example: 40 percent flashed gives 75 + 40 * 0.25 = 85 total, and 100 percent
                    // gives 100.
                    totalProgress.Value = (long)(75 + progress.PercentageCompletion * FlashingPhaseTimeFraction);
                    progressReporter.ReportTotalProgress(totalProgress);
                });

            return (uploadingProgress, flashingProgress);
        }

        /// <summary>
        /// Blocks the calling thread for the full estimate while the timer reports elapsed time. It
        /// then sends an apply-settings request and waits up to FlashTimeout for the reader to
        /// disappear, and again for it to reappear.
        /// </summary>
        private void WaitForBleToBeFlashed(BaseReaderModel readerModel, IProgress<PercentageProgress<long>> progress)
        {
            var percentageProgress = new PercentageProgress<long>(EstimatedBleFlashingTime);
            var startTime = DateTime.Now;
            using (var timer = new Timer(1000))
            {
                timer.Elapsed += (sender, eventArgs) =>
                {
                    // Ticks arrive on a thread-pool thread. Elapsed milliseconds are capped at the
                    // estimate, so a late tick never goes past 100 percent.
                    percentageProgress.Value = Math.Min((long)(eventArgs.SignalTime - startTime).TotalMilliseconds, EstimatedBleFlashingTime);
                    progress.Report(percentageProgress);
                };
                timer.Start();
                Thread.Sleep(TimeSpan.FromMilliseconds(EstimatedBleFlashingTime));
                percentageProgress.Value = EstimatedBleFlashingTime;
                progress.Report(percentageProgress);

                var applySettingsRequest = readerModel.ReaderApi.RequestsFactory.CreateApplySettingsRequest();
                readerModel.ReaderApi.SendRequest(applySettingsRequest);

                // The || short-circuits, so if the reader never disappears the appear wait is
                // skipped and the failure is thrown at once.
                if (!ReadersService.WaitForReaderToDisappear(readerModel.SerialNumber, FlashTimeout) ||
                    !ReadersService.WaitForReaderToAppear(readerModel.SerialNumber, FlashTimeout, out var foundReader))
                {
                    throw new ReaderUpdateException("The device has not been flashed");
                }
            }
        }
        /// <summary>
        /// Unlike the BLE wait, completion here is decided by the reader reappearing, not by the
        /// estimate; the timer only drives the bar in the meantime.
        /// </summary>
        private void WaitForReaderToBeFlashed(BaseReaderModel readerModel, IProgress<PercentageProgress<long>> progress)
        {
            var percentageProgress = new PercentageProgress<long>(EstimatedFlashingTime);
            var startTime = DateTime.Now;

            using (var timer = new Timer(1000))
            {
                timer.Elapsed += (sender, eventArgs) =>
                {
                    percentageProgress.Value = Math.Min((long)(eventArgs.SignalTime - startTime).TotalMilliseconds, EstimatedFlashingTime);
                    progress.Report(percentageProgress);
                };
                timer.Start();

                // Example: a reader back after 42 s shows 100 percent of the phase from 30 s
                // onward, then gets a final report once it is found.
                if (!ReadersService.WaitForReaderToDisappear(readerModel.SerialNumber, FlashTimeout) ||
                    !ReadersService.WaitForReaderToAppear(readerModel.SerialNumber, FlashTimeout, out var foundReader))
                {
                    // Throwing here leaves the using block, which disposes the timer without a
                    // final 100 percent report.
                    throw new ReaderUpdateException("The device has not been flashed");
                }

                timer.Stop();
                percentageProgress.Value = EstimatedFlashingTime;
                progress.Report(percentageProgress);
            }
        }
    }
}
#endregion Public Methods
