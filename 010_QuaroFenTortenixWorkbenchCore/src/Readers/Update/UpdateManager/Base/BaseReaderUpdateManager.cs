/*
 * Shared plumbing for reader update managers: it keeps the readers service and diagnostic logger,
 * tells whether a reader model matches the generic type, and offers static helpers that open,
 * reset and close the reader connection. Responses are turned into exceptions by status word or by
 * error flag. Two stream helpers read length and position from a DeflateStream's base stream, so
 * progress can be measured on compressed input.
 */
using System.IO;
using System.IO.Compression;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.Model;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager.Base
{
    internal abstract class BaseReaderUpdateManager<TReaderModel> : IReaderUpdateManager
    {
        #region Protected Fields

        protected IReadersService ReadersService;
        protected IDiagnosticLogger DiagnosticLogger;

        #endregion Protected Fields

        #region Public Constructors

        /// <summary>
        /// Both arguments are checked before either field is set, so a null argument throws and no
        /// partly built manager exists.
        /// </summary>
        protected BaseReaderUpdateManager(IReadersService readersService, IDiagnosticLogger diagnosticDiagnosticLogger)
        {
            Guard.ThrowIf.ArgumentIsNull(readersService, nameof(readersService));
            Guard.ThrowIf.ArgumentIsNull(diagnosticDiagnosticLogger, nameof(diagnosticDiagnosticLogger));

            ReadersService = readersService;
            DiagnosticLogger = diagnosticDiagnosticLogger;
        }

        #endregion Public Constructors

        #region Public Methods

        public bool IsReaderModelSupported(IReaderModel readerModel)
        {
            // A null model gives false, and a model of a type derived from TReaderModel gives
            // true.
            return readerModel is TReaderModel;
        }

        #endregion Public Methods

        protected static void OpenCommunicationChannel(IReaderModel readerModel, bool forceExclusive = false)
        {
            // Exclusive mode is used when a card is present or the caller forces it, with 20 and
            // 250 passed to the retry helper. Otherwise a single direct connection with no
            // protocol is attempted, with no retry.
            if (readerModel.SmartCard != null || forceExclusive)
            {
                // connection mode has to be exclusive because the N4200x
                // reader behaves differently if connected in shared mode
                CustomExtensions.ExecuteWithRetries(
                    () => readerModel.Connect(AccessMode.Exclusive,
                        ProtocolId.T0 | ProtocolId.T1),
                    20,
                    250);
                return;
            }

            // try to connect the reader consuming the secure element if inside
            readerModel.Connect(AccessMode.Direct, ProtocolId.Undefined);
        }

        /// <summary>
        /// Reconnects rather than disconnects, so the channel stays open afterwards and the caller
        /// still has to close it.
        /// </summary>
        protected static void ResetCommunicationChannel(BaseReaderModel device)
        {
            // forcing the reader to exclusive mode in order to send the IFD_RESET command to the reader.
            // This mode is required to make the reader aborting all the pending transactions and reset it.
            device.Reconnect(AccessMode.Exclusive, ProtocolId.T0 | ProtocolId.T1, CardAction.Reset);
        }

        protected static void CloseCommunicationChannel(BaseReaderModel baseReaderModel)
        {
            baseReaderModel.Disconnect(CardAction.Unpower);
        }

        protected static void ValidateResponseStatusWord(IResponse response, string errorDescriptionInCaseOfFailure)
        {
            // 0x6A80 is tested first because it is also not 0x9000 and would otherwise surface as
            // a plain ReaderUpdateException. For example, 0x6A80 throws ReaderDowngradeException,
            // 0x6982 throws ReaderUpdateException and 0x9000 returns.
            if (response.StatusWord == 0x6A80)
            {
                // The description is joined to the response text with no separator, so callers end
                // it with punctuation.
                throw new ReaderDowngradeException(
                    errorDescriptionInCaseOfFailure +
                    $"Response - {response.PayloadBytes.ToHexString(true)} {response.StatusWord:X4}");
            }
            if (response.StatusWord != 0x9000)
            {
                throw new ReaderUpdateException(
                    errorDescriptionInCaseOfFailure +
                    $"Response - {response.PayloadBytes.ToHexString(true)} {response.StatusWord:X4}");
            }
        }
        /// <summary>
        /// Unlike ValidateResponseStatusWord, this looks only at IsError, so the status word
        /// appears in the message but does not pick the exception type.
        /// </summary>
        protected void ValidateResponseError(IResponse response, string errorDescriptionInCaseOfFailure)
        {
            if (response.IsError)
            {
                throw new ReaderUpdateException(
                    errorDescriptionInCaseOfFailure +
                    $"Response - {response.PayloadBytes.ToHexString(true)} {response.StatusWord:X4}");
            }
        }

        #region Utils

        protected long GetStreamLength(Stream stream)
        {
            // DeflateStream does not support Length, so the compressed base stream's length is
            // used. Progress is then counted in compressed bytes, and any other stream must
            // support Length itself.
            if (stream is DeflateStream deflateStream)
            {
                return deflateStream.BaseStream.Length;
            }
            return stream.Length;
        }
        protected long GetStreamPosition(Stream stream)
        {
            // Pairs with GetStreamLength: for a DeflateStream both values come from the base
            // stream, so their ratio stays in compressed bytes.
            if (stream is DeflateStream deflateStream)
            {
                return deflateStream.BaseStream.Position;
            }
            return stream.Position;
        }
        #endregion Utils
    }
}
