/*
 * Builds an IRequest for each device operation: reading identity fields, reading and writing
 * settings as get/set pairs, applying, restoring and rebooting, upgrades, SEProcessor commands,
 * custom exchanges and password handling. Most set methods take the new value as raw bytes; the
 * password settings take a byte or a ushort instead. The results fit
 * ICommunicationProvider.SendRequest, which takes an IRequest.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    internal interface IRequestsFactory
    {
        /// <summary>
        /// Read-only identity fields take no arguments and have no set counterpart.
        /// </summary>
        IRequest CreateFirmwareLabelGetRequest();
        IRequest CreateProductPlatformGetRequest();
        IRequest CreateProductNameGetRequest();
        IRequest CreateVendorNameGetRequest();
        IRequest CreateTlvVersionGetRequest();
        IRequest CreateFirmwareVersionGetRequest();
        IRequest CreateHardwareVersionGetRequest();
        IRequest CreateSerialNumberGetRequest();

        /// <summary>
        /// Each writable setting has a get and a set method; the set method's array is the encoded
        /// value to write, and its layout depends on the setting.
        /// </summary>
        IRequest CreateOperatingModeGetRequest();
        IRequest CreateOperatingModeSetRequest(byte[] value);

        IRequest CreateExchangeLevelGetRequest();
        IRequest CreateExchangeLevelSetRequest(byte[] value);

        IRequest CreateVoltageSequenceGetRequest();
        IRequest CreateVoltageSequenceSetRequest(byte[] value);

        /// <summary>
        /// These two take no value and act on the device as a whole, not on one setting.
        /// </summary>
        IRequest CreateRestoreFactoryDefaultsRequest();
        IRequest CreateApplySettingsRequest();

        IRequest CreateiClass15693EnableGetRequest();
        IRequest CreateiClass15693EnableSetRequest(byte[] value);

        IRequest CreateiClass14443BEnableGetRequest();
        IRequest CreateiClass14443BEnableSetRequest(byte[] value);

        IRequest CreateFelicaEnableGetRequest();
        IRequest CreateFelicaEnableSetRequest(byte[] value);

        IRequest CreateFelicaRxTxBaudRatesGetRequest();
        IRequest CreateFelicaRxTxBaudRatesSetRequest(byte[] value);

        IRequest CreateIso14443AEnableGetRequest();
        IRequest CreateIso14443AEnableSetRequest(byte[] value);

        IRequest CreateIso14443BEnableGetRequest();
        IRequest CreateIso14443BEnableSetRequest(byte[] value);

        IRequest CreateIso15693EnableGetRequest();
        IRequest CreateIso15693EnableSetRequest(byte[] value);

        IRequest CreateMifareKeyCacheGetRequest();
        IRequest CreateMifareKeyCacheSetRequest(byte[] value);

        IRequest CreateMifarePreferredGetRequest();
        IRequest CreateMifarePreferredSetRequest(byte[] value);

        IRequest CreateProxEnableGetRequest();
        IRequest CreateProxEnableSetRequest(byte[] value);

        IRequest CreateBleEnableGetRequest();
        IRequest CreateBleEnableSetRequest(byte[] value);

        IRequest CreateSleepModePollingFrequencyGetRequest();
        IRequest CreateSleepModePollingFrequencySetRequest(byte[] value);

        IRequest CreateSleepModeCardDetectionEnableGetRequest();
        IRequest CreateSleepModeCardDetectionEnableSetRequest(byte[] value);

        IRequest CreateEmdSupressionEnableGetRequest();
        IRequest CreateEmdSupressionEnableSetRequest(byte[] value);

        IRequest CreatePollingSearchOrderGetRequest();
        /// <summary>
        /// Takes the same raw byte form as the other setters, though the parameter is named bytes.
        /// </summary>
        IRequest CreatePollingSearchOrderSetRequest(byte[] bytes);

        IRequest CreateEnhancedPollingEnableGetRequest();
        IRequest CreateEnhancedPollingEnableSetRequest(byte[] value);

        IRequest CreateIso14443ARxTxBaudRatesGetRequest();
        IRequest CreateIso14443ARxTxBaudRatesSetRequest(byte[] value);

        IRequest CreateIso14443BRxTxBaudRatesGetRequest();
        IRequest CreateIso14443BRxTxBaudRatesSetRequest(byte[] value);

        IRequest CreateBLEVersionGetRequest();
        IRequest CreateNumberOfAntennasGetRequest();
        IRequest CreateSEProcessorVersionGetRequest();
        IRequest CreateSDRVersionGetRequest();

        IRequest CreateBoardTypeGetRequest();

        /// <summary>
        /// Upgrade requests: one start request, two data-loading forms, full and mini, and separate
        /// finish requests for firmware, BLE and configuration.
        /// </summary>
        IRequest CreateStartUpgradeRequest();
        IRequest CreateFinishFirmwareUpgradeRequest();
        IRequest CreateFinishBleUpgradeRequest();
        IRequest CreateFinishConfigurationUpgradeRequest();
        IRequest CreateLoadUpgradeDataRequest(byte[] data);
        IRequest CreateLoadUpgradeDataMiniRequest(byte[] data);

        /// <summary>
        /// Takes the typed SEProcessorPcScInterfaceState, where Enabled is 0 and Disabled is 1, so
        /// enabling passes the zero value.
        /// </summary>
        IRequest CreateSEProcessorPcScInterfaceSetStateRequest(SEProcessorPcScInterfaceState state);

        IRequest CreateSEProcessorBackupInternalStoreRequest();

        IRequest CreateSEProcessorPersistentInitializationRequest();

        IRequest CreateSEProcessorDeleteAssembliesRequest();
        /// <summary>
        /// Like CreateCustomRequest, accepts any byte sequence rather than an array.
        /// </summary>
        IRequest CreateSEProcessorUploadAssembliesDataRequest(IEnumerable<byte> commandData);
        IRequest CreateSEProcessorEnableSnmpLoaderRequest();
        IRequest CreateSEProcessorGetAtrRequest();

        IRequest CreateApplySettingsWithoutResetRequest();
        IRequest CreateRebootReaderRequest();

        IRequest CreateContactSlotEnableGetRequest();
        IRequest CreateContactSlotEnableSetRequest(byte[] data);

        /// <summary>
        /// The only method that takes an expected response in addition to the bytes to send.
        /// </summary>
        IRequest CreateCustomRequest(IEnumerable<byte> request, IEnumerable<byte> expectedResponse);
        IRequest CreateGetCardDataRequest();
        IRequest CreateConfigCardsEnableGetRequest();
        IRequest CreateConfigCardEnableSetRequest(byte[] value);
        IRequest CreateGetPacsDataRequest();
        IRequest CreateEemEnableGetRequest();
        IRequest CreateEemEnableSetRequest(byte[] value);

        /// <summary>
        /// Login and password change take passwords as raw byte arrays; the old password is passed
        /// next to the new one.
        /// </summary>
        IRequest CreateLoginRequest(byte[] password);
        IRequest CreateChangePasswordRequest(byte[] oldPassword, byte[] newPassword);
        IRequest CreateGetPasswordRequest();
        IRequest CreateSetPasswordLockRequest();
        IRequest CreateGetPasswordLockRequest();
        IRequest CreatePasswordProtectedInterfaceGetRequest();
        /// <summary>
        /// A single byte, so the value ranges from 0 to 255.
        /// </summary>
        IRequest CreatePasswordProtectedInterfaceSetRequest(byte value);
        IRequest CreatePasswordTimeoutGetRequest();
        /// <summary>
        /// The timeout is a ushort, 0 to 65535, while the length setter takes a byte, 0 to 255.
        /// </summary>
        IRequest CreatePasswordTimeoutSetRequest(ushort timeout);
        IRequest CreatePasswordLengthGetRequest();
        IRequest CreatePasswordLengthSetRequest(byte length);
    }
}
