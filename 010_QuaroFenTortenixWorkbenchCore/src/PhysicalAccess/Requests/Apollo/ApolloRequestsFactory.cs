/*
 * Builds the request objects for one reader family behind IRequestsFactory. Each Create method
 * wraps the single message builder given at construction into a new request instance on every
 * call, with no caching and no request state shared between calls. Arguments such as byte arrays,
 * passwords and data sequences pass through unchanged; the factory neither checks nor copies them.
 * Reboot, apply and restore settings commands all map to one MibControlRequest type, told apart by
 * combined MibControlCommands flags. Requests this family lacks throw RequestNotSupportedException
 * instead of returning, so callers must expect that exception from that group.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using SEProcessorGetAtr = WorkbenchCore.PhysicalAccess.Requests.Apollo.SEProcessorGetAtr;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal class ApolloRequestsFactory : IRequestsFactory
    {
        /// <summary>
        /// Every request this factory creates receives this same builder. Requests use it to frame
        /// outgoing bytes and to decode replies, so one instance serves all of them.
        /// </summary>
        private readonly IMessageBuilder _messageBuilder;

        public ApolloRequestsFactory(IMessageBuilder messageBuilder)
        {
            // Checks the builder before storing it, so a null builder surfaces here at
            // construction rather than later, when a request first uses it.
            ThrowIf.ArgumentIsNull(messageBuilder, nameof(messageBuilder));

            _messageBuilder = messageBuilder;
        }

        #region Apply and reset

        /// <summary>
        /// The data sequence is handed over as is and is not enumerated here. Any deferred work in
        /// it runs only when the request reads it, if at all.
        /// </summary>
        public IRequest CreateSEProcessorUploadAssembliesDataRequest(IEnumerable<byte> data)
        {
            return new UploadAssembliesDataRequest(_messageBuilder, data);
        }

        public IRequest CreateSEProcessorDeleteAssembliesRequest()
        {
            return new DeleteAssembliesRequest(_messageBuilder);
        }

        public IRequest CreateApplyAndResetRequest()
        {
            return new ApplyAndResetRequest(_messageBuilder);
        }

        /// <summary>
        /// The state is forwarded unchanged; this method places no limit on which
        /// SEProcessorPcScInterfaceState values may be sent.
        /// </summary>
        public IRequest CreateSEProcessorPcScInterfaceSetStateRequest(SEProcessorPcScInterfaceState state)
        {
            return new SEProcessorPcScInterfaceSetStateRequest(_messageBuilder, state);
        }

        public IRequest CreateSEProcessorBackupInternalStoreRequest()
        {
            return new BackupInternalStoreRequest(_messageBuilder);
        }

        public IRequest CreateSEProcessorPersistentInitializationRequest()
        {
            return new PersistentInitializationRequest(_messageBuilder);
        }

        public IRequest CreateSEProcessorEnableSnmpLoaderRequest()
        {
            return new SnmpLoaderEnableRequest(_messageBuilder);
        }

        public IRequest CreateSEProcessorGetAtrRequest()
        {
            // This SEProcessorGetAtr is the type named by the using alias at the top of the file,
            // from the WorkbenchCore namespace, not a type in this namespace.
            return new SEProcessorGetAtr(_messageBuilder);
        }

        #endregion

        #region Common

        /// <summary>
        /// Version and board queries take no arguments; each call yields a fresh request holding
        /// only the shared builder.
        /// </summary>
        public IRequest CreateFirmwareVersionGetRequest()
        {
            return new FirmwareVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateHardwareVersionGetRequest()
        {
            return new HardwareVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateBLEVersionGetRequest()
        {
            return new BLEVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateNumberOfAntennasGetRequest()
        {
            return new NumberOfAntennasGetRequest(_messageBuilder);
        }

        public IRequest CreateSEProcessorVersionGetRequest()
        {
            return new SEProcessorVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateSDRVersionGetRequest()
        {
            return new SDRVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateBoardTypeGetRequest()
        {
            return new BoardTypeGetRequest(_messageBuilder);
        }

        #endregion

        #region Upgrade

        /// <summary>
        /// Start and finish requests carry no data. The payload-carrying steps are the
        /// LoadUpgradeData requests below, whose byte arrays the factory forwards without any
        /// length or null check.
        /// </summary>
        public IRequest CreateStartUpgradeRequest()
        {
            return new StartUpgradeRequest(_messageBuilder);
        }

        public IRequest CreateFinishFirmwareUpgradeRequest()
        {
            return new FinishFirmwareUpgradeRequest(_messageBuilder);
        }

        public IRequest CreateFinishBleUpgradeRequest()
        {
            return new FinishBleUpgradeRequest(_messageBuilder);
        }

        public IRequest CreateFinishConfigurationUpgradeRequest()
        {
            return new FinishConfigurationUpgradeRequest(_messageBuilder);
        }

        public IRequest CreateLoadUpgradeDataRequest(byte[] data)
        {
            return new LoadUpgradeDataRequest(_messageBuilder, data);
        }

        /// <summary>
        /// Handles data the same way as the regular load request; the caller chooses between this
        /// and the Mini variant, and nothing in this factory picks one.
        /// </summary>
        public IRequest CreateLoadUpgradeDataMiniRequest(byte[] data)
        {
            return new LoadUpgradeDataMiniRequest(_messageBuilder, data);
        }

        /// <summary>
        /// Passes both the raw request bytes and the expected response bytes through, so a caller
        /// can send an arbitrary command; the factory neither validates nor pairs them.
        /// </summary>
        public IRequest CreateCustomRequest(IEnumerable<byte> request, IEnumerable<byte> expectedResponse)
        {
            return new CustomRequest(_messageBuilder, request, expectedResponse);
        }

        #endregion

        #region Settings

        public IRequest CreateSerialNumberGetRequest()
        {
            return new SerialNumberGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The four MibControl methods share one request type and differ only in flags: Reboot
        /// alone here, Apply alone, Apply with Reboot, and Restore with Reboot.
        /// </summary>
        public IRequest CreateRebootReaderRequest()
        {
            return new MibControlRequest(_messageBuilder, MibControlCommands.Reboot);
        }

        /// <summary>
        /// Leaving Reboot out of the flags is the only difference from CreateApplySettingsRequest
        /// below.
        /// </summary>
        public IRequest CreateApplySettingsWithoutResetRequest()
        {
            return new MibControlRequest(_messageBuilder, MibControlCommands.Apply);
        }

        public IRequest CreateApplySettingsRequest()
        {
            // The flags are combined with bitwise OR, so one value carries both Apply and Reboot.
            return new MibControlRequest(_messageBuilder, MibControlCommands.Apply | MibControlCommands.Reboot);
        }

        public IRequest CreateRestoreFactoryDefaultsRequest()
        {
            // Restore is paired with Reboot here, and no method in this factory sends Restore on
            // its own.
            return new MibControlRequest(_messageBuilder, MibControlCommands.Restore | MibControlCommands.Reboot);
        }

        /// <summary>
        /// Each protocol setting has a Get that takes no arguments and a Set that takes a raw byte
        /// array. The array is forwarded untouched, and the request class decides what it means;
        /// for example, BleEnableSetRequest reads only the first byte as on or off.
        /// </summary>
        public IRequest CreateiClass15693EnableGetRequest()
        {
            return new IClass15693EnableGetRequest(_messageBuilder);
        }

        public IRequest CreateiClass15693EnableSetRequest(byte[] value)
        {
            return new IClass15693EnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateiClass14443BEnableGetRequest()
        {
            return new IClass14443BEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateiClass14443BEnableSetRequest(byte[] value)
        {
            return new IClass14443BEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateFelicaEnableGetRequest()
        {
            return new FeliCaEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateFelicaEnableSetRequest(byte[] value)
        {
            return new FeliCaEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateIso14443AEnableGetRequest()
        {
            return new Iso14443AEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateIso14443AEnableSetRequest(byte[] value)
        {
            return new Iso14443AEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateIso14443BEnableGetRequest()
        {
            return new Iso14443BEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateIso14443BEnableSetRequest(byte[] value)
        {
            return new Iso14443BEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateIso15693EnableGetRequest()
        {
            return new Iso15693EnableGetRequest(_messageBuilder);
        }

        public IRequest CreateIso15693EnableSetRequest(byte[] value)
        {
            return new Iso15693EnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateProxEnableGetRequest()
        {
            return new ProxEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateProxEnableSetRequest(byte[] value)
        {
            return new ProxEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateBleEnableGetRequest()
        {
            return new BleEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateBleEnableSetRequest(byte[] value)
        {
            return new BleEnableSetRequest(_messageBuilder, value);
        }

        /// <summary>
        /// The polling search order setting is served by the TechOrderSequence request classes; the
        /// method names differ from the class names but map one to one.
        /// </summary>
        public IRequest CreatePollingSearchOrderGetRequest()
        {
            return new TechOrderSequenceGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The value array is passed through as the order to set; its length and contents are not
        /// checked here.
        /// </summary>
        public IRequest CreatePollingSearchOrderSetRequest(byte[] value)
        {
            return new TechOrderSequenceSetRequest(_messageBuilder, value);
        }

        public IRequest CreateEnhancedPollingEnableGetRequest()
        {
            return new EnhancedPollingEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateEnhancedPollingEnableSetRequest(byte[] value)
        {
            return new EnhancedPollingEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateConfigCardsEnableGetRequest()
        {
            return new ConfigCardsEnableGetRequest(_messageBuilder);
        }

        /// <summary>
        /// This method name uses the singular ConfigCard, while the Get above says ConfigCards;
        /// both reach the ConfigCards request classes.
        /// </summary>
        public IRequest CreateConfigCardEnableSetRequest(byte[] value)
        {
            return new ConfigCardsEnableSetRequest(_messageBuilder, value);
        }

        /// <summary>
        /// Card data and PACS data reads take no arguments and, unlike the settings, have no Set
        /// counterpart in this factory.
        /// </summary>
        public IRequest CreateGetCardDataRequest()
        {
            return new GetCardDataRequest(_messageBuilder);
        }

        public IRequest CreateGetPacsDataRequest()
        {
            return new GetPacsDataRequest(_messageBuilder);
        }

        public IRequest CreateEemEnableGetRequest()
        {
            return new EemEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateEemEnableSetRequest(byte[] value)
        {
            return new EemEnableSetRequest(_messageBuilder, value);
        }
        #endregion

        #region Password

        /// <summary>
        /// The password bytes go straight into LoginSetRequest. The factory does not copy, clear or
        /// check them, so the array stays the caller's.
        /// </summary>
        public IRequest CreateLoginRequest(byte[] password)
        {
            return new LoginSetRequest(_messageBuilder, password);
        }

        /// <summary>
        /// Old and new passwords are passed in that order; swapping them would send the wrong pair,
        /// and nothing here would raise an error.
        /// </summary>
        public IRequest CreateChangePasswordRequest(byte[] oldPassword, byte[] newPassword)
        {
            return new PasswordChangeSetRequest(_messageBuilder, oldPassword, newPassword);
        }

        public IRequest CreateGetPasswordRequest()
        {
            return new PasswordGetRequest(_messageBuilder);
        }

        /// <summary>
        /// Takes no argument, so the caller chooses no lock value at this level.
        /// </summary>
        public IRequest CreateSetPasswordLockRequest()
        {
            return new PasswordLockSetRequest(_messageBuilder);
        }

        public IRequest CreateGetPasswordLockRequest()
        {
            return new PasswordLockGetRequest(_messageBuilder);
        }

        public IRequest CreatePasswordProtectedInterfaceGetRequest()
        {
            return new PasswordProtectedInterfaceGetRequest(_messageBuilder);
        }

        /// <summary>
        /// Takes a single byte rather than an array, unlike the protocol Set methods above.
        /// </summary>
        public IRequest CreatePasswordProtectedInterfaceSetRequest(byte value)
        {
            return new PasswordProtectedInterfaceSetRequest(_messageBuilder, value);
        }

        public IRequest CreatePasswordTimeoutGetRequest()
        {
            return new PasswordTimeoutGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The timeout is a ushort, so it ranges from 0 to 65535; the factory adds no further
        /// bound.
        /// </summary>
        public IRequest CreatePasswordTimeoutSetRequest(ushort timeout)
        {
            return new PasswordTimeoutSetRequest(_messageBuilder, timeout);
        }

        public IRequest CreatePasswordLengthGetRequest()
        {
            return new PasswordLengthGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The length is one byte, 0 to 255, and is forwarded without a range check.
        /// </summary>
        public IRequest CreatePasswordLengthSetRequest(byte length)
        {
            return new PasswordLengthSetRequest(_messageBuilder, length);
        }

        #endregion

        #region Not supported requests

        /// <summary>
        /// Every method in this region throws RequestNotSupportedException on each call and ignores
        /// its arguments. Code that walks through all factory features must catch this exception
        /// for this reader family.
        /// </summary>
        public IRequest CreateFirmwareLabelGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateProductPlatformGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateProductNameGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// Vendor name reads throw here even though VendorNameGet and VendorNameSet ASN.1 types are
        /// defined; this factory's mapping alone decides support.
        /// </summary>
        public IRequest CreateVendorNameGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateTlvVersionGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateVoltageSequenceGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The value argument is never read, because the exception is thrown before anything is
        /// built.
        /// </summary>
        public IRequest CreateVoltageSequenceSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// These Command-named variants throw, while CreateRestoreFactoryDefaultsRequest and
        /// CreateApplySettingsRequest above build MibControl requests; use the Request-named
        /// methods for this family.
        /// </summary>
        public IRequest CreateRestoreFactoryDefaultsCommand()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateApplySettingsCommand()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateOperatingModeGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateOperatingModeSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateExchangeLevelGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateExchangeLevelSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The baud rate, Mifare, sleep mode, EMD suppression and contact slot settings likewise
        /// throw for both Get and Set.
        /// </summary>
        public IRequest CreateFelicaRxTxBaudRatesGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateFelicaRxTxBaudRatesSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateMifareKeyCacheGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateMifareKeyCacheSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateMifarePreferredGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateMifarePreferredSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSleepModePollingFrequencyGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSleepModePollingFrequencySetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSleepModeCardDetectionEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSleepModeCardDetectionEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateEmdSupressionEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateEmdSupressionEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateIso14443ARxTxBaudRatesGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateIso14443ARxTxBaudRatesSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateIso14443BRxTxBaudRatesGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateIso14443BRxTxBaudRatesSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateContactSlotEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateContactSlotEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        #endregion
    }
}
