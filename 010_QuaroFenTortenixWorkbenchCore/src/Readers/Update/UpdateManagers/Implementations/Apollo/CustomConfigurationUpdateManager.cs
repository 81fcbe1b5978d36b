/*
 * Replays a text source of hex-encoded command and expected-response line pairs to a reader. It
 * then applies settings, waits for the reader to restart and logs in again if a password is
 * stored. Logging from the communication provider is switched off at the start. It is switched
 * back on before the unsupported-model throw, in both catch blocks and after the success log.
 * Progress is the share of the source stream already read, and a pair whose response reports an
 * error stops the run with a ReaderUpdateException.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.HidCommunication.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManagers.Base;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using WorkbenchCore.Utilities;
using NLog;
using System;
using System.IO;
using System.Threading;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManagers.Implementations.Apollo
{
    internal class CustomConfigurationUpdateManager : BaseApolloUpdateManager, ICustomConfigurationUpdateManager
    {
        #region Private Fields

        private readonly ILogger _logger;

        #endregion Private Fields

        #region Public Constructors

        public CustomConfigurationUpdateManager(IReadersService readersService, IDiagnosticLogger diagnosticLogger, ISecretsStore secretsStore) : base(readersService, diagnosticLogger, secretsStore)
        {
            _logger = diagnosticLogger.GetLogger<CustomConfigurationUpdateManager>();
        }

        #endregion Public Constructors

        #region Public Methods

        public void UpdateCustomConfiguration(IReaderModel readerModel,
            Stream source,
            CancellationToken cancellationToken,
            IActionProgress progressReporter)
        {
            DiagnosticLogger.DisableLogger<CommunicationProvider>();
            _logger.Info("Custom configuration update procedure started - reader: " + readerModel.Name);

            var progress = PrepareProgressCallback(progressReporter);

            // This check is outside the try, so logging has to be re-enabled by hand before
            // throwing.
            if (!(readerModel is BaseReaderModel baseReaderModel))
            {
                DiagnosticLogger.EnableLogger<CommunicationProvider>();
                throw new ReaderUpdateException("Unsupported reader model");
            }

            try
            {
                progressReporter.ReportPhaseStarted(UpdatePhase.CustomCommands);

                OpenCommunicationChannel(baseReaderModel);

                SendCustomApduCommands(baseReaderModel, source, cancellationToken, progress);

                ApplySettingsAndRestart(baseReaderModel);

                // Closed before waiting because the reader drops off during the restart; the
                // finally block closes it again afterwards.
                CloseCommunicationChannel(baseReaderModel);

                // The results of both waits are ignored, so a reader that does not come back
                // within DefaultWaitingTimeoutMs does not fail the update here.
                ReadersService.WaitForReaderToDisappear(baseReaderModel.SerialNumber, DefaultWaitingTimeoutMs);
                ReadersService.WaitForReaderToAppear(baseReaderModel.SerialNumber, DefaultWaitingTimeoutMs, out _);


                if (IsPasswordAvailable(baseReaderModel, baseReaderModel.SerialNumber))
                {
                    OpenCommunicationChannel(baseReaderModel);
                    LoginUsingStoredPassword(baseReaderModel, baseReaderModel.SerialNumber);
                }
            }
            catch (ReaderUpdateException ex)
            {
                _logger.Error("Custom configuration update procedure failed - reason: " + ex.Message);
                DiagnosticLogger.EnableLogger<CommunicationProvider>();
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error("Custom configuration update procedure failed - reason: " + ex.Message);
                DiagnosticLogger.EnableLogger<CommunicationProvider>();
                throw new ReaderUpdateException(ex.Message, ex);
            }
            finally
            {
                CloseCommunicationChannel(baseReaderModel);
            }
            _logger.Info("Custom configuration update procedure finished successfully - reader: " + readerModel.Name);
            // Re-enabled after the finally block, so the final close still runs with provider
            // logging disabled.
            DiagnosticLogger.EnableLogger<CommunicationProvider>();
        }

        private static Progress<PercentageProgress<long>> PrepareProgressCallback(IActionProgress progressReporter)
        {
            return new Progress<PercentageProgress<long>>(
                progress =>
                {
                    progressReporter.ReportPhaseProgress(UpdatePhase.CustomCommands, progress);
                    progressReporter.ReportTotalProgress(progress);
                });
        }

        /// <summary>
        /// The source holds alternating lines: a hex command, then the hex response it should
        /// produce. The StreamReader disposes the source when done. The progress maximum is the
        /// source length, which is the compressed length for a DeflateStream.
        /// </summary>
        private void SendCustomApduCommands(BaseReaderModel baseReaderModel,
            Stream source,
            CancellationToken cancellationToken,
            IProgress<PercentageProgress<long>> progress)
        {
            var totalProgress = new PercentageProgress<long>(GetStreamLength(source));
            using (var stream = new StreamReader(source))
            {
                // Cancellation is checked only between pairs; it ends the loop and then throws,
                // so a cancelled run does not go on to apply and restart.
                while (!cancellationToken.IsCancellationRequested)
                {
                    var command = stream.ReadLine();
                    // Both lines are read before either is checked. With an odd line count the
                    // last command has no partner, and the method returns without sending it.
                    // Example: five lines send two pairs and drop the fifth.
                    var response = stream.ReadLine();
                    if (command == null)
                    {
                        // Reached the end of the data source
                        break;
                    }
                    if (response == null)
                    {
                        // Returning here also skips the cancellation check below.
                        return;
                    }

                    var request = baseReaderModel.ReaderApi.RequestsFactory.CreateCustomRequest(command.HexStringToByteArray(), response.HexStringToByteArray());
                    baseReaderModel.ReaderApi.SendRequest(request);
                    // The percentage in the message is still the value after the last successful
                    // pair, because it is updated only after validation.
                    ValidateResponseError(request.CheckAndDecodeResponse(), $"Custom configuration update procedure failed at {totalProgress.PercentageCompletion} %.");
                    // StreamReader reads the source ahead in buffered blocks, so this position can
                    // run ahead of the lines processed, and a small file may show 100 percent
                    // after its first pair.
                    totalProgress.Value = GetStreamPosition(source);
                    progress.Report(totalProgress);
                }
                // Throws only if cancellation ended the loop or was requested after the last pair;
                // a normal end of data passes silently.
                cancellationToken.ThrowIfCancellationRequested();
            }
        }
    }
}
#endregion Public Methods
