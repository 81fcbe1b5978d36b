/*
 * Builds cancellable update actions for a connected reader: firmware, BLE firmware, SE processor
 * (with or without a bootloader), configuration and custom configuration. Each Create method waits
 * for the reader with the given id to be recognized, then takes the first manager in the matching
 * injected collection that reports support for that reader model. The manager call is wrapped in a
 * closure that captures the model, the source streams, a new token source and the progress
 * controller, and is passed to that controller. The controller is returned to the caller, and any
 * failure before that point is thrown as a ReaderUpdateException.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
    internal class ReaderUpdateService : IReaderUpdateService
    {
        private readonly IReadersService _readersService;
        /// <summary>
        /// Enumeration order of each manager collection matters, because only the first manager
        /// whose IsReaderModelSupported returns true is used and any later ones are skipped.
        /// </summary>
        private readonly IEnumerable<IFirmwareUpdateManager> _firmwareUpgradeManagers;
        private readonly IEnumerable<IConfigurationUpdateManager> _configurationUpgradeManagers;
        private readonly IEnumerable<ISEProcessorUpdateManager> _seProcessorUpgradeManagers;
        private readonly IEnumerable<ICustomConfigurationUpdateManager> _customConfigurationUpgradeManagers;
        private readonly NLog.ILogger _logger;

        public ReaderUpdateService(IReadersService readersService, IEnumerable<IFirmwareUpdateManager> firmwareUpgradeManagers, IEnumerable<IConfigurationUpdateManager> configurationUpgradeManagers, IEnumerable<ISEProcessorUpdateManager> seProcessorUpgradeManagers, IEnumerable<ICustomConfigurationUpdateManager> customConfigurationUpgradeManagers, IDiagnosticLogger diagnosticDiagnosticLogger)
        {
            _readersService = readersService;
            _firmwareUpgradeManagers = firmwareUpgradeManagers;
            _configurationUpgradeManagers = configurationUpgradeManagers;
            _seProcessorUpgradeManagers = seProcessorUpgradeManagers;
            _customConfigurationUpgradeManagers = customConfigurationUpgradeManagers;
            // The logger is requested for this class type; here it only records SE processor
            // update progress.
            _logger = diagnosticDiagnosticLogger.GetLogger<ReaderUpdateService>();
        }

        public IActionProgressController CreateUpdateFirmwareAction(string uniqueId, Stream source)
        {
            // The reader must appear within the 30000 timeout, otherwise an exception carrying the
            // id is thrown; on success the out parameter supplies the model used for manager
            // selection and for the update itself.
            if (!_readersService.WaitForReaderToAppear(uniqueId, 30000, out IReaderModel readerModel)) throw new ReaderUpdateException($"Reader id:{uniqueId} has not been recognized");
            // An empty collection, or one where no manager supports the model, yields null, which
            // is turned into an exception on the next line.
            var manager = _firmwareUpgradeManagers.FirstOrDefault(u => u.IsReaderModelSupported(readerModel));
            if (manager == null) throw new ReaderUpdateException("Update isn't supported for this reader");
            // A fresh token source per action means cancelling one returned controller cannot
            // cancel any other update.
            var cancellationTokenSource = new CancellationTokenSource();
            var actionProgressHandler = new ActionProgressController();
            // The source stream is only used inside this closure, so the caller must keep it open
            // until the action actually runs.
            actionProgressHandler.SetAction(() =>
            {
                manager.UpdateFirmware(readerModel, source, cancellationTokenSource.Token, actionProgressHandler, Readers.Update.UpdateManagers.Base.BaseApolloUpdateManager.UpgradeType.Firmware);
            }, cancellationTokenSource);
            return actionProgressHandler;
        }

        /// <summary>
        /// Uses the same firmware manager collection as the main firmware update, but waits only
        /// 500 for the reader and passes the BleFirmware upgrade type instead of Firmware.
        /// </summary>
        public IActionProgressController CreateUpdateBleFirmwareAction(string uniqueId, Stream source)
        {
            if (!_readersService.WaitForReaderToAppear(uniqueId, 500, out IReaderModel readerModel)) throw new ReaderUpdateException($"Reader id:{uniqueId} has not been recognized");
            var manager = _firmwareUpgradeManagers.FirstOrDefault(u => u.IsReaderModelSupported(readerModel));
            if (manager == null) throw new ReaderUpdateException("Update isn't supported for this reader");
            var cancellationTokenSource = new CancellationTokenSource();
            var actionProgressHandler = new ActionProgressController();
            actionProgressHandler.SetAction(() =>
            {
                manager.UpdateFirmware(readerModel, source, cancellationTokenSource.Token, actionProgressHandler, Readers.Update.UpdateManagers.Base.BaseApolloUpdateManager.UpgradeType.BleFirmware);
            }, cancellationTokenSource);
            return actionProgressHandler;
        }

        public IActionProgressController CreateUpdateSeProcessorAction(string uniqueId, Stream firmwareSource, Stream assembliesSource)
        {
            // Delegates with a null bootloader stream, so both SE processor entry points share the
            // same lookup and action setup.
            return CreateUpdateSeProcessorWithBootloaderAction(uniqueId, firmwareSource, assembliesSource, null);
        }


        public IActionProgressController CreateUpdateSeProcessorWithBootloaderAction(string uniqueId, Stream firmwareSource, Stream assembliesSource, Stream bootloaderSource)
        {
            _logger.Info("SE Processor update procedure has been started in the reader update service.");
            // Logging happens before the wait, so a reader that is never recognized still leaves
            // the start message in the log.
            if (!_readersService.WaitForReaderToAppear(uniqueId, 30000, out IReaderModel readerModel)) throw new ReaderUpdateException($"Reader id:{uniqueId} has not been recognized");
            var manager = _seProcessorUpgradeManagers.FirstOrDefault(u => u.IsReaderModelSupported(readerModel));
            if (manager == null) throw new ReaderUpdateException("Update isn't supported for this reader");
            var actionProgressHandler = new ActionProgressController();
            var cancellationSource = new CancellationTokenSource();
            // The protocols state is built now, when the action is created, not when it runs; the
            // as cast gives null when the model does not derive from BaseReaderModel, and that
            // null is what ProtocolsState receives.
            var protocolsState = new ProtocolsState(readerModel as Readers.Models.BaseClasses.BaseReaderModel);
            _logger.Debug("Past getting protocol state");
            actionProgressHandler.SetAction(() =>
            {
                // All three streams, including a possibly null bootloader, go to the manager
                // unchanged together with the protocols state captured above.
                manager.UpdateSEProcessor(readerModel, protocolsState, firmwareSource, assembliesSource, bootloaderSource, cancellationSource.Token, actionProgressHandler);
            }, cancellationSource);
            return actionProgressHandler;
        }

        public IActionProgressController CreateUpdateCustomConfigurationAction(string uniqueId, Stream source)
        {
            if (!_readersService.WaitForReaderToAppear(uniqueId, 30000, out IReaderModel readerModel)) throw new ReaderUpdateException($"Reader id:{uniqueId} has not been recognized");
            // Selection comes from the custom configuration managers, which are kept separate from
            // the regular configuration managers used below.
            var manager = _customConfigurationUpgradeManagers.FirstOrDefault(u => u.IsReaderModelSupported(readerModel));
            if (manager == null) throw new ReaderUpdateException("Update isn't supported for this reader");
            var actionProgressHandler = new ActionProgressController();
            var cancellationSource = new CancellationTokenSource();
            actionProgressHandler.SetAction(() =>
            {
                manager.UpdateCustomConfiguration(readerModel, source, cancellationSource.Token, actionProgressHandler);
            }, cancellationSource);
            return actionProgressHandler;
        }

        public IActionProgressController CreateUpdateConfigurationAction(string uniqueId, Stream source)
        {
            if (!_readersService.WaitForReaderToAppear(uniqueId, 30000, out IReaderModel readerModel)) throw new ReaderUpdateException($"Reader id:{uniqueId} has not been recognized");
            // The configuration managers are searched here, and the call made on the chosen
            // manager is UpgradeConfiguration rather than an Update-prefixed method.
            var manager = _configurationUpgradeManagers.FirstOrDefault(u => u.IsReaderModelSupported(readerModel));
            if (manager == null) throw new ReaderUpdateException("Update isn't supported for this reader");
            var actionProgressHandler = new ActionProgressController();
            var cancellationSource = new CancellationTokenSource();
            actionProgressHandler.SetAction(() =>
            {
                manager.UpgradeConfiguration(readerModel, source, cancellationSource.Token, actionProgressHandler);
            }, cancellationSource);
            return actionProgressHandler;
        }
    }
}
