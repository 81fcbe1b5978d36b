/*
 * Helpers for updating Apollo readers: firmware, BLE firmware or configuration. Each helper builds
 * a request through the reader API's requests factory, sends it, and checks the decoded reply with
 * the base class validators, which receive a failure message. LoadUpgradeData streams the update
 * file in chunks of up to 255 bytes and reports progress against the stream length. The login
 * helpers look up a stored password by id in the secrets store.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using WorkbenchCore.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager.Base;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManagers.Base
{
    internal class BaseApolloUpdateManager : BaseReaderUpdateManager<CommonApolloReaderModel>
    {
        /// <summary>
        /// Selects which finish request FinishUpgradeProcedure sends.
        /// </summary>
        public enum UpgradeType
        {
            Firmware,
            BleFirmware,
            Configuration
        }

        /// <summary>
        /// Chunk size for LoadUpgradeData. Only the last chunk can be shorter.
        /// </summary>
        private const int MaxDataLength = 255;
        protected readonly int DefaultWaitingTimeoutMs = 10000;
        protected readonly ISecretsStore SecretsStore;

        protected BaseApolloUpdateManager(IReadersService readersService,
                                          IDiagnosticLogger diagnosticDiagnosticLogger,
                                          ISecretsStore secretsStore) :
            base(readersService, diagnosticDiagnosticLogger)
        {
            SecretsStore = secretsStore;
        }

        protected void StartUpgradeProcedure(BaseReaderModel readerModel)
        {
            var request = readerModel.ReaderApi.RequestsFactory.CreateStartUpgradeRequest();
            readerModel.ReaderApi.SendRequest(request);
            ValidateResponseStatusWord(request.CheckAndDecodeResponse(), "Failed to start upgrade procedure");
        }

        /// <summary>
        /// Each enum value maps to its own finish request, and the reply is checked with the same
        /// status-word validation as the start request.
        /// </summary>
        protected void FinishUpgradeProcedure(BaseReaderModel readerModel, UpgradeType upgradeType)
        {
            IRequest request;

            switch (upgradeType)
            {
                case UpgradeType.Firmware:
                    request = readerModel.ReaderApi.RequestsFactory.CreateFinishFirmwareUpgradeRequest();
                    break;
                case UpgradeType.BleFirmware:
                    request = readerModel.ReaderApi.RequestsFactory.CreateFinishBleUpgradeRequest();
                    break;
                case UpgradeType.Configuration:
                    request = readerModel.ReaderApi.RequestsFactory.CreateFinishConfigurationUpgradeRequest();
                    break;
                default:
                    request = null;
                    break;
            }

            readerModel.ReaderApi.SendRequest(request);
            ValidateResponseStatusWord(request?.CheckAndDecodeResponse(), "Failed to finish upgrade procedure");
        }

        protected void LoadUpgradeData(BaseReaderModel readerModel, Stream source, CancellationToken cancellationToken,
                                       IProgress<PercentageProgress<long>> progress)
        {
            // The total for percentage progress comes from the stream length before any bytes are
            // read, so progress is measured against the whole source.
            var percentageProgress = new PercentageProgress<long>(GetStreamLength(source));
            // Disposing the BinaryReader also closes the source stream, because this constructor
            // does not leave it open.
            using var reader = new BinaryReader(source);
            while (true)
            {
                // Cancellation is checked before each chunk. A cancel stops the loop between
                // requests, and chunks already sent stay sent.
                cancellationToken.ThrowIfCancellationRequested();
                // ReadBytes returns up to 255 bytes and an empty array at the end. For example,
                // 600 bytes are sent as 255, 255 and 90, and the fourth read returns 0 bytes and
                // ends the loop.
                var data = reader.ReadBytes(MaxDataLength);
                if (data.Length == 0)
                {
                    break;
                }

                // OK5127Gen2Mini readers get a different load-data request. Every other type uses
                // the standard one.
                var request = readerModel.Type == ReaderType.OK5127Gen2Mini
                                  ? readerModel.ReaderApi.RequestsFactory.CreateLoadUpgradeDataMiniRequest(data)
                                  : readerModel.ReaderApi.RequestsFactory.CreateLoadUpgradeDataRequest(data);
                readerModel.ReaderApi.SendRequest(request);
                ValidateResponseStatusWord(request.CheckAndDecodeResponse(), "Failed to load upgrade data");
                // Progress is reported only after the chunk's reply passes validation, using the
                // stream's current position as the value.
                percentageProgress.Value = GetStreamPosition(source);
                progress.Report(percentageProgress);
            }
        }

        protected void ApplySettingsAndRestart(BaseReaderModel baseReaderModel)
        {
            var request = baseReaderModel.ReaderApi.RequestsFactory.CreateApplySettingsRequest();
            baseReaderModel.ReaderApi.SendRequest(request);
            // Uses ValidateResponseError instead of the status-word check, and adds the reader
            // name to the failure message.
            ValidateResponseError(request.CheckAndDecodeResponse(),
                                  "Failed to perform apply settings and restart operation for reader: " +
                                      baseReaderModel.Name);
        }

        protected void LoginUsingStoredPassword(BaseReaderModel baseReaderModel, string id)
        {
            // With no stored password for the id, the method returns without sending a login.
            var secret = SecretsStore.GetPassword(id);
            if (secret == null)
            {
                return;
            }

            // The password is encoded as ASCII bytes before it is placed in the login request. The
            // reply to the login is not checked here.
            var request = baseReaderModel.ReaderApi.RequestsFactory.CreateLoginRequest(Encoding.ASCII.GetBytes(secret));
            baseReaderModel.ReaderApi.SendRequest(request);
        }

        /// <summary>
        /// Checks only whether the secrets store holds a password for the id. The reader model
        /// argument is not used.
        /// </summary>
        protected bool IsPasswordAvailable(BaseReaderModel baseReaderModel, string id)
        {
            var secret = SecretsStore.GetPassword(id);
            return secret != null;
        }
    }
}
