/*
 * Implements IRequestsFactory for Aviator readers. Each supported method returns a new request
 * object bound to the one IMessageBuilder given at construction, and each unsupported method
 * throws RequestNotSupportedException instead of returning. The factory keeps no state beyond that
 * builder, so no two calls share a request instance. Set-style methods pass the caller's byte
 * array straight into the request, and CreateCustomRequest passes its two byte sequences through
 * unchanged. Which features this reader offers is decided entirely by which methods return and
 * which throw.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Code holding only the IRequestsFactory interface can call any member on this class. Whether
    /// a call returns or throws is fixed in code and does not depend on the builder, the arguments
    /// or any reader reply.
    /// </summary>
    internal class AviatorRequestsFactory : IRequestsFactory
    {
        /// <summary>
        /// The same builder instance is handed to every request this factory creates.
        /// </summary>
        readonly IMessageBuilder _messageBuilder;

        public AviatorRequestsFactory(IMessageBuilder messageBuilder)
        {
            // A null builder fails here, at construction, rather than later inside whichever
            // request first uses it.
            ThrowIf.ArgumentIsNull(messageBuilder, nameof(messageBuilder));
            this._messageBuilder = messageBuilder;
        }

        /// <summary>
        /// The identity and version getters up to CreateHardwareVersionGetRequest take no arguments
        /// and only need the shared builder.
        /// </summary>
        public IRequest CreateFirmwareLabelGetRequest()
        {
            return new FirmwareLabelGetRequest(_messageBuilder);
        }

        public IRequest CreateProductPlatformGetRequest()
        {
            return new ProductPlatformGetRequest(_messageBuilder);
        }

        public IRequest CreateProductNameGetRequest()
        {
            return new ProductNameGetRequest(_messageBuilder);
        }

        public IRequest CreateVendorNameGetRequest()
        {
            return new VendorNameGetRequest(_messageBuilder);
        }

        public IRequest CreateTlvVersionGetRequest()
        {
            return new TlvVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateFirmwareVersionGetRequest()
        {
            return new FirmwareVersionGetRequest(_messageBuilder);
        }

        public IRequest CreateHardwareVersionGetRequest()
        {
            return new HardwareVersionGetRequest(_messageBuilder);
        }        

        public IRequest CreateVoltageSequenceGetRequest()
        {
            return new VoltageSequenceGetRequest(_messageBuilder);
        }

        /// <summary>
        /// First of the set-style methods. The factory does no null or length check on value and
        /// passes it on as is.
        /// </summary>
        public IRequest CreateVoltageSequenceSetRequest(byte[] value)
        {
            return new VoltageSequenceSetRequest(_messageBuilder, value);
        }

        /// <summary>
        /// Returns a RestoreFactoryDefaultsCommand rather than a type named as a request, though
        /// callers see it only as IRequest.
        /// </summary>
        public IRequest CreateRestoreFactoryDefaultsRequest()
        {
            return new RestoreFactoryDefaultsCommand(_messageBuilder);
        }

        /// <summary>
        /// ApplySettingsCommand is supported here, while CreateApplySettingsWithoutResetRequest
        /// further down throws, so this is the only apply method on this factory that returns.
        /// </summary>
        public IRequest CreateApplySettingsRequest()
        {
            return new ApplySettingsCommand(_messageBuilder);
        }

        /// <summary>
        /// The method name starts with lower-case iClass while the type is
        /// IClass15693EnableGetRequest; callers must use the method name exactly as written.
        /// </summary>
        public IRequest CreateiClass15693EnableGetRequest()
        {
            return new IClass15693EnableGetRequest(_messageBuilder);
        }

        public IRequest CreateiClass15693EnableSetRequest(byte[] value)
        {
            return new IClass15693EnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateOperatingModeGetRequest()
        {
            return new OperatingModeGetRequest(_messageBuilder);
        }

        public IRequest CreateOperatingModeSetRequest(byte[] value)
        {
            return new OperatingModeSetRequest(_messageBuilder, value);
        }

        /// <summary>
        /// ExchangeLevel requests use the contact slot configuration branch of the ASN.1 tree, as
        /// the ContactSlotEnable requests further down also do.
        /// </summary>
        public IRequest CreateExchangeLevelGetRequest()
        {
            return new ExchangeLevelGetRequest(_messageBuilder);
        }

        public IRequest CreateExchangeLevelSetRequest(byte[] value)
        {
            return new ExchangeLevelSetRequest(_messageBuilder, value);
        }

        /// <summary>
        /// The FeliCa enable pair and the baud-rate pair both build their trees under the FeliCa
        /// configuration node.
        /// </summary>
        public IRequest CreateFelicaEnableGetRequest()
        {
            return new FelicaEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateFelicaEnableSetRequest(byte[] value)
        {
            return new FelicaEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateFelicaRxTxBaudRatesGetRequest()
        {
            return new FelicaRxTxBaudRatesGetRequest(_messageBuilder);
        }

        /// <summary>
        /// Like every set method here, this passes the caller's array unchanged to the request it
        /// creates.
        /// </summary>
        public IRequest CreateFelicaRxTxBaudRatesSetRequest(byte[] value)
        {
            return new FelicaRxTxBaudRatesSetRequest(_messageBuilder, value);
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

        public IRequest CreateMifareKeyCacheGetRequest()
        {
            return new MifareKeyCacheGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The MifareKeyCache set receives the caller's bytes without any check on their length or
        /// content.
        /// </summary>
        public IRequest CreateMifareKeyCacheSetRequest(byte[] value)
        {
            return new MifareKeyCacheSetRequest(_messageBuilder, value);
        }

        public IRequest CreateMifarePreferredGetRequest()
        {
            return new MifarePreferredGetRequest(_messageBuilder);
        }

        public IRequest CreateMifarePreferredSetRequest(byte[] value)
        {
            return new MifarePreferredSetRequest(_messageBuilder, value);
        }

        public IRequest CreateSleepModePollingFrequencyGetRequest()
        {
            return new SleepModePollingFrequencyGetRequest(_messageBuilder);
        }

        public IRequest CreateSleepModePollingFrequencySetRequest(byte[] value)
        {
            return new SleepModePollingFrequencySetRequest(_messageBuilder, value);
        }

        public IRequest CreateSleepModeCardDetectionEnableGetRequest()
        {
            return new SleepModeCardDetectionEnableGetRequest(_messageBuilder);
        }

        public IRequest CreateSleepModeCardDetectionEnableSetRequest(byte[] value)
        {
            return new SleepModeCardDetectionEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreateEmdSupressionEnableGetRequest()
        {
            return new EmdSupressionEnableGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The Emd pair works under the contactless common node, and the get reply's value comes
        /// from its EmdSuppresionEnableSet member.
        /// </summary>
        public IRequest CreateEmdSupressionEnableSetRequest(byte[] value)
        {
            return new EmdSupressionEnableSetRequest(_messageBuilder, value);
        }

        public IRequest CreatePollingSearchOrderGetRequest()
        {
            return new PollingSearchOrderGetRequest(_messageBuilder);
        }

        public IRequest CreatePollingSearchOrderSetRequest(byte[] value)
        {
            return new PollingSearchOrderSetRequest(_messageBuilder, value);
        }

        public IRequest CreateIso14443ARxTxBaudRatesGetRequest()
        {
            return new Iso14443ARxTxBaudRatesGetRequest(_messageBuilder);
        }

        public IRequest CreateIso14443ARxTxBaudRatesSetRequest(byte[] value)
        {
            return new Iso14443ARxTxBaudRatesSetRequest(_messageBuilder, value);
        }

        public IRequest CreateIso14443BRxTxBaudRatesGetRequest()
        {
            return new Iso14443BRxTxBaudRatesGetRequest(_messageBuilder);
        }

        public IRequest CreateIso14443BRxTxBaudRatesSetRequest(byte[] value)
        {
            return new Iso14443BRxTxBaudRatesSetRequest(_messageBuilder, value);
        }
        /// <summary>
        /// Both arguments are IEnumerable&lt;byte&gt; and are passed on without being enumerated
        /// here, so when and how often they are read is up to CustomRequest.
        /// </summary>
        public IRequest CreateCustomRequest(System.Collections.Generic.IEnumerable<byte> request, System.Collections.Generic.IEnumerable<byte> expectedResponse)
        {
            return new CustomRequest(_messageBuilder, request, expectedResponse);
        }

        public IRequest CreateSerialNumberGetRequest()
        {
            return new SerialNumberGetRequest(_messageBuilder);
        }

        public IRequest CreateContactSlotEnableGetRequest()
        {
            return new ContactSlotEnableGetRequest(_messageBuilder);
        }

        /// <summary>
        /// The parameter is named data here but plays the same role as value in the other set
        /// methods; ContactSlotEnableSetRequest stores the reference without copying it.
        /// </summary>
        public IRequest CreateContactSlotEnableSetRequest(byte[] data)
        {
            return new ContactSlotEnableSetRequest(_messageBuilder, data);
        }

        /// <summary>
        /// The card data and PACS data requests have no matching set method on this factory.
        /// </summary>
        public IRequest CreateGetCardDataRequest()
        {
            return new GetCardDataRequest(_messageBuilder);
        }

        public IRequest CreateGetPacsDataRequest()
        {
            return new GetPacsDataRequest(_messageBuilder);
        }

        #region Unsupported requests
        /// <summary>
        /// From here to the end of the class, each method throws RequestNotSupportedException
        /// before it looks at any argument. Callers that probe capabilities through this interface
        /// need to be ready to catch it for these members.
        /// </summary>
        public IRequest CreateBLEVersionGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateNumberOfAntennasGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSEProcessorVersionGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSDRVersionGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateBoardTypeGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The firmware, BLE and configuration upgrade steps all throw, including the data-loading
        /// methods, so no step of an upgrade can be obtained from this factory.
        /// </summary>
        public IRequest CreateStartUpgradeRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateFinishFirmwareUpgradeRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateFinishBleUpgradeRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateFinishConfigurationUpgradeRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The data array is never read, so null, empty and full arrays all produce the same
        /// exception.
        /// </summary>
        public IRequest CreateLoadUpgradeDataRequest(byte[] data)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateLoadUpgradeDataMiniRequest(byte[] data)
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// Throws for every SEProcessorPcScInterfaceState value, as the other SEProcessor methods
        /// below do.
        /// </summary>
        public IRequest CreateSEProcessorPcScInterfaceSetStateRequest(SEProcessorPcScInterfaceState state)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSEProcessorGetAtrRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// Unlike CreateApplySettingsRequest above, the variant without reset is not offered.
        /// </summary>
        public IRequest CreateApplySettingsWithoutResetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSEProcessorBackupInternalStoreRequest()
        {
            throw new RequestNotSupportedException();
        }
        
        public IRequest CreateSEProcessorEnableSnmpLoaderRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSEProcessorPersistentInitializationRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSEProcessorDeleteAssembliesRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The sequence is never enumerated, so a lazy source passed here produces no side effects.
        /// </summary>
        public IRequest CreateSEProcessorUploadAssembliesDataRequest(System.Collections.Generic.IEnumerable<byte> data)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateiClass14443BEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateiClass14443BEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateEnhancedPollingEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateEnhancedPollingEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateProxEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateProxEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateBleEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateBleEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateConfigCardsEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateConfigCardEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateEemEnableGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateEemEnableSetRequest(byte[] value)
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The password methods throw without reading password, oldPassword or newPassword, so this
        /// factory neither stores nor forwards those bytes.
        /// </summary>
        public IRequest CreateLoginRequest(byte[] password)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateChangePasswordRequest(byte[] oldPassword, byte[] newPassword)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateGetPasswordRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateSetPasswordLockRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateGetPasswordLockRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreateRestoreFactoryDefaultsWithPasswordRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreatePasswordProtectedInterfaceGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// The argument types here and in the timeout and length setters (byte, ushort) differ from
        /// the byte[] used by the supported set methods, yet each throws before using its argument.
        /// </summary>
        public IRequest CreatePasswordProtectedInterfaceSetRequest(byte value)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreatePasswordTimeoutGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreatePasswordTimeoutSetRequest(ushort timeout)
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreatePasswordLengthGetRequest()
        {
            throw new RequestNotSupportedException();
        }

        public IRequest CreatePasswordLengthSetRequest(byte length)
        {
            throw new RequestNotSupportedException();
        }

        /// <summary>
        /// Throws as well. Any member later added to IRequestsFactory must get a body in this
        /// class, either a request or another throw.
        /// </summary>
        public IRequest CreateRebootReaderRequest()
        {
            throw new RequestNotSupportedException();
        }
        #endregion
    }
}
