/*
 * Builds a reader model for a named PC/SC reader by connecting through the communication provider
 * and probing the reader. It reads the vendor from a smart card attribute, the platform from the
 * diagnostic product platform string, the serial number, and for Apollo readers the firmware
 * version. It then asks the concrete providers and, only if none produces a model, the generic
 * providers, and the first applicable one wins. The card-absent entry point connects directly and
 * falls over to the shared card-present entry point on a sharing violation, and both disconnect
 * with Leave in their finally blocks. Probe failures degrade to Unknown values or an empty serial,
 * and a failure of the whole process yields a not recognized or not supported model chosen by
 * reader name. Card models are delegated to the injected factory.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.Extensions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Gets models based on physical readers.
    /// </summary>
    internal class ModelService : IModelService
    {
        private readonly IReaderCapabilitiesFactory _capabilitiesFactory;
        private readonly IReaderApisFactory _readerApisFactory;
        /// <summary>
        /// Concrete providers are tried in enumeration order and the first applicable one that
        /// returns a model wins, so their registration order decides between overlapping matches.
        /// </summary>
        private readonly IEnumerable<IModelProvider> _modelProviders;
        /// <summary>
        /// Generic providers are consulted only after every concrete provider has declined or
        /// failed, so they act as broad catch-alls.
        /// </summary>
        private readonly IEnumerable<Readers.ModelService.IGenericModelProvider> _genericModelProviders;
        /// <summary>
        /// Factory keyed by the card ATR bytes plus the reader model the card sits in.
        /// </summary>
        private readonly IParametrizedFactory<byte[], BaseReaderModel, BaseCardModel> _cardModelFactory;
        private readonly ILogger _logger;

        public ModelService(IReaderCapabilitiesFactory capabilitiesFactory, IReaderApisFactory readerApisFactory,
            IDiagnosticLogger diagnosticLogger, IEnumerable<Readers.ModelService.IConcreteModelProvider> modelProviders,
            IEnumerable<Readers.ModelService.IGenericModelProvider> genericModelProviders,
            IParametrizedFactory<byte[], BaseReaderModel, BaseCardModel> cardModelFactory)
        {
            // All six dependencies are checked before any field is assigned.
            ThrowIf.ArgumentIsNull(capabilitiesFactory, nameof(capabilitiesFactory));
            ThrowIf.ArgumentIsNull(readerApisFactory, nameof(readerApisFactory));
            ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger));
            ThrowIf.ArgumentIsNull(modelProviders, nameof(modelProviders));
            ThrowIf.ArgumentIsNull(genericModelProviders, nameof(genericModelProviders));
            ThrowIf.ArgumentIsNull(cardModelFactory, nameof(cardModelFactory));

            _capabilitiesFactory = capabilitiesFactory;
            _readerApisFactory = readerApisFactory;
            _modelProviders = modelProviders;
            _genericModelProviders = genericModelProviders;
            _cardModelFactory = cardModelFactory;
            // One logger scoped to this type is shared by every method below.
            _logger = diagnosticLogger.GetLogger<ModelService>();
        }

        /// <summary>
        /// Any exception from the card factory is logged and turned into a null result, so callers
        /// must handle null rather than catch.
        /// </summary>
        public BaseCardModel CreateCardModel(byte[] atr, BaseReaderModel readerModel)
        {
            try
            {
                return _cardModelFactory.Create(atr, readerModel);
            }
            catch (Exception ex)
            {
                _logger.Error($"ModelService: Error occured while trying to construct card model for {atr}, message: {ex.Message}");
            }

            return null;
        }

        /// <summary>
        /// Direct mode with an undefined protocol lets the service talk to the reader itself with
        /// no card inserted.
        /// </summary>
        public BaseReaderModel CreateReaderModelWhenCardAbsent(string readerName,
            ICommunicationProvider communicationProvider)
        {
            try
            {
                // If a card holds the reader, this connect fails with a sharing violation, which
                // the first catch routes to the shared-mode path.
                communicationProvider.Connect(readerName, AccessMode.Direct, ProtocolId.Undefined);
                return ProvideReaderModel(readerName, communicationProvider);
            }
            catch (PcScException ex) when (ex.PcScError == PcScError.ScardESharingViolation)
            {
                // Reader direct exclusive connection is failed, card is present so check again in a shared mode.
                _logger.Error($"ModelService: Seems that card is present for reader {readerName}, " +
                    $"message: {ex.Message}");
                // The card-present method connects and disconnects on its own; this method's
                // finally then calls Disconnect again after it returns.
                return CreateReaderModelWhenCardPresent(readerName, communicationProvider);
            }
            catch (Exception ex)
            {
                // Any other failure skips all probing and picks the model only from the reader
                // name, with platform and vendor forced to Unknown.
                _logger.Error($"ModelService: Error occured while trying to construct reader model for {readerName}, " +
                    $"message: {ex.Message}");

                // When detection fails, the platform is passed as Unknown, so the only remaining
                // test is whether the reader name looks like a QuaroFen reader.
                if (new NotRecognizedQuaroFenReaderModelProvider().IsApplicable(
                    VendorName.Unknown, ReaderPlatform.Unknown, readerName, communicationProvider))
                {
                    // The returned fallback models carry an Aviator API and an empty serial number
                    // whatever the real reader is.
                    return new NotRecognizedQuaroFenReaderModel(
                        _readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider));
                }
                else
                {
                    return new NotSupportedReaderModel(
                        _readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider));
                }
            }
            finally
            {
                // Runs on every exit, including the fallback returns, and Leave keeps the card
                // untouched.
                communicationProvider.Disconnect(readerName, CardAction.Leave);
            }
        }

        /// <summary>
        /// Assumes the provider is already connected; the probes run in order vendor, platform,
        /// serial, then Apollo firmware, and their results feed every provider check.
        /// </summary>
        private BaseReaderModel ProvideReaderModel(string readerName, ICommunicationProvider communicationProvider)
        {
            // Find out the vendor and platform
            var (readerPlatform, vendorName) = GetReaderInfo(readerName, communicationProvider);
            // Find out the serial number
            string serialNumber = GetSerialNumber(readerName, readerPlatform, communicationProvider);

            // Handle Unauthorized Apollo workaround #2:
            // No fw version read, create the loggable Apollo reader model here.
            if (readerPlatform == ReaderPlatform.Apollo && GetFwVersion(readerName, communicationProvider) == null)
            {
                // An Apollo reader whose firmware version comes back null bypasses all providers
                // and gets the loggable Apollo model directly.
                _logger.Debug("Apollo reader detected, but no fw version found. " +
                    "Reader might need authentication first");

                // Use the logging version of it!
                return new WorkbenchCore.Readers.Models.Apollo.LoggableApolloReaderModel(
                    _readerApisFactory.CreateApolloReaderApi(readerName, communicationProvider),
                    _capabilitiesFactory,
                    serialNumber);
            }

            // Example: with vendor HID, platform Aviator and a name containing 5022, the first
            // provider in order whose check matches those values returns the model.
            foreach (var modelProvider in _modelProviders)
            {
                _logger.Info($"ModelService: checking if reader fits to {modelProvider.GetType()} provider");

                // The outer try catches failures from IsApplicable and from GetModel alike, logs
                // them, and moves on to the next provider instead of aborting detection.
                try
                {
                    bool modelIsApplicable = modelProvider.IsApplicable(
                        vendorName, readerPlatform, readerName, communicationProvider);

                    if (modelIsApplicable)
                    {
                        // A MibAccessException from GetModel is handled here, so the loop
                        // continues with the next provider.
                        try
                        {
                            var readerModel = modelProvider.GetModel(readerName, serialNumber,
                                communicationProvider, _readerApisFactory, _capabilitiesFactory);

                            _logger.Info($"ModelService: reader is applicable to {modelProvider.GetType()} provider");
                            return readerModel;
                        }
                        catch (MibAccessException ex)
                        {
                            _logger.Error(ex, "Unable to get model for the selected provider: {ModelProvider}", modelProvider.GetType());
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error($"ModelService: Error occured while trying to obtain model from {modelProvider.GetType()} provider, " +
                        $"message: {ex.Message}");
                }
            }

            // If no reader model found try the generic models next
            foreach (var modelProvider in _genericModelProviders)
            {
                // Unlike the concrete loop, any exception here, including MibAccessException, is
                // caught only by the outer handler, and the next generic provider is then tried.
                _logger.Info($"ModelService: checking if reader fits to {modelProvider.GetType()} provider");

                try
                {
                    bool modelIsApplicable = modelProvider.IsApplicable(
                        vendorName, readerPlatform, readerName, communicationProvider);

                    if (modelIsApplicable)
                    {
                        _logger.Info($"ModelService: reader is applicable to {modelProvider.GetType()} provider");

                        // The model is returned without a success log after creation, so a
                        // throwing GetModel still leaves the applicability line in the log.
                        return modelProvider.GetModel(readerName, serialNumber,
                            communicationProvider, _readerApisFactory, _capabilitiesFactory);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error($"ModelService: Error occured while trying to obtain model from {modelProvider.GetType()} provider, " +
                        $"message: {ex.Message}");
                }
            }

            // Fall back to not supported reader
            return new NotSupportedReaderModel(_readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider));
        }

        /// <summary>
        /// Shared mode with T0 or T1 works while a card is present; this is reached directly or
        /// from the card-absent path after a sharing violation.
        /// </summary>
        public BaseReaderModel CreateReaderModelWhenCardPresent(string readerName,
            ICommunicationProvider communicationProvider)
        {
            try
            {
                communicationProvider.Connect(readerName, AccessMode.Shared, ProtocolId.T0 | ProtocolId.T1);
                return ProvideReaderModel(readerName, communicationProvider);
            }
            catch (Exception ex)
            {
                _logger.Error($"ModelService: Error occured while trying to construct reader model with card for {readerName}, " +
                    $"message: {ex.Message}");

                // Same name-only fallback as the card-absent path, used when the shared connect or
                // the probing throws.
                if (new NotRecognizedQuaroFenReaderModelProvider().IsApplicable(
                    VendorName.Unknown, ReaderPlatform.Unknown, readerName, communicationProvider))
                {
                    return new NotRecognizedQuaroFenReaderModel(
                        _readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider));
                }
                else
                {
                    return new NotSupportedReaderModel(
                        _readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider));
                }
            }
            finally
            {
                // Disconnects with Leave on every exit so the card stays as it was.
                communicationProvider.Disconnect(readerName, CardAction.Leave);
            }
        }

        /// <summary>
        /// Retrieves the reader information from the reader platform.
        /// </summary>
        /// <param name="readerName">Name of the reader.</param>
        /// <param name="communicationProvider">The communication provider.</param>
        /// <returns>The Reader Info.</returns>
        private (ReaderPlatform, VendorName) GetReaderInfo(string readerName, ICommunicationProvider communicationProvider)
        {
            // Vendor is read before platform, and both helpers swallow their own errors into
            // Unknown, so this method does not throw because of them.
            VendorName vendorName = GetVendorName(readerName, communicationProvider);
            ReaderPlatform platform = GetReaderPlatform(readerName, communicationProvider);

            _logger.Info($"ModelService: Reader={readerName} is part of {platform} platform and its vendor is {vendorName}.");

            return (platform, vendorName);
        }

        /// <summary>
        /// Get the firmware version of a Apollo reader
        /// </summary>
        /// <param name="readerName">Name of the reader.</param>
        /// <param name="communicationProvider">For tranceiving data between IPC and reader</param>
        /// <returns></returns>
        private string GetFwVersion(string readerName, ICommunicationProvider communicationProvider)
        {
            // Always uses the Apollo API because it is only called once the platform is known to
            // be Apollo.
            var readerApi = _readerApisFactory.CreateApolloReaderApi(readerName, communicationProvider);
            var diagnosticCapabilities = _capabilitiesFactory.CreateCommonDiagnosticReaderCapabilities(readerApi, 0, 0);

            try
            {
                return diagnosticCapabilities.GetFirmwareVersion();
            }
            // Firmware Version: No longer an exception will be thrown in the case of unauthenticated APOLLO Readers - return null.
            catch (MibAccessException ex)
            {
                // Only MibAccessException is absorbed here; any other exception propagates through
                // ProvideReaderModel to the caller's catch and its name-based fallback.
                _logger.Error(ex, "Unable to get firmware version");
            }

            return null;
        }

        /// <summary>
        /// Gets the reader platform.
        /// </summary>
        /// <param name="readerName">Name of the reader.</param>
        /// <param name="communicationProvider">The communication provider.</param>
        /// <returns>The reader platform.</returns>
        private ReaderPlatform GetReaderPlatform(string readerName, ICommunicationProvider communicationProvider)
        {
            try
            {
                // The platform query always goes through the Aviator API, whatever the reader
                // turns out to be.
                var diagnosticCapabilities = _capabilitiesFactory
                .CreateCommonDiagnosticReaderCapabilities(
                    _readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider), 0, 0);

                var productPlatform = diagnosticCapabilities.GetProductPlatform();

                return RetrieveReaderPlatform(productPlatform);
            }
            catch (Exception ex)
            {
                _logger.Error($"ModelService: Error occured while performing GetReaderPlatform with exception = {ex.Message}.");
                // Unknown here leads the Apollo check to be skipped and the serial number to be
                // read through the Aviator API.
                return ReaderPlatform.Unknown;
            }
        }

        /// <summary>
        /// Retrieves the reader platform from the product platform name.
        /// </summary>
        /// <param name="input">The input value.</param>
        /// <returns>The reader platform.</returns>
        private static ReaderPlatform RetrieveReaderPlatform(string input)
        {
            // A null input matches neither type pattern and falls to Unknown; a string containing
            // both words resolves to Aviator because that case is checked first.
            switch (input)
            {
                case string readerStr when readerStr.Contains("AVIATOR", StringComparison.OrdinalIgnoreCase):
                    return ReaderPlatform.Aviator;
                case string readerStr when readerStr.Contains("APOLLO", StringComparison.OrdinalIgnoreCase):
                    return ReaderPlatform.Apollo;
                default:
                    return ReaderPlatform.Unknown;
            }
        }

        /// <summary>
        /// Gets the name of the vendor.
        /// </summary>
        /// <param name="readerName">Name of the reader.</param>
        /// <param name="communicationProvider">The communication provider.</param>
        /// <returns>Name of the vendor.</returns>
        private VendorName GetVendorName(string readerName, ICommunicationProvider communicationProvider)
        {
            try
            {
                // The vendor attribute arrives as raw bytes and is decoded by the helper below.
                return RetrieveVendorName(
                    communicationProvider.GetAttrib(readerName, SmartCardAttributeId.VendorName));
            }
            catch (Exception ex)
            {
                _logger.Error($"ModelService: Error occured while performing GetVendorName with exception = {ex.Message}");
                return VendorName.Unknown;
            }
        }

        /// <summary>
        /// Retrieves the name of the vendor.
        /// </summary>
        /// <param name="input">The input value.</param>
        /// <returns>Name of the vendor.</returns>
        private static VendorName RetrieveVendorName(byte[] input)
        {
            // Null attribute data becomes an empty string, which matches no case and yields
            // Unknown; the bytes are decoded as ASCII.
            var vendorName = input != null
                            ? Encoding.ASCII.GetString(input.ToArray()).ToUpper()
                            : string.Empty;

            switch (vendorName)
            {
                // These are substring checks in a fixed order, so a value such as "HID TORTENIX"
                // resolves to HID.
                case string vendor when vendor.Contains("HID", StringComparison.OrdinalIgnoreCase):
                    return VendorName.HID;
                case string vendor when vendor.Contains("TORTENIX", StringComparison.OrdinalIgnoreCase):
                    return VendorName.TORTENIX;
                case string vendor when vendor.Contains("CHERRY", StringComparison.OrdinalIgnoreCase):
                    return VendorName.Cherry;
                case string vendor when vendor.Contains("FUJITSU", StringComparison.OrdinalIgnoreCase):
                    return VendorName.Fujitsu;
                default:
                    return VendorName.Unknown;
            }
        }

        /// <summary>
        /// Apollo readers are queried through the Apollo API, while Aviator and Unknown platforms
        /// both use the Aviator API.
        /// </summary>
        private string GetSerialNumber(string readerName, ReaderPlatform readerPlatform, ICommunicationProvider communicationProvider)
        {
            // These zero values match the literal zeros that the other diagnostic capability calls
            // in this class pass.
            const uint StartAddress = 0x00;
            const uint NumberBytes = 0x00;

            try
            {
                var readerApi = readerPlatform == ReaderPlatform.Apollo
                    ? _readerApisFactory.CreateApolloReaderApi(readerName, communicationProvider)
                    : _readerApisFactory.CreateAviatorReaderApi(readerName, communicationProvider);

                var diagnosticCapabilities = _capabilitiesFactory.CreateCommonDiagnosticReaderCapabilities(readerApi, StartAddress, NumberBytes);

                return diagnosticCapabilities.GetSerialNumber();
            }
            catch (Exception ex)
            {
                // Any failure yields an empty serial number, which the providers then pass into
                // the models they build.
                _logger.Error(ex, "Unable to obtain serial number of " + readerName);
                return string.Empty;
            }
        }
    }
}
