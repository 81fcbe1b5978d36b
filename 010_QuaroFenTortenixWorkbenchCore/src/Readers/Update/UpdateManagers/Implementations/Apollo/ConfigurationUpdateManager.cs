/*
 * Uploads a configuration package to a reader through the inherited start, load and finish steps,
 * with no login and no wait for a restart. Progress from loading is passed straight through as
 * both the phase progress and the total progress. A PC/SC error code 31 or a not-transacted error
 * while finishing is logged as a warning, and the update counts as successful. Other failures are
 * logged and surfaced as ReaderUpdateException, and the channel is closed afterwards.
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
    internal class ConfigurationUpdateManager : BaseApolloUpdateManager, IConfigurationUpdateManager
    {
        #region Private Fields

        private readonly ILogger _logger;

        #endregion Private Fields

        #region Public Constructors

        public ConfigurationUpdateManager(IReadersService readersService, IDiagnosticLogger diagnosticLogger, ISecretsStore secretsStore) : base(readersService, diagnosticLogger, secretsStore)
        {
            _logger = diagnosticLogger.GetLogger<ConfigurationUpdateManager>();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// The cancellation token is used only while loading the data; finishing cannot be
        /// cancelled.
        /// </summary>
        public void UpgradeConfiguration(IReaderModel readerModel, 
            Stream source, 
            CancellationToken cancellationToken, 
            IActionProgress progressReporter)
        {
            _logger.Info("Configuration update procedure started - reader: " + readerModel.Name);
            var progress = PrepareProgressCallback(progressReporter);

            // This is outside the try, so an unsupported model throws without opening or closing a
            // channel.
            if (!(readerModel is BaseReaderModel baseReaderModel))
            {
                throw new ReaderUpdateException("Unsupported reader model");
            }

            try
            {
                progressReporter.ReportPhaseStarted(UpdatePhase.Configuration);

                OpenCommunicationChannel(baseReaderModel);

                StartUpgradeProcedure(baseReaderModel);

                LoadUpgradeData(baseReaderModel, source, cancellationToken, progress);

                try
                {
                    // The filter is narrow: any other PcScException, or a failure before this
                    // step, reaches the outer handlers and fails the update.
                    FinishUpgradeProcedure(baseReaderModel, UpgradeType.Configuration);
                }
                catch (PcScException e) when (e.ErrorCode == 31 || e.PcScError == PcScError.ScardENotTransacted)
                {
                    _logger.Warn("An error occured while finishing configuration upgrade procedure: " + e.Message);
                }
            }
            catch (ReaderUpdateException ex)
            {
                _logger.Error("Configuration update procedure failed - reason: " + ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error("Configuration update procedure failed - reason: " + ex.Message);
                // Wraps everything else so the original exception stays available as the inner
                // exception.
                throw new ReaderUpdateException(ex.Message, ex);
            }
            finally
            {
                // Runs after the warning path too, so a tolerated finish error still ends with the
                // channel closed.
                CloseCommunicationChannel(baseReaderModel);
            }
            _logger.Info("Configuration update procedure finished successfully - reader: " + readerModel.Name);
        }

        /// <summary>
        /// A single phase needs no scaling, so the same progress object serves as both the phase
        /// and the total.
        /// </summary>
        private static Progress<PercentageProgress<long>> PrepareProgressCallback(IActionProgress progressReporter)
        {
            return new Progress<PercentageProgress<long>>(
                progress =>
                {
                    progressReporter.ReportPhaseProgress(UpdatePhase.Configuration, progress);
                    progressReporter.ReportTotalProgress(progress);
                });
        }
    }
}
#endregion Public Methods
