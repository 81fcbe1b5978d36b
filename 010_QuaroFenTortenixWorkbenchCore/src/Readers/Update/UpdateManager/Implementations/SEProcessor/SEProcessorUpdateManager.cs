/*
 * Drives a multi-stage SE Processor update through a reader: the bootloader (optional), then
 * firmware, then assemblies (optional), and finally restores the reader. UpdateSEProcessor first
 * records the reader's protocol state and which optional streams exist. GetSeProcessorDevice then
 * disables those protocols, enables the PC/SC slot, restarts the reader and waits for the slot to
 * appear. Each stage sends hex lines from its stream as requests, validates every response and
 * reports progress on a shared total scale. FinalizeUpdate always runs last; it re-enables the
 * recorded protocols, disables the slot and waits for the slot to go away. Instance fields carry
 * state between these steps, so one run at a time per instance is assumed.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManagers.Base;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using NLog;
using System.Diagnostics;
using WorkbenchCore.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager.Implementations.SEProcessor
{
    /// <summary>
    /// Builds on BaseApolloUpdateManager, which supplies the channel, login, restart and
    /// response-validation helpers used throughout.
    /// </summary>
    internal class SEProcessorUpdateManager : BaseApolloUpdateManager, ISEProcessorUpdateManager
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Four ATR byte sequences are compared with SequenceEqual, which checks both length and
        /// byte order. This one and the next are the base sequences; the two after are the SNMP
        /// loader sequences that InitializeFirmwareUpdate also checks.
        /// </summary>
        private static readonly IReadOnlyCollection<byte> SEBaseATR = new byte[]
        {
            0x3B, 0x95, 0x96, 0x80, 0xB1, 0xFE, 0x55, 0x1F, 0xC7, 0x47, 0x72, 0x61, 0x63, 0x65, 0x13
        };

        private static readonly IReadOnlyCollection<byte> SEBaseATRSt33 = new byte[]
        {
            0x3B, 0x95, 0x97, 0x80, 0x11, 0xFC, 0x47, 0x72, 0x61, 0x63, 0x65, 0x3D
        };

        private static readonly IReadOnlyCollection<byte> SeProcessorSnmpLoaderSt33Atr = new byte[]
        {
            0x3B, 0xDA, 0x97, 0xFF, 0x80, 0x31, 0xFC, 0x45, 0x53, 0x6E, 0x6D, 0x70, 0x4C, 0x6F, 0x61, 0x64, 0x65,
            0x72, 0xAB
        };

        private static readonly IReadOnlyCollection<byte> SeProcessorSnmpLoaderAtr = new byte[]
        {
            0x3B, 0xDA, 0x96, 0xFF, 0x80, 0x31, 0xFE, 0x45, 0x53, 0x6E, 0x6D, 0x70, 0x4C, 0x6F, 0x61, 0x64, 0x65,
            0x72, 0xA8
        };

        /// <summary>
        /// Used to cancel the slot-appearance wait and the slot-disappearance wait in
        /// FinalizeUpdate, and quoted in their timeout messages.
        /// </summary>
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(60);

        /// <summary>
        /// Key under which the reader's stored password is copied for this run. It is assigned only
        /// when a password exists, and FinalizeUpdate uses it to log in to the slot device.
        /// </summary>
        private string seGuid;
        /// <summary>
        /// Status word checked before the generic validation in the firmware and bootloader loops,
        /// so that this case gets its own exception message.
        /// </summary>
        private const ushort UnsatisfiedConditions = 0x6985;

        /// <summary>
        /// Set only by the first GetSeProcessorDevice call with openSlot true. Later calls and
        /// FinalizeUpdate rely on it to find the main reader again.
        /// </summary>
        private string ReaderSerialNumber { get; set; }
        /// <summary>
        /// Snapshot of which protocols were enabled. SwitchProtocols only touches the protocols
        /// flagged here.
        /// </summary>
        private ProtocolsState ReaderProtocolsState { get; set; }

		public SEProcessorUpdateManager(IReadersService readersService, IDiagnosticLogger diagnosticLogger,
            ISecretsStore secretsStore)
            : base(readersService, diagnosticLogger, secretsStore)
        {
            _logger = DiagnosticLogger.GetLogger<SEProcessorUpdateManager>();
        }

        /// <summary>
        /// Both flags are set at the start of UpdateSEProcessor, before PrepareProgressCallbacks
        /// reads them. UpdateFirmware and the progress lambdas also read them later.
        /// </summary>
        private bool haveBootloader = false;
        private bool hasAssembliesStream = false;

        /// <summary>
        /// The try/catch wraps every failure, including a ReaderUpdateException, in a new
        /// ReaderUpdateException. The finally block still runs FinalizeUpdate, so the reader is
        /// restored on both success and failure.
        /// </summary>
        public void UpdateSEProcessor(IReaderModel readerModel, ProtocolsState protocolsState, Stream firmwareSource, Stream assembliesSource, Stream bootloaderSource, CancellationToken e, IActionProgress progressReporter)
        {
            Guard.ThrowIf.ArgumentIsNull(protocolsState, nameof(protocolsState));
            _logger.Info("SE Processor update procedure has been started.");

            ReaderProtocolsState = protocolsState;
            haveBootloader = bootloaderSource != null;
            // Assemblies are skipped only when the caller passes Stream.Null; this comparison is
            // by reference.
            hasAssembliesStream = assembliesSource != Stream.Null;

            // Must come after the two flags above, because the total progress range and the
            // per-phase offsets are computed from them.
            var (bootloaderProgress, firmwareProgress, assemblyProgress) = PrepareProgressCallbacks(progressReporter);

            try
            {
                var seProcessorDevice = GetSeProcessorDevice(readerModel);

                // The password is looked up by the reader's serial number and re-stored under a
                // fresh GUID. FinalizeUpdate later logs in to the slot device with that GUID key.
                var password = SecretsStore.GetPassword(readerModel.SerialNumber);

                if (password is not null)
                {
                    seGuid = Guid.NewGuid().ToString();
                    SecretsStore.SetPassword(seGuid, password);
                }

                if (haveBootloader)
                    UpdateBootloader(readerModel, seProcessorDevice, bootloaderSource, bootloaderProgress);

                progressReporter.ReportPhaseStarted(UpdatePhase.SEProcessorFirmware);

                // After the bootloader stage the device restarts, so the slot model is fetched
                // again. Passing false skips re-disabling protocols and re-enabling the slot,
                // since the first call already did both.
                if (haveBootloader)
                    seProcessorDevice = GetSeProcessorDevice(readerModel, false);

                // The channel stays open across the firmware and assembly stages and is closed
                // only after both.
                OpenCommunicationChannel(seProcessorDevice, true);

                UpdateFirmware(seProcessorDevice, firmwareSource, firmwareProgress);

                if (hasAssembliesStream)
                {
                    progressReporter.ReportPhaseStarted(UpdatePhase.SEProcessorAssemblies);
                    UpdateAssemblies(seProcessorDevice, assembliesSource, assemblyProgress);
                }

                CloseCommunicationChannel(seProcessorDevice);
            }
            catch (Exception exception)
            {
                _logger.Error(exception.Message);
                _logger.Error("SE Processor update procedure has failed.");
                throw new ReaderUpdateException("SE Processor update procedure has failed.", exception);
            }
            finally
            {
                FinalizeUpdate();
                _logger.Info("SE Processor update procedure has been finished.");
            }
        }

        /// <summary>
        /// Opens the channel, puts the device into loader mode if needed and streams the
        /// bootloader. It then closes the channel and waits 5 seconds before the caller fetches the
        /// device again. ReaderUpdateException passes through unchanged; any other exception is
        /// wrapped with its message.
        /// </summary>
        private void UpdateBootloader(
        IReaderModel readerModel,
        BaseReaderModel seProcessor,
        Stream source,
        IProgress<PercentageProgress<long>> progress)
        {
            _logger.Info($"Bootloader update procedure started - reader: {readerModel.Name}");

            if (readerModel is not BaseReaderModel)
                throw new ReaderUpdateException("Unsupported reader model");

            try
            {
                OpenCommunicationChannel(seProcessor, true);
                InitializeFirmwareUpdate(seProcessor);
                PerformBootloaderUpdate(seProcessor, source, progress);
                CloseCommunicationChannel(seProcessor);
                Thread.Sleep(5000);
            }
            catch (ReaderUpdateException e)
            {
                _logger.Error($"Bootloader update procedure failed - reason: {e.Message}");
                throw;
            }
            catch (Exception e)
            {
                _logger.Error($"Bootloader update procedure failed - reason: {e.Message}");
                throw new ReaderUpdateException(e.Message, e);
            }

            _logger.Info($"Bootloader update procedure finished successfully - reader: {readerModel.Name}");
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled in only when the
        /// Release symbol is defined; otherwise the call sites are removed.
        /// </summary>
        [Conditional("Release")]
        private void SwitchLogging(
           bool enabled
            )
        {
            if (enabled)
                DiagnosticLogger.EnableLogger<CommunicationProvider>();
            else
                DiagnosticLogger.DisableLogger<CommunicationProvider>();
        }

        /// <summary>
        /// The slot waiter is started before the reader restarts, so the slot's card can be
        /// observed while the restart happens. The method then waits for the main reader, by serial
        /// number, to disappear and reappear within DefaultWaitingTimeoutMs. It logs in again,
        /// because the restart ends the session, and finally blocks on the waiter's result. That
        /// result either holds the slot model or throws after 60 seconds.
        /// </summary>
        private BaseReaderModel GetSeProcessorDevice(IReaderModel readerModel, bool openSlot = true)
        {
            var seProcessor = GetIReaderModelAsBaseReaderModel(readerModel);

            _logger.Info($"Opening SE Processor PC/SC interface.");
            var seProcessorSlotWaiter = GetSeProcessorWhenAppear(DefaultTimeout);
            OpenCommunicationChannel(seProcessor, false);

            // Login happens before any settings change, and only when a password is stored for the
            // device's serial number.
            if (IsPasswordAvailable(seProcessor, seProcessor.SerialNumber))
                LoginUsingStoredPassword(seProcessor, seProcessor.SerialNumber);

            if (openSlot)
            {
                ReaderSerialNumber = seProcessor.SerialNumber;
                DisableAllProtocols(seProcessor);
                EnableSEProcessorSlot(seProcessor);
            }
            // Runs even when openSlot is false, so every call restarts the reader and waits for it
            // to come back.
            ApplySettingsAndRestart(seProcessor);

            ReadersService.WaitForReaderToDisappear(ReaderSerialNumber, DefaultWaitingTimeoutMs);

            ReadersService.WaitForReaderToAppear(ReaderSerialNumber, DefaultWaitingTimeoutMs,
                out var freshReaderModel);

            if (IsPasswordAvailable(seProcessor, seProcessor.SerialNumber))
            {
                OpenCommunicationChannel(seProcessor, false);
                LoginUsingStoredPassword(seProcessor, seProcessor.SerialNumber);
                CloseCommunicationChannel(seProcessor);
            }

            _logger.Info($"Awaiting SE Processor PC/SC interface slot.");

            return seProcessorSlotWaiter.Result;
        }

        private void RestoreInitialReaderProtocolsConfiguration(BaseReaderModel model)
        {
            SwitchProtocols(model, true);
        }

        private void DisableAllProtocols(BaseReaderModel model)
        {
            SwitchProtocols(model, false);
        }

        /// <summary>
        /// Only protocols flagged as enabled in ReaderProtocolsState are switched. Example: 14443A
        /// on and BLE off at start gives SetIso14443AEnable(false) on disable and
        /// SetIso14443AEnable(true) on restore. BLE is never touched, so protocols that were off
        /// stay off.
        /// </summary>
        private void SwitchProtocols(BaseReaderModel model, bool value)
        {
            if (ReaderProtocolsState.Iso14443AEnable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetIso14443AEnable(value);
            if (ReaderProtocolsState.Iso14443BEnable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetIso14443BEnable(value);
            if (ReaderProtocolsState.Iso15693Enable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetIso15693Enable(value);
            if (ReaderProtocolsState.FeliCaEnable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetFeliCaEnable(value);
            if (ReaderProtocolsState.IClass14443BEnable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetiClass14443BEnable(value);
            if (ReaderProtocolsState.IClass15693Enable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetiClass15693Enable(value);
            if (ReaderProtocolsState.ProxEnable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetProxEnable(value);
            if (ReaderProtocolsState.ConfigCardsEnable)
                model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetConfigCardsEnable(value);
            if (ReaderProtocolsState.BleEnable)
                model.GetCapabilities<IBleCapabilities>().SetBleEnable(value);
        }

        /// <summary>
        /// Completes when a card whose ATR matches one of the four sequences is presented. It then
        /// takes the first reader that counts as the SE Processor interface and casts it. If the
        /// token fires first, the cancellation becomes a ReaderUpdateException.
        /// </summary>
        private async Task<BaseReaderModel> GetSeProcessorWhenAppear(TimeSpan timeout)
        {
            using var tokenSource = new CancellationTokenSource(timeout);
            try
            {
                await GetSmartCardWhenAppearAsync(IsSeProcessorSmartCard, tokenSource.Token);
                var seProcessorModel = GetAvailableSeProcessorModel();
                return GetIReaderModelAsBaseReaderModel(seProcessorModel);
            }
            catch (TaskCanceledException)
            {
                var message =
                    $"SE Processor PC/SC interface slot hasn't been detected during expected {DefaultTimeout.TotalSeconds} seconds time slot";
                _logger.Error(message);
                throw new ReaderUpdateException(message);
            }
        }

        /// <summary>
        /// Each phase is treated as 100 units of total progress. The range is 100 for firmware
        /// alone, 200 when either optional phase is present, and 300 with both. Example with
        /// bootloader and assemblies: firmware at 40 reports 100 + 40 = 140 of 300, and assemblies
        /// at 50 reports 250 of 300. Progress&lt;T&gt; posts its callbacks through the
        /// SynchronizationContext captured when the instance is created.
        /// </summary>
        private (Progress<PercentageProgress<long>>, Progress<PercentageProgress<long>>, Progress<PercentageProgress<long>>) PrepareProgressCallbacks(IActionProgress progressReporter)
        {
            long progressPercentageRange = haveBootloader ? 300 : 200;

            if (!hasAssembliesStream)
                progressPercentageRange -= 100;

            var totalProgress = new PercentageProgress<long>(progressPercentageRange);

            var bootloaderProgress = new Progress<PercentageProgress<long>>(progress =>
            {
                progressReporter.ReportPhaseProgress(UpdatePhase.SEProcessorLoader, progress);
                totalProgress.Value = progress.PercentageCompletion;
                progressReporter.ReportTotalProgress(totalProgress);
            });
            var firmwareProgress = new Progress<PercentageProgress<long>>(progress =>
            {
                progressReporter.ReportPhaseProgress(UpdatePhase.SEProcessorFirmware, progress);
                totalProgress.Value = (haveBootloader ? 100 : 0) + progress.PercentageCompletion;
                progressReporter.ReportTotalProgress(totalProgress);
            });
            var assemblyProgress = new Progress<PercentageProgress<long>>(progress =>
            {
                progressReporter.ReportPhaseProgress(UpdatePhase.SEProcessorAssemblies, progress);
                // Without a bootloader the assemblies offset is 100, directly after firmware.
                // Example: 50 becomes 150 of a 200 range.
                totalProgress.Value = (haveBootloader ? 200 : 100) + progress.PercentageCompletion;
                progressReporter.ReportTotalProgress(totalProgress);
            });
            return (bootloaderProgress, firmwareProgress, assemblyProgress);
        }

        private void UpdateFirmware(BaseReaderModel seProcessor, Stream firmwareSource, IProgress<PercentageProgress<long>> coreProgress)
        {

            // When the bootloader stage ran, UpdateBootloader already called
            // InitializeFirmwareUpdate, so it is not repeated.
            if (!haveBootloader)
                InitializeFirmwareUpdate(seProcessor);

            PerformFirmwareUpdate(seProcessor, firmwareSource, coreProgress);

            // Restores the data that InitializeFirmwareUpdate backed up, after the new firmware is
            // written.
            FinalizeFirmwareUpdate(seProcessor);
        }

        private void UpdateAssemblies(BaseReaderModel seProcessor, Stream assembliesSource, IProgress<PercentageProgress<long>> progress)
        {
            // Storage is cleared before the upload, so the uploaded assemblies replace the
            // previous content.
            DeleteAssemblies(seProcessor);
            UploadAssemblies(seProcessor, assembliesSource, progress);
        }

        /// <summary>
        /// Runs from the finally block, so an exception thrown here replaces any exception already
        /// propagating from the try block. If no SE Processor interface is visible, it restores
        /// protocols and restarts the main reader found by ReaderSerialNumber, then returns.
        /// Otherwise it restores the protocols and disables the slot through the slot device, then
        /// waits up to 60 seconds for the interface to disappear.
        /// </summary>
        private void FinalizeUpdate()
        {
            _logger.Info("Finalizing SE Processor update procedure.");

            if (GetAvailableSeProcessorModel() is not ApolloSEProcessor seProcessorSlot)
            {
                if (
                    ReadersService.Readers.FirstOrDefault(m => m.SerialNumber == ReaderSerialNumber) is
                    CommonApolloReaderModel readerModel)
                {
                    OpenCommunicationChannel(readerModel, false);
                    RestoreInitialReaderProtocolsConfiguration(readerModel);
                    ApplySettingsAndRestart(readerModel);
                    CloseCommunicationChannel(readerModel);
                }

                return;
            }

            using (var tokenSource = new CancellationTokenSource(DefaultTimeout))
            {
                // The removal listener is created before the restart that removes the slot, so the
                // removal event is observed.
                var seInterfaceAbsenceListener = GetDeviceWhenDisappearAsync(IsSeProcessorInterfaceDevice, tokenSource.Token);

                if (IsPasswordAvailable(seProcessorSlot, seGuid))
                {
                    OpenCommunicationChannel(seProcessorSlot, false);
                    LoginUsingStoredPassword(seProcessorSlot, seGuid);
                    CloseCommunicationChannel(seProcessorSlot);
                }

                OpenCommunicationChannel(seProcessorSlot, false);
                RestoreInitialReaderProtocolsConfiguration(seProcessorSlot);
                DisableSEProcessorSlot(seProcessorSlot);
                ApplySettingsAndRestart(seProcessorSlot);
                CloseCommunicationChannel(seProcessorSlot);

                _logger.Debug($"Waiting for SE Processor PC/SC interface slot to disappear.");

                try
                {
                    // On timeout, Wait throws a cancellation exception; the filter swallows only
                    // that case, and the check below turns it into a ReaderUpdateException.
                    // Exceptions thrown before the timeout still propagate.
                    seInterfaceAbsenceListener.Wait(tokenSource.Token);

                    _logger.Debug($"SE Processor PC/SC interface slot has been removed.");
                }
                catch (Exception) when (tokenSource.IsCancellationRequested)
                {
                }

                if (tokenSource.IsCancellationRequested)
                {
                    var errorMessage =
                        $"SE Processor PC/SC interface slot hasn't been closed during expected {DefaultTimeout.TotalSeconds} seconds time slot.";
                    _logger.Error(errorMessage);
                    throw new ReaderUpdateException(errorMessage);
                }
            }
        }

        /// <summary>
        /// If the card already reports either SNMP loader ATR, the device is assumed to be in
        /// loader mode, and no backup or mode switch is sent. Otherwise the internal store is
        /// backed up and loader mode is enabled. The method waits one second and resets the channel
        /// before streams are sent.
        /// </summary>
        private void InitializeFirmwareUpdate(BaseReaderModel seProcessor)
        {
            if (seProcessor.SmartCard.Atr.SequenceEqual(SeProcessorSnmpLoaderAtr) ||
                seProcessor.SmartCard.Atr.SequenceEqual(SeProcessorSnmpLoaderSt33Atr))
                return;

            InitializeBackupDataInInternalStore(seProcessor);
            EnableSnmpLoader(seProcessor);
            Thread.Sleep(1000);
            ResetCommunicationChannel(seProcessor);
        }

        /// <summary>
        /// The stream is read as pairs of hex lines, and each pair becomes one custom request, with
        /// the first line as the first argument. Reading ends on end of stream. With an odd number
        /// of lines, the last unpaired line is not sent and the method returns without a final
        /// progress report.
        /// </summary>
        private void PerformFirmwareUpdate(BaseReaderModel seProcessor, Stream firmwareSource, IProgress<PercentageProgress<long>> progress)
        {
            _logger.Info($"Performing SE Processor firmware update.");

            var progressData = new PercentageProgress<long>(GetStreamLength(firmwareSource));

            using (var reader = new StreamReader(firmwareSource))
            {
                while (true)
                {
                    string? line1 = reader.ReadLine();
                    string? line2 = reader.ReadLine();
                    if (line1 == null)
                        break;
                    else if (line2 == null)
                        return;

                    var updateFirmwareCommand =
                        seProcessor.ReaderApi.RequestsFactory.CreateCustomRequest(line1.HexStringToByteArray(),
                            line2.HexStringToByteArray());

                    seProcessor.ReaderApi.SendRequest(updateFirmwareCommand);

                    // CheckAndDecodeResponse is called twice on the same request: once for this
                    // specific status word, then again for the general validation.
                    if (updateFirmwareCommand.CheckAndDecodeResponse().StatusWord == UnsatisfiedConditions)
                        throw new ReaderUpdateException("SE Processor unsatisfied conditions met");

                    ValidateResponseError(updateFirmwareCommand.CheckAndDecodeResponse(),
                        $"SE Processor firmware update failed at {progressData.PercentageCompletion} %.");

                    // Progress is measured by stream position against the length captured before
                    // reading, not by line count.
                    progressData.Value = GetStreamPosition(firmwareSource);
                    progress.Report(progressData);
                }
            }
        }

        /// <summary>
        /// Follows the same pairing, status checks and progress rules as PerformFirmwareUpdate,
        /// with its own failure message.
        /// </summary>
        private void PerformBootloaderUpdate(
        BaseReaderModel seProcessor,
        Stream bootloaderSource,
        IProgress<PercentageProgress<long>> bootloaderProgress)
        {
            _logger.Info($"Performing SE Processor bootloader update.");

            var progressData = new PercentageProgress<long>(GetStreamLength(bootloaderSource));

            using (var reader = new StreamReader(bootloaderSource))
            {
                while (true)
                {
                    string? line1 = reader.ReadLine();
                    string? line2 = reader.ReadLine();
                    if (line1 == null)

                        break;
                    else if (line2 == null)

                        return;

                    var updateFirmwareCommand =
                        seProcessor.ReaderApi.RequestsFactory.CreateCustomRequest(line1.HexStringToByteArray(),
                            line2.HexStringToByteArray());

                    seProcessor.ReaderApi.SendRequest(updateFirmwareCommand);

                    if (updateFirmwareCommand.CheckAndDecodeResponse().StatusWord == UnsatisfiedConditions)
                        throw new ReaderUpdateException("SE Processor unsatisfied conditions met");

                    ValidateResponseError(updateFirmwareCommand.CheckAndDecodeResponse(),
                        $"Bootloader update procedure failed at {progressData.PercentageCompletion} %.");

                    progressData.Value = GetStreamPosition(bootloaderSource);
                    bootloaderProgress.Report(progressData);
                }
            }
        }

        private void FinalizeFirmwareUpdate(BaseReaderModel seProcessor)
        {
            ResetCommunicationChannel(seProcessor);
            LoadBackupDataFromInternalStore(seProcessor);
        }

        private void DisableSEProcessorSlot(BaseReaderModel seProcessor)
        {
            SwitchSEProcessorSlot(seProcessor, SEProcessorPcScInterfaceState.Disabled);
        }

        private void EnableSEProcessorSlot(BaseReaderModel seProcessor)
        {
            SwitchSEProcessorSlot(seProcessor, SEProcessorPcScInterfaceState.Enabled);
        }

        /// <summary>
        /// Used for both enabling and disabling, so its failure message mentions opening even when
        /// the request disables the slot.
        /// </summary>
        private void SwitchSEProcessorSlot(BaseReaderModel baseReaderModel, SEProcessorPcScInterfaceState state)
        {
            _logger.Info("Switching SE Processor PC/SC interface state to {State}.", state);
            var request = baseReaderModel.ReaderApi.RequestsFactory.CreateSEProcessorPcScInterfaceSetStateRequest(state);
            baseReaderModel.ReaderApi.SendRequest(request);
            ValidateResponseError(request.CheckAndDecodeResponse(),
                $"Failed to open SE Processor PC/SC interface (Step 1/2).");
        }

        private void EnableSnmpLoader(BaseReaderModel seProcessor)
        {
            _logger.Info($"Enabling SNMPLoader mode.");
            var enableSnmpLoaderRequest = seProcessor.ReaderApi.RequestsFactory.CreateSEProcessorEnableSnmpLoaderRequest();
            seProcessor.ReaderApi.SendRequest(enableSnmpLoaderRequest);
            ValidateResponseError(enableSnmpLoaderRequest.CheckAndDecodeResponse(),
                "Failed to activate SNMP Loader.");
        }

        /// <summary>
        /// Each line is one upload request. ParseLoadAssembliesCommand strips a two-byte length
        /// prefix and checks it against the remaining payload before anything is sent.
        /// </summary>
        private void UploadAssemblies(BaseReaderModel seProcessorSlot, Stream assembliesSource, IProgress<PercentageProgress<long>> progress)
        {
            _logger.Info("Uploading SE Processor assemblies.");
            var progressData = new PercentageProgress<long>(GetStreamLength(assembliesSource));

            using (var reader = new StreamReader(assembliesSource))
            {
                while (true)
                {
                    var line = reader.ReadLine();

                    if (line == null)
                        break;

                    var fragment = ParseLoadAssembliesCommand(line);

                    var loadAssembliesCommand = seProcessorSlot.ReaderApi.RequestsFactory.CreateSEProcessorUploadAssembliesDataRequest(fragment);

                    seProcessorSlot.ReaderApi.SendRequest(loadAssembliesCommand);

                    ValidateResponseError(loadAssembliesCommand.CheckAndDecodeResponse(), $"SE Processor assemblies update failed at {progressData.PercentageCompletion} %.");
                    progressData.Value = GetStreamPosition(assembliesSource);
                    progress.Report(progressData);
                }
            }


            static IEnumerable<byte> ParseLoadAssembliesCommand(string line)
            {
                var bytes = line.HexStringToByteArray();

                // BitConverter uses the machine's byte order. Example on little-endian: hex
                // "0300AABBCC" gives length 3 and fragment AA BB CC, which passes. A line shorter
                // than two bytes makes ToInt16 throw an ArgumentException.
                var expectedLength = BitConverter.ToInt16(bytes.Take(2).ToArray(), 0);
                var fragment = bytes.Skip(2).ToArray();

                if (fragment.Length != expectedLength)
                    throw new ReaderUpdateException("Approached invalid SE Processor assemblies update command");

                return fragment;
            }
        }

        private void DeleteAssemblies(BaseReaderModel seProcessorSlot)
        {
            _logger.Info($"Clearing SE Processor assemblies storage memory.");
            var deleteAssembliesCommand = seProcessorSlot.ReaderApi.RequestsFactory.CreateSEProcessorDeleteAssembliesRequest();
            seProcessorSlot.ReaderApi.SendRequest(deleteAssembliesCommand);
            ValidateResponseError(deleteAssembliesCommand.CheckAndDecodeResponse(),
                $"Failed to clear the SE Processor assemblies storage memory.");
        }

        /// <summary>
        /// Paired with LoadBackupDataFromInternalStore in FinalizeFirmwareUpdate. It is skipped
        /// when the device is already in loader mode, but the load still runs.
        /// </summary>
        private void InitializeBackupDataInInternalStore(BaseReaderModel seProcessor)
        {
            _logger.Info($"Initializing SE Processor internal storage.");
            var backupInternalStoreRequest = seProcessor.ReaderApi.RequestsFactory.CreateSEProcessorBackupInternalStoreRequest();
            seProcessor.ReaderApi.SendRequest(backupInternalStoreRequest);
            ValidateResponseError(backupInternalStoreRequest.CheckAndDecodeResponse(),
                "Failed to backup SE Processor internal storage.");

        }

        private void LoadBackupDataFromInternalStore(BaseReaderModel seProcessor)
        {
            _logger.Info("Loading SE Processor internal storage.");
            var persistentInitializationCommand = seProcessor.ReaderApi.RequestsFactory.CreateSEProcessorPersistentInitializationRequest();
            seProcessor.ReaderApi.SendRequest(persistentInitializationCommand);
            ValidateResponseError(persistentInitializationCommand.CheckAndDecodeResponse(),
                "Failed to recover configuration and media keys from permanent storage.");

        }

        /// <summary>
        /// Returns the first reader that matches by type or by card ATR, or null when none matches.
        /// </summary>
        private IReaderModel? GetAvailableSeProcessorModel()
        {
            return ReadersService.Readers.FirstOrDefault(IsSeProcessorInterfaceDevice);
        }

        /// <summary>
        /// Throws ReaderUpdateException for any model that is not a BaseReaderModel.
        /// Null-conditional access keeps the message from failing on a null model.
        /// </summary>
        private BaseReaderModel GetIReaderModelAsBaseReaderModel(IReaderModel readerModel)
        {
            if (readerModel is not BaseReaderModel seProcessorModel)
                throw new ReaderUpdateException($"Device not supported {readerModel?.Name}, {readerModel?.Type.GetDescription()}");

            return seProcessorModel;
        }
        /// <summary>
        /// Adapts the ReaderAdded event into a task through TaskUtilities.WrapEventToTask, passing
        /// subscribe and unsubscribe delegates, the token and the filter.
        /// </summary>
        private Task<IReaderModel?> GetDeviceWhenAppearAsync(Func<IReaderModel?, bool> predicate, CancellationToken cancellationToken)
        {
            return TaskUtilities.WrapEventToTask<IReaderModel>(
               eventHandler => ReadersService.ReaderAdded += eventHandler,
               eventHandler => ReadersService.ReaderAdded -= eventHandler,
               cancellationToken, predicate);
        }

        private Task<IReaderModel?> GetDeviceWhenDisappearAsync(Func<IReaderModel?, bool> predicate, CancellationToken cancellationToken)
        {
            return TaskUtilities.WrapEventToTask<IReaderModel>(
               eventHandler => ReadersService.ReaderRemoved += eventHandler,
               eventHandler => ReadersService.ReaderRemoved -= eventHandler,
               cancellationToken, predicate);
        }

        private Task<ICardModel?> GetSmartCardWhenAppearAsync(Func<ICardModel?, bool> predicate, CancellationToken cancellationToken)
        {
            return TaskUtilities.WrapEventToTask<ICardModel>(
               eventHandler => ReadersService.SmartCardPresented += eventHandler,
               eventHandler => ReadersService.SmartCardPresented -= eventHandler,
               cancellationToken, predicate);

        }

        /// <summary>
        /// Null-safe. A reader counts as the SE Processor interface by its type alone or by its
        /// card's ATR.
        /// </summary>
        private static bool IsSeProcessorInterfaceDevice(IReaderModel? model)
        {
            return model != null && (model.Type == ReaderType.ApolloSEProcessor || IsSeProcessorSmartCard(model.SmartCard));
        }

        /// <summary>
        /// Matches only when the ATR equals one of the four sequences exactly; a null card or null
        /// ATR yields false.
        /// </summary>
        private static bool IsSeProcessorSmartCard(ICardModel? model)
        {
            return model?.Atr != null && (model.Atr.SequenceEqual(SEBaseATR) || model.Atr.SequenceEqual(SeProcessorSnmpLoaderAtr) || model.Atr.SequenceEqual(SEBaseATRSt33) || model.Atr.SequenceEqual(SeProcessorSnmpLoaderSt33Atr));
        }
    }
}
