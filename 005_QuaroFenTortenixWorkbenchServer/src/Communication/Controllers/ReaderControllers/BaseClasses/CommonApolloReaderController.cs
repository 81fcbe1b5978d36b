/*
 * Exposes HTTP endpoints for readers behind ICommonApolloReaderViewModel: diagnostics, inspecting
 * and uploading firmware or configuration packages, card technology detection, and reading,
 * validating and applying settings, including a switch to keyboard wedge mode. Readers are looked
 * up by GUID or serial number through the base controller. The diagnostic and settings helpers
 * lock the view model and keep a connection open only for the length of the call. An upload opens
 * the package as an UpdateSource and turns it into an ordered set of UpdateStep objects chosen by
 * secure element processor type. Each step runs with retries, and between attempts the reader is
 * rebooted over EEM and the core readers service is restarted. Stage announcements, progress,
 * completion and errors go to every SignalR client through the progress hub.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.POCOs.Upload;
using QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using Hid.Tortenix.Workbench.Wbo;
using Hid.Tortenix.Workbench.Wbo.Data.Base;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;
using WorkbenchServer.Communication.Views;
using BoardType = QuaroFen.Tortenix.Workbench.Core.Readers.Data.BoardType;
using DeviceMode = QuaroFen.Tortenix.Workbench.Server.Core.DeviceMode;
using IApolloComponent = Hid.Tortenix.Workbench.Wbo.Data.Apollo.IApolloComponent;
using IReadersService = QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService;
using WboApolloFileType = Hid.Tortenix.Workbench.Wbo.Data.Apollo.ApolloFileType;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses
{
    /// <summary>
    /// Abstract base for reader controllers; derived controllers inherit every endpoint below,
    /// along with the reader lookup helpers, Logger and GetExceptionActionResult of
    /// BaseReaderServiceController.
    /// </summary>
    public abstract class CommonApolloReaderController : BaseReaderServiceController
    {
        /// <summary>
        /// Minimum SP2.0 firmware version
        /// </summary>
        private static readonly Version Sp20FwVersion = new Version(1, 2, 251);

        /// <summary>
        /// Raw command sent first over the EEM connector during retry recovery; its reply must pass
        /// IsValidResponse before ApplyAndRebootCommand is sent at all.
        /// </summary>
        private static readonly byte[] DisableSamCommand = {
            0xff, // CLA
            0x68, // Command: Product self-management
            0x00, // Index, always 0
            0x00, // Info string length, always 0
            0x0f, // Length of remaining data
            0x02, // [1] Low-level interface subcommand type follows
            0x00, // ID type: ID type of the settings object
            0x00, // Settings object id (low byte), 0 - list of settings objects
            0x0D, // Data length (13 bytes)
            0x07, // [S1] USB
            0x02, // [T1] Length
            0x02, // [L1] Enabled/Disabled
            0x02, // [V1] Disabled
            0x03, // [S2] I2C
            0x01, // [T2] Length
            0x02, // [L2] Enabled/Disabled
            0x04, // [V2] Disabled
            0x01, // [S3] SAM Power Management Task
            0x01, // [T3] Length
            0x00, // [L3] Disabled/Enabled
            0x00, // [V3] Disabled
        };

        /// <summary>
        /// Second recovery command; it is sent only when the DisableSamCommand reply was valid,
        /// because the || in RebootApolloReaderOverEemInterface stops at the first invalid
        /// response.
        /// </summary>
        private static readonly byte[] ApplyAndRebootCommand = {
            0xff, // CLA
            0x68, // Command: Product self-management
            0x00, // Index, always 0
            0x01, // Info string length, always 1
            0x01, // Action 0x01 Apply settings and Reboot
            0x09, // Delay 9 seconds
        };

        /// <summary>
        /// Board types that VerifyHardware accepts for a KBW switch; a reader whose BoardType is
        /// absent or not in this list is reported as LegacyHw.
        /// </summary>
        private static readonly IReadOnlyCollection<BoardType> Gen2BoardTypes =
            new List<BoardType>()
            {
                BoardType.SP10,
                BoardType.SP12,
                BoardType.SP13,
                BoardType.SP2_0_98007,
                BoardType.SP2_0_98034,
                BoardType.SP2_0_98040,
                BoardType.SP2_0_98047
            };

        /// <summary>
        /// Restarted after a failed update attempt so that reader contexts and handles are renewed
        /// before the next retry.
        /// </summary>
        private readonly IReadersService _coreReadersService;

        /// <summary>
        /// Used both for the EEM availability check during settings verification and for sending
        /// the recovery reboot commands between update retries.
        /// </summary>
        private readonly IApolloEemConnector _eemConnector;
        /// <summary>
        /// Broadcasts stage preparation, progress, completion and errors to all connected clients;
        /// the same context is handed to every UpdateStep.
        /// </summary>
        private readonly IHubContext<ProgressNotificationHub, IProgressTrackingClient> _hubContext;
        /// <summary>
        /// Creates the core firmware, BLE, SE processor and configuration update actions used by
        /// the update procedures below.
        /// </summary>
        private readonly IReaderUpdateService _readerUpgradeService;

        private readonly ICardTechnologyDetectionService _cardTechnologyDetectionService;
        /// <summary>
        /// Resolved once from the factory at construction; used to find the driver bound to a
        /// reader's vendor and product IDs before card detection.
        /// </summary>
        private readonly ISystemInformationProvider _systemInformationProvider;

        /// <summary>
        /// Issues the mode change to KBW, while the keyboard wedge service raises the event that
        /// confirms the reader came back in that mode.
        /// </summary>
        private readonly IDeviceModeSwitcher _deviceModeSwitcher;
        private readonly IKeyboardWedgeService _keyboardWedgeService;

        /// <summary>
        /// Tells VerifyUserPrivileges whether the host is Linux and whether the process has admin
        /// rights.
        /// </summary>
        private readonly IAppEnvironmentInformationProvider _appEnvironmentInformationProvider;

        /// <summary>
        /// Every dependency is null-checked and throws on null. The first readers service and the
        /// logger go to the base class; coreReadersService is kept here only for restarts during
        /// update retries.
        /// </summary>
        protected CommonApolloReaderController(
            Core.Readers.IReadersService readersService,
            IReadersService coreReadersService,
            IReaderUpdateService readerUpgradeService,
            ILogger<CommonApolloReaderController> logger,
            IApolloEemConnector eemConnector,
            IHubContext<ProgressNotificationHub, IProgressTrackingClient> hubContext,
            ICardTechnologyDetectionService cardTechnologyDetectionService,
            ISystemInformationProvidersFactory sysInfoProviderFactory,
            IDeviceModeSwitcher deviceModeSwitcher,
            IKeyboardWedgeService keyboardWedgeService,
            IAppEnvironmentInformationProvider appEnvironmentInformationProvider) : base(readersService, logger)
        {
            _coreReadersService = ThrowIf.ArgumentIsNull(coreReadersService, nameof(coreReadersService));
            _readerUpgradeService = ThrowIf.ArgumentIsNull(readerUpgradeService, nameof(readerUpgradeService));
            _eemConnector = ThrowIf.ArgumentIsNull(eemConnector, nameof(eemConnector));
            _hubContext = ThrowIf.ArgumentIsNull(hubContext, nameof(hubContext));
            _cardTechnologyDetectionService = ThrowIf.ArgumentIsNull(cardTechnologyDetectionService, nameof(cardTechnologyDetectionService));
            // The factory itself is not stored, only the provider it returns at construction time.
            _systemInformationProvider = ThrowIf.ArgumentIsNull(sysInfoProviderFactory, nameof(sysInfoProviderFactory)).GetSystemInformationProvider();
            _deviceModeSwitcher = ThrowIf.ArgumentIsNull(deviceModeSwitcher, nameof(deviceModeSwitcher));
            _keyboardWedgeService = ThrowIf.ArgumentIsNull(keyboardWedgeService, nameof(keyboardWedgeService));
            _appEnvironmentInformationProvider = ThrowIf.ArgumentIsNull(appEnvironmentInformationProvider, nameof(appEnvironmentInformationProvider));
        }

        /// <summary>
        /// Looks up the reader by GUID and returns its diagnostic snapshot; any failure, including
        /// an unknown ID, is turned into a response by GetExceptionActionResult.
        /// </summary>
        [HttpGet]
        [Route("readerDiagnostic")]
        public IActionResult GetReaderDiagnostic(string readerId)
        {
            try
            {
                var commonApolloReaderDiagnosticData = GetCommonReaderDiagnosticData(GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId));
                return Ok(commonApolloReaderDiagnosticData);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        private static CommonApolloReaderDiagnosticView GetCommonReaderDiagnosticData(ICommonApolloReaderViewModel viewModel)
        {
            // Locking the view model serialises this read with the settings and verification
            // helpers that lock the same object, so two requests never connect and disconnect one
            // reader at the same time.
            lock (viewModel)
            {
                // Connects now and disconnects when the using scope ends, including when a
                // property read throws.
                using var raii = new RaiiAdapter<ICommonApolloReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect());

                var bleVersion = "n/a";

                // Only BLE-capable view models expose a BLE version; all others keep n/a.
                if (viewModel is ICommonApolloBleReaderVewModel bleReader)
                {
                    bleVersion = bleReader.BLEVersion;
                }

                // A zero ID is shown as n/a; any other value is formatted as four upper-case hex
                // digits, so 2049 becomes 0x0801.
                var productId = viewModel.ProductId != 0 ? $"0x{viewModel.ProductId:X4}" : "n/a";
                var vendorId = viewModel.VendorId != 0 ? $"0x{viewModel.VendorId:X4}" : "n/a";

                return new CommonApolloReaderDiagnosticView()
                {
                    ProductId = productId,
                    VendorId = vendorId,
                    SerialNumber = viewModel.SerialNumber,
                    FirmwareVersion = viewModel.FirmwareVersion,
                    HardwareVersion = viewModel.HardwareVersion,
                    SAMVersion = viewModel.SAMVersion,
                    SAMAtr = viewModel.SAMAtr,
                    SDRVersion = viewModel.SDRVersion,
                    BLEVersion = bleVersion,
                    NumberOfAntennas = viewModel.NumberOfAntennas,
                };
            }
        }

        /// <summary>
        /// Inspects a package file before upload and returns its file name and components,
        /// rejecting WBO packages that lack the core firmware matching the detected secure element
        /// processor.
        /// </summary>
        [HttpGet]
        [Route("contentData")]
        public IActionResult GetContentData(string path, string readerId)
        {
            // The processor type comes from the reader's SAM ATR and decides which core firmware
            // component a WBO package must contain.
            var processorType = SeProcessorTypeChecker.CheckProcessorUsingAtr(GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId).SAMAtr);
            // Both SLE88 variants count as SLE88; the flag is also passed on to the upload model.
            var sle88Enabled = processorType == SeProcessorEnum.Sle88 ||
                               processorType == SeProcessorEnum.Sle88SNMPLoader;

            try
            {
                var extension = Path.GetExtension(path).ToLowerInvariant();

                switch (extension)
                {
                    case ".wbo":
                    {
                        // The archive wraps the file stream and is disposed when this case block
                        // ends.
                        using var wboArchive = new WboArchive(new FileStream(path, FileMode.Open));

                        var apolloComponents = wboArchive.GetApolloFiles();
                        var isCoreFirmwarePackage = apolloComponents
                            .Any(c => c.ApolloFileType == WboApolloFileType.CoreFirmware);
                        var isCoreSt33FirmwarePackage = apolloComponents
                            .Any(c => c.ApolloFileType == WboApolloFileType.ST33);

                        // ST33 readers need an ST33 core firmware component and SLE88 readers need
                        // the regular core firmware component; any other processor type passes
                        // without either check.
                        if (processorType == SeProcessorEnum.St33 ||
                            processorType == SeProcessorEnum.St33SNMPLoader)
                        {
                            if (!isCoreSt33FirmwarePackage)
                                throw new ReaderUpdateException(
                                    "The WBO file does not contain Core Firmware for ST33 processor. Please use a WBO file with ST33-compatible Core Firmware.");
                        }
                        else if (sle88Enabled)
                        {
                            if (!isCoreFirmwarePackage)
                                throw new ReaderUpdateException(
                                    "An older-generation Apollo reader has been detected. " +
                                    "The WBO package is intended only for PN codes with '2' in the third position from the end.");
                        }

                        var fileInfo = new FileInfo(path);
                        return Ok(new UploadFirmwareFilesModel(wboArchive, fileInfo.Name, sle88Enabled));
                    }

                    // A .cfg file is a single configuration, so only its name is returned and
                    // Files stays null.
                    case ".cfg":
                    {
                        var fileInfo = new FileInfo(path);
                        return Ok(new UploadFirmwareFilesModel() { FileName = fileInfo.Name, Files = null });
                    }

                    default:
                        // Caught below and turned into a 400 response.
                        throw new NotSupportedException($"Extension \"{extension}\" not supported");
                }
            }

            catch (ReaderUpdateException ex)
            {
                // Both expected rejections return 400 with the message as Title and a fixed hint
                // in customErrorMessage; any other exception goes through
                // GetExceptionActionResult.
                return BadRequest(new { Title = ex.Message, customErrorMessage = "Unsupported file" });
            }
            catch (NotSupportedException ex)
            {
                return BadRequest(new { Title = ex.Message, customErrorMessage = "Unsupported file extension" });
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <summary>
        /// Runs a card technology scan as one tracked stage with id 0, pushes progress over SignalR
        /// and returns the detected technologies. Most failures become a stage error together with
        /// an empty 200 result.
        /// </summary>
        [HttpGet]
        [Route("detectCardTechnologies")]
        public IActionResult DetectCardTechnologies(string readerId)
        {
            var stage = new Stage()
            {
                Id = 0,
                Type = StageType.CardTechnologiesDetection,
                Details = "Card technologies scan"
            };

            var stageProgress = new StageProgress()
            {
                Id = stage.Id,
                Progress = 0
            };

            // Each progress report updates the shared StageProgress object and broadcasts it to
            // all clients.
            var progressReporter = new Progress<PercentageProgress<int>>();
            progressReporter.ProgressChanged += (_, progress) =>
            {
                stageProgress.Progress = progress.PercentageCompletion;
                _hubContext.Clients.All.NotifyProgress(stageProgress);
            };

            ICommonApolloReaderViewModel viewModel;
            DriverInstance driver;
            string readerSerialNumber;

            try
            {
                // Clients learn about the single stage before the reader is looked up, so a
                // missing reader can still be reported against stage 0.
                _hubContext.Clients.All.Prepare(new List<Stage>() { stage });
                _hubContext.Clients.All.BeginStage(stage.Id);
                viewModel = GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId);
                // VendorId and ProductId are narrowed to ushort for the driver lookup.
                driver = _systemInformationProvider.GetReaderDriver((ushort)viewModel.VendorId, (ushort)viewModel.ProductId);
            }
            catch (ViewModelNotFoundException ex)
            {
                var msg = $"Device not found.";
                Logger.LogError(ex, msg);
                var stageError = new StageError()
                {
                    Id = stage.Id,
                    Message = msg
                };
                _hubContext.Clients.All.Error(stageError);
                // An unknown reader ends with 404 after the stage error; other setup failures
                // return 500 without sending a stage error.
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Failed to start up tracking via SignalR");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }

            // Only a driver whose name contains the checked substring, in any letter case, is
            // accepted; otherwise clients get a stage error and the call returns 500.
            if (!driver.Name.Contains("HID", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.LogError("Card technology detection is currently limited to be run under Windows OS and HID CCID driver installed.");
                var stageError = new StageError()
                {
                    Id = stage.Id,
                    Message = "Card technology detection is currently limited to be run under Windows OS and HID CCID driver installed."
                };
                _hubContext.Clients.All.Error(stageError);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }

            // The serial number is kept so the failure path can find the reader again by serial
            // instead of reusing this view model.
            readerSerialNumber = viewModel.SerialNumber;
            try
            {
                // With CancellationToken.None the scan cannot be cancelled from here. CSN and PACS
                // show n/a when absent, and IsPacsAvailable is true only when PACS data holds at
                // least one byte, since a null Pacs compares as false.
                var technologies = _cardTechnologyDetectionService.DetectCardTechnology(viewModel.SerialNumber, progressReporter, CancellationToken.None)
                    .Select(x => new CardTechnologyView()
                    {
                        Description = x.Technology.GetDescription(),
                        Atr = x.Atr.Data.ToHexString(),
                        Csn = x.Csn?.Data.ToHexString() ?? "n/a",
                        RawPacs = x.Pacs?.Data.ToHexString() ?? "n/a",
                        IsPacsAvailable = x.Pacs?.Data.Count > 0
                    });

                _hubContext.Clients.All.EndStage(stage.Id);
                _hubContext.Clients.All.Complete();

                return Ok(technologies);
            }
            catch (NotSupportedException ex)
            {
                // An unsupported reader gets a stage error but still a 200 response with an empty
                // list.
                Logger.LogError(ex, "Card technology detection is currently limited to be run on a reader with firmware version 01.03.013D or newer.");
                var stageError = new StageError()
                {
                    Id = stage.Id,
                    Message = "Card technology detection is currently limited to be run on a reader with firmware version 01.03.013D or newer."
                };
                _hubContext.Clients.All.Error(stageError);
                return Ok(Array.Empty<CardTechnologyView>());
            }
            catch (Exception ex)
            {
                var message = $"Card technology detection procedure has failed.";
                Logger.LogError(ex, message);
                var stageError = new StageError()
                {
                    Id = stage.Id,
                    Message = message
                };
                _hubContext.Clients.All.Error(stageError);

                // Recover reader after failed detection attempt
                var readerViewModel = GetReaderViewModelFromSerialNumber<ICommonApolloReaderViewModel>(readerSerialNumber);
                // The reader is connected only long enough to issue the reboot.
                readerViewModel.Connect();
                readerViewModel.RebootDevice();
                readerViewModel.Disconnect();

                return Ok(Array.Empty<CardTechnologyView>());
            }
        }

        /// <summary>
        /// Applies a .wbo or .cfg package: it checks the extension and processor type, builds the
        /// steps, announces all stages, then runs the steps in order and stops at the first one
        /// that still fails after its retries.
        /// </summary>
        [HttpPost]
        [Route("upload")]
        public IActionResult Upload(string path, string readerId)
        {
            try
            {
                var extension = Path.GetExtension(path).ToLowerInvariant();
                // Checked before any reader lookup, so an unsupported file is rejected without
                // touching the reader.
                if (extension != ".wbo" && extension != ".cfg")
                {
                    throw new NotSupportedException($"Extension \"{extension}\" not supported");
                }

                var viewModel = GetReaderViewModelFromGuid<ICommonApolloReaderViewModel>(readerId);
                var seProcessorType = SeProcessorTypeChecker.CheckProcessorUsingAtr(viewModel.SAMAtr);

                // An Unknown processor type aborts the upload because step selection depends on
                // it.
                if (seProcessorType == SeProcessorEnum.Unknown)
                {
                    throw new ReaderUpdateException("Unable to determine SE Processor type");
                }

                var isBleSupported = viewModel is ICommonApolloBleReaderVewModel;

                // Disposing the source closes the WBO archive once all steps are done or one has
                // failed.
                using var updateSource = new UpdateSource(path);
                // PrepareUpdateSteps is an iterator, so the SelectMany below and the foreach each
                // run it again; stageId restarts at 0 each time, so the stage ids announced to
                // clients match those of the steps that execute.
                var steps = PrepareUpdateSteps(updateSource, seProcessorType, isBleSupported);
                _hubContext.Clients.All.Prepare(steps.SelectMany(step => step.Stages));

                foreach (var step in steps)
                {
                    try
                    {
                        step.BeginCurrentStage();
                        // The failure callback logs the error, tries an EEM reboot, restarts the
                        // core readers service and then waits 5 seconds so the reader can come
                        // back before the next attempt.
                        new Action(() => step.ExecuteStep(viewModel.SerialNumber, updateSource)).ExecuteWithRetries(3u, 3000, exception =>
                        {
                            Logger.LogError($"Update procedure has failed - reason: {exception}");
                            Logger.LogInformation("Performing another attempt");
                            RebootApolloReaderOverEemInterface();
                            ResetCoreReadersService();
                            Thread.Sleep(5000);
                        });
                        step.EndCurrentStage();
                    }
                    catch (ReaderUpdateException ex)
                    {
                        // A failing step reports the error against its current stage and rethrows,
                        // so later steps never run and the outer catch builds the response.
                        _hubContext.Clients.All.Error(new StageError()
                        {
                            Id = step.CurrentStageId,
                            Message = ex.Message
                        });
                        throw;
                    }
                    catch (Exception)
                    {
                        // Unexpected failures hide their message from clients behind a fixed text.
                        _hubContext.Clients.All.Error(new StageError()
                        {
                            Id = step.CurrentStageId,
                            Message = "Unexpected error occured"
                        });
                        throw;
                    }
                }

                // Complete is sent only after every step has ended its stage.
                _hubContext.Clients.All.Complete();
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        [HttpGet]
        [Route("readerSettings")]
        public IActionResult GetReaderSettings(string serialNumber)
        {
            // The reader is found by serial number here, unlike the GUID lookups used by the
            // diagnostic, content and upload endpoints.
            try
            {
                var commonApolloReaderSettingsData = GetReaderSettingsData(GetReaderViewModelFromSerialNumber<ICommonApolloReaderViewModel>(serialNumber));
                return Ok(commonApolloReaderSettingsData);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        [HttpPost]
        [Route("validateSettings")]
        public IActionResult ValidateSettings(string serialNumber, [FromBody] CommonApolloReaderSettingsView readerSettingsData)
        {
            // Returns Success when the requested settings pass VerifySettings; any other result is
            // logged by reason and answered with the same warning asking the user to confirm the
            // KBW switch.
            try
            {
                var viewModel = GetReaderViewModelFromSerialNumber<ICommonApolloReaderViewModel>(serialNumber);
                var status = VerifySettings(viewModel, readerSettingsData);

                switch (status)
                {
                    case VerificationResult.Ok:
                        return Ok(new BaseView() { ErrorCode = ErrorCode.Success });

                    case VerificationResult.LegacyHw:
                        Logger.LogWarning($"Reader {serialNumber} has legacy hardware. Returning to CCID mode might not be possible.");
                        break;

                    case VerificationResult.LegacyFw:
                        Logger.LogWarning($"Reader {serialNumber} has legacy firmware. Returning to CCID mode might not be possible.");
                        break;

                    case VerificationResult.NoEem:
                        Logger.LogWarning($"Reader {serialNumber} does not have active EEM interface. Returning to CCID mode might not be possible.");
                        break;

                    case VerificationResult.NoAdminRights:
                        Logger.LogWarning($"User of reader {serialNumber} does not have admin privileges. Returning to CCID mode might not be possible.");
                        break;
                }

                // The warning comes back with status 200 for every non-Ok result; the specific
                // reason appears only in the log.
                return Ok(new AppMessageView()
                {
                    MessageType = MessageType.Warning,
                    Title = "Do you want to proceed ?",
                    Message = "Please be aware that in current reader configuration, after switching the device to KBW mode, " +
                              "returning to CCID operating mode might not be possible. See the User Guide document for more information.",
                    AutomaticallyDisappears = false,
                    ErrorCode = ErrorCode.ApolloModeSwitchingWarning
                });
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        [HttpPost]
        [Route("readerSettings")]
        public IActionResult SetReaderSettings(string serialNumber, [FromBody] CommonApolloReaderSettingsView readerSettingsData)
        {
            // Applies the settings without calling VerifySettings; validation happens in its own
            // request.
            try
            {
                var viewModel = GetReaderViewModelFromSerialNumber<ICommonApolloReaderViewModel>(serialNumber);
                SetReaderSettingsData(viewModel, readerSettingsData);

                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <summary>
        /// Reads the current EEM state while connected under the view-model lock.
        /// </summary>
        private static CommonApolloReaderSettingsView GetReaderSettingsData(ICommonApolloReaderViewModel viewModel)
        {
            lock (viewModel)
            {
                using var raii = new RaiiAdapter<ICommonApolloReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect());
                return new CommonApolloReaderSettingsView()
                {
                    IsEemInterfaceEnabled = viewModel.IsEemInterfaceEnabled(),

                    // Regardless of current device mode, always read it as Ccid. In only this way
                    // the view model will be updated with the requested parameters
                    // in case control parameters are changed by user
                    OperatingMode = DeviceMode.Ccid
                };
            }
        }

        /// <summary>
        /// Applies any EEM change first, then either switches to KBW or, when only EEM changed,
        /// calls ApplySettings; the KBW path does not call ApplySettings.
        /// </summary>
        private void SetReaderSettingsData(ICommonApolloReaderViewModel viewModel, CommonApolloReaderSettingsView readerSettingsData)
        {
            lock (viewModel)
            {
                using var raii = new RaiiAdapter<ICommonApolloReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect());
                var shouldApplyEemSettings = readerSettingsData.IsEemInterfaceEnabled != viewModel.IsEemInterfaceEnabled();
                // Any mode other than Ccid is treated as a request for keyboard wedge mode.
                var shouldChangeOperatingMode = readerSettingsData.OperatingMode != DeviceMode.Ccid;

                // The EEM switch is issued only when the request carries a value.
                if (shouldApplyEemSettings && readerSettingsData.IsEemInterfaceEnabled.HasValue)
                {
                    viewModel.SwitchEemInterface(readerSettingsData.IsEemInterfaceEnabled.Value);
                }

                // The KBW switch runs while the view model is still connected and locked, after
                // the EEM change above.
                if (shouldChangeOperatingMode)
                {
                    SwitchToKeyboardWedge(viewModel);
                }
                else if (shouldApplyEemSettings)
                {
                    viewModel.ApplySettings(true);
                }
            }
        }

        /// <summary>
        /// Builds update steps in fixed order: core firmware, BLE firmware, SE processor firmware,
        /// then configuration. Each step has one stage, and any component missing from the package
        /// is skipped.
        /// </summary>
        private IEnumerable<UpdateStep> PrepareUpdateSteps(UpdateSource updateSource, SeProcessorEnum seProcessorType, bool isBleSupported)
        {
            int stageId = 0;
            // Each call takes the next id, so a package with core, SE and configuration parts
            // yields stages 0, 1 and 2.
            Stage PrepareStage(StageType type, string details) => new Stage { Id = stageId++, Type = type, Details = details };

            // ST33 readers only get the ST33 core firmware and other readers only the regular
            // CoreFirmware component; the other variant in a package is ignored.
            if (seProcessorType == SeProcessorEnum.St33 ||
                seProcessorType == SeProcessorEnum.St33SNMPLoader)
            {
                if (updateSource.CoreFirmwareST33 != null)
                {
                    yield return new UpdateStep(_hubContext,
                        new[] { PrepareStage(StageType.Core, "Loading firmware version: " + updateSource.CoreFirmwareST33.Version) },
                        UpdateFirmwareSt33Procedure);
                }
            }
            else if (updateSource.CoreFirmware != null)
            {
                yield return new UpdateStep(_hubContext,
                    new[] { PrepareStage(StageType.Core, "Loading firmware version: " + updateSource.CoreFirmware.Version) },
                    UpdateFirmwareProcedure);
            }

            // BLE firmware is skipped on readers without a BLE view model, even when the package
            // contains it.
            if (updateSource.BleFirmware != null && isBleSupported)
            {
                yield return new UpdateStep(_hubContext,
                    new[] { PrepareStage(StageType.Ble, "Loading BLE firmware version: " + updateSource.BleFirmware.Version) },
                    UpdateBleFirmwareProcedure);
            }

            if (seProcessorType == SeProcessorEnum.St33 ||
                seProcessorType == SeProcessorEnum.St33SNMPLoader)
            {
                if (updateSource.SeProcessorFirmwareST33 != null)
                {
                    yield return new UpdateStep(_hubContext,
                        new[] { PrepareStage(StageType.SEProcessor, "Loading SE Processor firmware version: " + updateSource.SeProcessorFirmwareST33.Version) },
                        UpdateSeProcessorSt33Procedure);
                }
            }
            else if (updateSource.SeProcessorFirmware != null && updateSource.SeProcessorAssemblies != null)
            {
                // Non-ST33 SE updates need both firmware and assemblies; a bootloader component in
                // the package selects the bootloader variant of the procedure.
                if (updateSource.SeProcessorLoaderUpdater != null)
                {
                    yield return new UpdateStep(_hubContext,
                        new[] { PrepareStage(StageType.SEProcessor, "Loading SE Processor firmware version: " + updateSource.SeProcessorFirmware.Version) },
                        UpdateSeProcessorWithBootloaderProcedure);
                }
                else
                {
                    yield return new UpdateStep(_hubContext,
                        new[] { PrepareStage(StageType.SEProcessor, "Loading SE Processor firmware version: " + updateSource.SeProcessorFirmware.Version) },
                        UpdateSeProcessorProcedure);
                }
            }

            // Configuration and custom commands share one step and one stage;
            // UpdateConfigurationProcedure splits that stage's progress when both are present.
            if (updateSource.Configuration != null || updateSource.CustomCommands != null)
            {
                yield return new UpdateStep(_hubContext,
                    new[] { PrepareStage(StageType.Configuration, $"Loading configuration: {updateSource.Configuration?.Description} {updateSource.CustomCommands?.Description}") },
                    UpdateConfigurationProcedure);
            }
        }

        /// <summary>
        /// Each update procedure keeps its component streams open until the blocking Wait returns,
        /// because the action reads them while it runs; progress events are forwarded to the given
        /// reporter.
        /// </summary>
        private void UpdateBleFirmwareProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var bleFirmwareStream = updateSource.BleFirmware.GetContent())
            {
                var action = _readerUpgradeService.CreateUpdateBleFirmwareAction(uniqueId, bleFirmwareStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        /// <summary>
        /// Reads the regular CoreFirmware component; the ST33 variant below differs only in the
        /// component it reads.
        /// </summary>
        private void UpdateFirmwareProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var firmwareStream = updateSource.CoreFirmware.GetContent())
            {
                var action = _readerUpgradeService.CreateUpdateFirmwareAction(uniqueId, firmwareStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        private void UpdateFirmwareSt33Procedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var firmwareStream = updateSource.CoreFirmwareST33.GetContent())
            {
                var action = _readerUpgradeService.CreateUpdateFirmwareAction(uniqueId, firmwareStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        private void UpdateSeProcessorWithBootloaderProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var firmwareStream = updateSource.SeProcessorFirmware.GetContent())
            using (var loaderUpdaterStream = updateSource.SeProcessorLoaderUpdater.GetContent())
            using (var assembliesStream = updateSource.SeProcessorAssemblies.GetContent())
            {
                // Streams are passed as firmware, assemblies, loader updater, which is not the
                // order in which they were opened.
                var action = _readerUpgradeService.CreateUpdateSeProcessorWithBootloaderAction(uniqueId, firmwareStream, assembliesStream, loaderUpdaterStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        private void UpdateSeProcessorProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var firmwareStream = updateSource.SeProcessorFirmware.GetContent())
            using (var assembliesStream = updateSource.SeProcessorAssemblies?.GetContent() ?? Stream.Null)
            {
                var action = _readerUpgradeService.CreateUpdateSeProcessorAction(uniqueId, firmwareStream, assembliesStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        private void UpdateSeProcessorSt33Procedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var firmwareStream = updateSource.SeProcessorFirmwareST33.GetContent())
            using (var assembliesStream = Stream.Null)
            {
                var action = _readerUpgradeService.CreateUpdateSeProcessorAction(uniqueId, firmwareStream, assembliesStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        /// <summary>
        /// Sends the custom command component; UpdateConfigurationProcedure calls it before the
        /// core configuration.
        /// </summary>
        private void UpdateExtendedConfigurationProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var extendedConfigurationStream = updateSource.CustomCommands.GetContent())
            {
                var action = _readerUpgradeService.CreateUpdateCustomConfigurationAction(uniqueId, extendedConfigurationStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }
        private void UpdateCoreConfigurationProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            using (var configurationStream = updateSource.Configuration.GetContent())
            {
                var action = _readerUpgradeService.CreateUpdateConfigurationAction(uniqueId, configurationStream);
                action.TotalProgressChanged += (_, progress) => progressReporter.ReportProgress(progress);
                action.Start().Wait();
            }
        }

        /// <summary>
        /// Uses two progress sub-stages when both parts exist and one otherwise. Custom commands
        /// report in sub-stage 0 and configuration in the next, so with both present, configuration
        /// at 50% gives 150 of 200, or 75% of the stage.
        /// </summary>
        private void UpdateConfigurationProcedure(string uniqueId, UpdateSource updateSource, IUpdateStepProgressReporter progressReporter)
        {
            var progressSplitter = updateSource.CustomCommands != null && updateSource.Configuration != null
                ? new ProgressSplitter(progressReporter, 2)
                : new ProgressSplitter(progressReporter, 1);
            if (updateSource.CustomCommands != null)
            {
                UpdateExtendedConfigurationProcedure(uniqueId, updateSource, progressSplitter);
            }
            // With a single sub-stage the move is clamped at 0, so a configuration-only upload
            // still reports from 0 to 100.
            progressSplitter.MoveToNextStage();

            if (updateSource.Configuration != null)
            {
                UpdateCoreConfigurationProcedure(uniqueId, updateSource, progressSplitter);
            }
        }

        /// <summary>
        /// Best-effort reboot used between retries: every failure is logged as a warning and
        /// swallowed, so the retry loop carries on.
        /// </summary>
        private void RebootApolloReaderOverEemInterface()
        {
            Logger.LogInformation($"Trying to reboot Apollo reader over EEM interface");
            try
            {
                // The connector's tasks are waited on synchronously through .Result.
                if (_eemConnector.IsAvailable().Result)
                {
                    Logger.LogInformation($"EEM interface is available");
                    if (!_eemConnector.IsValidResponse(_eemConnector.SendCommand(DisableSamCommand).Result) ||
                        !_eemConnector.IsValidResponse(_eemConnector.SendCommand(ApplyAndRebootCommand).Result))
                    {
                        Logger.LogWarning("Failed to reboot Apollo reader over EEM interface");
                    }
                }
                else
                {
                    Logger.LogWarning($"EEM interface isn't available");
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning(e, "Failed to reboot Apollo reader over EEM interface");
            }
        }

        /// <summary>
        /// Called from the retry callback right after the EEM reboot attempt.
        /// </summary>
        private void ResetCoreReadersService()
        {
            Logger.LogInformation("Resetting core readers service - all reader contexts and handles will be renewed");
            _coreReadersService.Restart();
        }

        /// <summary>
        /// Blocks until the reader reappears as a keyboard wedge with the same serial number or 15
        /// seconds pass; errors are logged and rethrown to the settings request.
        /// </summary>
        public void SwitchToKeyboardWedge(ICommonApolloReaderViewModel viewModel)
        {
            try
            {
                // Tracking starts before the switch is issued, so an event raised quickly by the
                // mode change is not missed.
                var deviceModeSwitchingTask = TrackSwitchingToKbwCompletion(viewModel.SerialNumber, TimeSpan.FromSeconds(15));
                _deviceModeSwitcher.SwitchDeviceMode(viewModel.SerialNumber, DeviceMode.Kbw);
                // A timeout or failure surfaces from Wait and reaches the catch below.
                deviceModeSwitchingTask.Wait();

                Logger.LogInformation($"Device {viewModel.Id} switched to KBW mode successfully.");
            }
            catch (Exception ex)
            {
                Logger.LogError($"{ex}");
                Logger.LogError($"Unable to switch device {viewModel.Id} to KBW mode.");
                throw;
            }
        }

        /// <summary>
        /// Completes when a KeyboardWedgeAdded event carries this serial number, compared ignoring
        /// case; the token source cancels after the timeout and is disposed once the await returns.
        /// </summary>
        private async Task TrackSwitchingToKbwCompletion(string serialNumber, TimeSpan timeout)
        {
            using (var cancellationSource = new CancellationTokenSource(timeout))
            {
                await TaskUtilities.WrapEventToTask<IKeyboardWedgeViewModel>(
                        handler => _keyboardWedgeService.KeyboardWedgeAdded += handler,
                        handler => _keyboardWedgeService.KeyboardWedgeAdded -= handler,
                        cancellationSource.Token,
                        model => string.Equals(model.SerialNumber, serialNumber, StringComparison.OrdinalIgnoreCase))
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Parses a dotted firmware string with exactly three non-empty parts, each read as hex;
        /// 01.03.013D gives 1.3.317, which passes the 1.2.251 minimum. Null throws
        /// ArgumentNullException, a wrong part count throws FormatException, and a non-hex part
        /// throws from int.Parse.
        /// </summary>
        private static Version ParseFirmwareVersion(string firmwareVersion)
        {
            if (firmwareVersion == null)
                throw new ArgumentNullException(nameof(firmwareVersion));

            // RemoveEmptyEntries drops empty parts, so 01..03.013D still yields three parts.
            var numbers = firmwareVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (numbers.Length != 3)
                throw new FormatException("Invalid format - expected XX.XX.XXXX");

            var values = numbers
                .Select(number => int.Parse(number, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture))
                .ToArray();

            return new Version(values[0], values[1], values[2]);
        }

        /// <summary>
        /// Checks run in the order hardware, firmware, privileges, EEM, and stop at the first
        /// failure, so a reader failing several of them reports only the earliest; a request for
        /// Ccid mode returns Ok without any check.
        /// </summary>
        private VerificationResult VerifySettings(ICommonApolloReaderViewModel viewModel, CommonApolloReaderSettingsView readerSettingsView)
        {
            lock (viewModel)
            {
                using var raii = new RaiiAdapter<ICommonApolloReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect());

                // Return OK if user changes mode to CCID
                bool operatingModeIsKbw = readerSettingsView.OperatingMode != DeviceMode.Ccid;

                if (!operatingModeIsKbw)
                {
                    return VerificationResult.Ok;
                }

                // Check Hardware version
                if (!VerifyHardware(viewModel))
                {
                    return VerificationResult.LegacyHw;
                }

                // Check Firmware version
                if (!VerifyFirmware(viewModel))
                {
                    return VerificationResult.LegacyFw;
                }

                // Check user privileges
                if (!VerifyUserPrivileges())
                {
                    return VerificationResult.NoAdminRights;
                }

                // Check EEM availability
                if (!VerifyEemAvailability(readerSettingsView))
                {
                    return VerificationResult.NoEem;
                }

                // Return OK if all required conditions are satisfied
                return VerificationResult.Ok;
            }
        }

        /// <summary>
        /// A null BoardType counts as legacy hardware.
        /// </summary>
        private bool VerifyHardware(ICommonApolloReaderViewModel viewModel)
        {
            return viewModel.BoardType.HasValue && Gen2BoardTypes.Contains(viewModel.BoardType.Value);
        }

        /// <summary>
        /// A malformed firmware string throws from ParseFirmwareVersion instead of returning false.
        /// </summary>
        private static bool VerifyFirmware(ICommonApolloReaderViewModel viewModel)
        {
            var readerFw = ParseFirmwareVersion(viewModel.FirmwareVersion);
            return readerFw >= Sp20FwVersion;
        }

        /// <summary>
        /// Admin rights are required only on Linux; on any other host this check passes.
        /// </summary>
        private bool VerifyUserPrivileges()
        {
            return !_appEnvironmentInformationProvider.IsLinux() || _appEnvironmentInformationProvider.HasAdminPrivileges();
        }

        /// <summary>
        /// The request must enable EEM explicitly; null or false fails without querying the
        /// connector, because the &amp;&amp; stops early.
        /// </summary>
        private bool VerifyEemAvailability(CommonApolloReaderSettingsView readerSettingsView)
        {
            return readerSettingsView.IsEemInterfaceEnabled is true && _eemConnector.IsAvailable().Result;
        }

        /// <summary>
        /// Ordered like the checks in VerifySettings; ValidateSettings maps each non-Ok value to
        /// its own log warning.
        /// </summary>
        private enum VerificationResult
        {
            Ok,
            LegacyHw,
            LegacyFw,
            NoAdminRights,
            NoEem,
        }

        /// <summary>
        /// Opens an update package by extension and exposes each component by role. For .wbo the
        /// archive stays open until Dispose so components can stream their content, while .cfg
        /// yields only a Configuration backed by the file.
        /// </summary>
        private class UpdateSource : IDisposable
        {
            private const string WboFileExtension = ".wbo";
            private const string ConfigFileExtension = ".cfg";
            private readonly WboArchive _archive;
            public IApolloComponent CoreFirmware { get; }
            public IApolloComponent CoreFirmwareST33 { get; }
            public IApolloComponent BleFirmware { get; }

            public IApolloComponent SeProcessorFirmware { get; }
            public IApolloComponent SeProcessorFirmwareST33 { get; }
            public IApolloComponent SeProcessorAssemblies { get; }
            public IApolloComponent Configuration { get; }
            public IApolloComponent SeProcessorLoaderUpdater { get; }
            public IApolloComponent CustomCommands { get; }

            public UpdateSource(string filePath)
            {
                // A missing file throws FileNotFoundException before the extension is looked at.
                if (!System.IO.File.Exists(filePath))
                {
                    throw new FileNotFoundException(nameof(filePath));
                }

                var extension = Path.GetExtension(filePath).ToLowerInvariant();

                // Any other extension leaves every component null; Upload rejects such files
                // before this point.
                switch (extension)
                {
                    case WboFileExtension:
                        {
                            _archive = new WboArchive(new FileStream(filePath, FileMode.Open));

                            var components = _archive.GetApolloFiles();
                            // SingleOrDefault leaves a role null when it is absent and throws
                            // InvalidOperationException on more than one match, for example an
                            // archive holding both an SE21Firmware and an SEFirmware component.
                            SeProcessorLoaderUpdater = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.Bootloader);
                            CoreFirmware = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.CoreFirmware);
                            CoreFirmwareST33 = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.ST33);
                            BleFirmware = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.BleFirmware);
                            SeProcessorFirmware = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.SE21Firmware || component.ApolloFileType == WboApolloFileType.SEFirmware);
                            SeProcessorFirmwareST33 = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.ST33SEFirmware);
                            SeProcessorAssemblies = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.SE21Assemblies || component.ApolloFileType == WboApolloFileType.SEAssemblies);
                            Configuration = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.Configuration);
                            CustomCommands = components.SingleOrDefault(component => component.ApolloFileType == WboApolloFileType.CustomCommand);

                            break;
                        }

                    case ConfigFileExtension:
                        {
                            Configuration = new ConfigFile(filePath);
                            break;
                        }
                }
            }

            /// <summary>
            /// Only .wbo sources own an archive; for .cfg this does nothing.
            /// </summary>
            public void Dispose()
            {
                _archive?.Dispose();
            }

            /// <summary>
            /// Wraps a loose .cfg file as a configuration component with no version and no checksum
            /// support; each GetContent call opens a new stream that the caller must dispose.
            /// </summary>
            private class ConfigFile : IApolloComponent
            {
                private readonly string _filePath;

                public WboApolloFileType ApolloFileType => WboApolloFileType.Configuration;

                public string Version => string.Empty;

                public string FileName { get; }

                public string Description => "Custom Configuration";

                public string GetChecksum()
                {
                    throw new NotSupportedException();
                }

                public Stream GetContent()
                {
                    return new FileStream(_filePath, FileMode.Open);
                }

                public ConfigFile(string filePath)
                {
                    if (!System.IO.File.Exists(filePath))
                    {
                        throw new FileNotFoundException(nameof(filePath));
                    }

                    _filePath = filePath;
                    FileName = Path.GetFileName(_filePath);
                }
            }
        }

        /// <summary>
        /// Shared by UpdateStep and ProgressSplitter, so a procedure reports progress the same way
        /// whether or not its progress is being split.
        /// </summary>
        private interface IUpdateStepProgressReporter
        {
            void MoveToNextStage();
            void ReportProgress<T>(PercentageProgress<T> progress) where T : IConvertible;
        }

        /// <summary>
        /// Pairs one update procedure with its stages and throttles the progress sent to clients;
        /// the stage enumerator starts on the first stage, and every step built in this class has
        /// exactly one.
        /// </summary>
        private class UpdateStep : IUpdateStepProgressReporter
        {
            private const float ProgressValueMinChange = 1f;
            private const int ProgressTimeMinChangeInMs = 200;
            public IEnumerable<Stage> Stages { get; }
            /// <summary>
            /// The stage the enumerator is on, used by Upload to tag errors.
            /// </summary>
            public int CurrentStageId => _stageEnumerator.Current.Id;
            private readonly IHubContext<ProgressNotificationHub, IProgressTrackingClient> _hubContext;
            private readonly Action<string, UpdateSource, IUpdateStepProgressReporter> _action;
            private readonly IEnumerator<Stage> _stageEnumerator;
            /// <summary>
            /// Both throttle fields start at zero and the default time, so the first report only
            /// needs to exceed 1 percent.
            /// </summary>
            private float _lastProgressValue;
            private DateTime _lastProgressTime;

            public UpdateStep(IHubContext<ProgressNotificationHub, IProgressTrackingClient> hubContext, IEnumerable<Stage> stages, Action<string, UpdateSource, IUpdateStepProgressReporter> action)
            {
                _hubContext = hubContext ?? throw new ArgumentNullException(nameof(hubContext));
                _action = action ?? throw new ArgumentNullException(nameof(action));
                Stages = stages ?? throw new ArgumentNullException(nameof(stages));
                _stageEnumerator = Stages.GetEnumerator();
                // Moving once here makes Current valid for BeginCurrentStage and CurrentStageId
                // before the step runs.
                _stageEnumerator.MoveNext();
            }

            /// <summary>
            /// Ends the current stage and begins the next, resetting the throttle; when no stage is
            /// left it throws InvalidOperationException after ending the current one.
            /// </summary>
            public void MoveToNextStage()
            {
                _lastProgressValue = 0;
                _lastProgressTime = DateTime.Now;
                EndCurrentStage();
                if (!_stageEnumerator.MoveNext())
                {
                    throw new InvalidOperationException($"No more stages available");
                }

                BeginCurrentStage();
            }

            public void ReportProgress<T>(PercentageProgress<T> progress) where T : IConvertible
            {
                if (CheckIfNotificationRequired(progress))
                {
                    _hubContext.Clients.All.NotifyProgress(new StageProgress() { Id = _stageEnumerator.Current.Id, Progress = progress.PercentageCompletion });
                }
            }

            /// <summary>
            /// The step passes itself as the progress reporter to the procedure.
            /// </summary>
            public void ExecuteStep(string readerName, UpdateSource updateSource)
            {
                _action.Invoke(readerName, updateSource, this);
            }

            public void BeginCurrentStage()
            {
                _hubContext.Clients.All.BeginStage(_stageEnumerator.Current.Id);
            }

            public void EndCurrentStage()
            {
                _hubContext.Clients.All.EndStage(_stageEnumerator.Current.Id);
            }

            /// <summary>
            /// A report is sent only when progress rose by more than 1 point and more than 200 ms
            /// have passed since the last sent one; after sending 10%, a report of 11% is dropped,
            /// while 12% arriving 300 ms later is sent and becomes the new baseline.
            /// </summary>
            private bool CheckIfNotificationRequired<T>(PercentageProgress<T> progress) where T : IConvertible
            {
                var now = DateTime.Now;
                var requireNotification =
                    progress.PercentageCompletion - _lastProgressValue > ProgressValueMinChange
                    && now - _lastProgressTime > TimeSpan.FromMilliseconds(ProgressTimeMinChangeInMs);

                if (requireNotification)
                {
                    _lastProgressValue = progress.PercentageCompletion;
                    _lastProgressTime = now;
                }

                return requireNotification;
            }
        }

        /// <summary>
        /// Maps the progress of consecutive sub-stages onto one reporter: each sub-stage adds 100
        /// units to a total of numberOfStages times 100, and the parent step's own stage is never
        /// advanced.
        /// </summary>
        private class ProgressSplitter : IUpdateStepProgressReporter
        {
            private readonly IUpdateStepProgressReporter _progressReporter;
            private readonly PercentageProgress<int> _progress;
            private readonly int _numberOfStages;
            private int _stageNumber;

            public ProgressSplitter(IUpdateStepProgressReporter progressReporter, int numberOfStages)
            {
                _progressReporter = progressReporter;
                _numberOfStages = numberOfStages;
                _progress = new PercentageProgress<int>(numberOfStages * 100);
            }

            public void MoveToNextStage()
            {
                // Clamped so it never moves past the last sub-stage; with a single sub-stage it
                // stays at 0.
                _stageNumber = Math.Min(_stageNumber + 1, _numberOfStages - 1);
            }

            public void ReportProgress<T>(PercentageProgress<T> progress) where T : IConvertible
            {
                // In sub-stage 1 of 2 at 40% completion, for example, the value becomes 140 of
                // 200.
                _progress.Value = _stageNumber * 100 + progress.PercentageCompletion;
                _progressReporter.ReportProgress(_progress);
            }
        }
    }
}
