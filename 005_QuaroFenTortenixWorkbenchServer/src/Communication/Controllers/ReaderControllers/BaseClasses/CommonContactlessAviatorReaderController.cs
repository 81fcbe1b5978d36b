using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses
{
    /// <summary>
    /// Base for controllers of Aviator contactless readers, covering card protocol settings and
    /// reader sleep/EMD settings. All device access is serialized per view model and wrapped in
    /// Connect/Disconnect.
    /// </summary>
    public abstract class CommonContactlessAviatorReaderController : CommonAviatorReaderController
    {
        /// <summary>
        /// Gets card settings data - actually is supposed to be implemented by the derived class and is supposed to contain a particular implementation 
        /// of the means of acquiring all necessary information from a particular Aviator reader driver (<paramref name="viewModel"/>) to build up a 
        /// <paramref name="cardSettingsData"/>.
        /// 
        /// Passes the structure to contain all the data a client would like to know about a particular Aviator reader card settings.
        /// </summary>
        /// <param name="viewModel">Device driver OR simulator to provide data from.</param>
        /// <param name="cardSettingsData">Is supposed to be updated with data provided by a particular devioce driver and returned to client.</param>
        protected abstract void InternalGetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessCardSettingsView cardSettingsData);

        /// <summary>
        /// Set card settings data - actually is supposed to be implemented by the derived class and is supposed to contain a particular implementation 
        /// of the means of updating a particular Aviator reader driver (<paramref name="viewModel"/>) according to the newly received 
        /// <paramref name="cardSettingsData"/>.
        /// 
        /// Passes the data descript updated internal state of the <paramref name="viewModel"/> (even when incorrectly).
        /// </summary>
        /// <param name="viewModel">Device driver OR simulator to update.</param>
        /// <param name="cardSettingsData">Passes the structure to update <paramref name="viewModel"/> with.</param>
        protected abstract void InternalSetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessCardSettingsView cardSettingsData);

        /// <summary>
        /// Create <see cref="CommonAviatorContactlessReaderSettingsView"/> instance that represents a particular Aviator reader 
        /// this <see cref="CommonContactlessAviatorReaderController"/> instance is responsible for.
        /// 
        /// Actually this instance contains all the reader settings data that could be shared among all Aviator contactless readers:
        /// 1) EMD Suppression enable;
        /// 2) Sleep mode card detection enable;
        /// 3) Sleep mode polling frequency.
        /// </summary>
        protected abstract CommonAviatorContactlessReaderSettingsView CreateReaderSettingsData();

        /// <summary>
        /// Create <see cref="CommonAviatorContactlessCardSettingsView"/> instance that represents a particular Aviator reader 
        /// this <see cref="CommonContactlessAviatorReaderController"/> instance is responsible for.
        /// 
        /// Actually this instance contains all the card settings data that could be shared among all Aviator contactless readers:
        /// 1) iClass 15693 support;
        /// 2) Mifare support;
        /// 3) ISO 14443-B support.
        /// </summary>
        protected abstract CommonAviatorContactlessCardSettingsView CreateCardSettingsData();

        protected CommonContactlessAviatorReaderController(
            IReadersService readersService,
            ILogger logger)
            : base(readersService, logger)
        {
        }

        #region Card settings management

        /// <summary>
        /// Any failure, including an unknown readerId, is turned into a response by
        /// GetExceptionActionResult rather than propagating out of the action.
        /// </summary>
        [HttpGet]
        [Route("cardSettings")]
        public IActionResult GetCardSettings(string readerId)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorContactlessReaderViewModel>(readerId);

                var cardSettingsData = GetCardSettingsData(viewModel);
                return Ok(cardSettingsData);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <param name="viewModel">Device driver OR simulator to provide data from.</param>
        /// <returns>
        /// Contains the card settings data descript internal state of the <paramref name="viewModel"/>.
        /// </returns>
        private CommonAviatorContactlessCardSettingsView GetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel)
        {
            // The lock is taken before connecting, so a second request for the same reader waits
            // until the first has disconnected.
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    // The derived class builds the concrete view and fills its protocol fields,
                    // typically by calling the Get*CardSettingsData helpers below.
                    var aviatorContactlessCardSettingsView = CreateCardSettingsData();
                    InternalGetCardSettingsData(viewModel, ref aviatorContactlessCardSettingsView);
                    return aviatorContactlessCardSettingsView;
                }
            }
        }

        /// <param name="configModule">Device driver OR simulator to provide data from.</param>
        /// <param name="cardSettingsData">
        /// Passes the structure to contain all the data a client would like to know about a particular Aviator reader card settings
        /// to be updated with data provided by a particular devioce driver and returned to client.
        /// </param>
        protected void GetIClassCardSettingsData(IiClassCardConfigurationModule configModule, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            cardSettingsData.IsiClass15693Enabled = configModule.IsiClass15693Enabled;
        }

        /// <param name="configModule">Device driver OR simulator to provide data from.</param>
        /// <param name="cardSettingsData">
        /// Passes the structure to contain all the data a client would like to know about a particular Aviator reader card settings 
        /// to be updated with data provided by a particular devioce driver and returned to client.
        /// </param>
        protected void GetIso14443ACardSettingsData(IIso14443AConfigurationModule configModule, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            // A null baud-rate object from the module turns into null Tx and Rx views, not default
            // rates.
            var baudrate = configModule.Iso14443ARxTxBaudRates;

            cardSettingsData.IsIso14443AEnabled = configModule.IsIso14443AEnabled;
            cardSettingsData.IsMifareEmulationEnabled = configModule.IsMifareEmulationEnabled;
            cardSettingsData.IsMifareKeyCacheEnabled = configModule.IsMifareKeyCacheEnabled;
            cardSettingsData.Iso14443ATxBaudRates =
                baudrate == null ?
                    null :
                    new BaudRatesView()
                    {
                        Rate106 = baudrate.Tx106,
                        Rate212 = baudrate.Tx212,
                        Rate424 = baudrate.Tx424,
                        Rate848 = baudrate.Tx848
                    };
            // Tests the property again rather than the local copy, so each null check reads the
            // module separately.
            cardSettingsData.Iso14443ARxBaudRates =
                configModule.Iso14443ARxTxBaudRates == null ?
                    null :
                    new BaudRatesView()
                    {
                        Rate106 = baudrate.Rx106,
                        Rate212 = baudrate.Rx212,
                        Rate424 = baudrate.Rx424,
                        Rate848 = baudrate.Rx848
                    };
        }

        /// <param name="configModule">Device driver OR simulator to provide data from.</param>
        /// <param name="cardSettingsData">
        /// Passes the structure to contain all the data a client would like to know about a particular Aviator reader card settings 
        /// to be updated with data provided by a particular devioce driver and returned to client.
        /// </param>
        protected void GetIso14443BCardSettingsData(IIso14443BConfigurationModule configModule, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            // A single read of the baud rates feeds both the Tx and the Rx view, so both reflect
            // the same snapshot.
            var baudrate = configModule.Iso14443BRxTxBaudRates;

            cardSettingsData.IsIso14443BEnabled = configModule.IsIso14443BEnabled;
            cardSettingsData.Iso14443BTxBaudRates =
                baudrate == null ?
                    null :
                    new BaudRatesView()
                    {
                        Rate106 = baudrate.Tx106,
                        Rate212 = baudrate.Tx212,
                        Rate424 = baudrate.Tx424,
                        Rate848 = baudrate.Tx848
                    };
            cardSettingsData.Iso14443BRxBaudRates =
                baudrate == null ?
                    null :
                    new BaudRatesView()
                    {
                        Rate106 = baudrate.Rx106,
                        Rate212 = baudrate.Rx212,
                        Rate424 = baudrate.Rx424,
                        Rate848 = baudrate.Rx848
                    };
        }

        /// <summary>
        /// No route attribute; derived controllers expose it with their own endpoint and binding.
        /// </summary>
        public IActionResult InternalSetCardSettings(string readerId, CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorContactlessReaderViewModel>(readerId);
                SetCardSettingsData(viewModel, ref cardSettingsData);
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <param name="viewModel">Device driver OR simulator to provide data from.</param>
        /// <param name="cardSettingsData">Passes the structure to update <paramref name="viewModel"/> with.</param>
        private void SetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            // Writes take the same per-view-model lock as reads, so a client never sees a
            // half-applied set of card settings.
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    InternalSetCardSettingsData(viewModel, ref cardSettingsData);
                }
            }
        }

        /// <param name="configModule">Device driver OR simulator to provide data from.</param>
        /// <param name="cardSettingsData">Passes the structure to update <paramref name="configModule"/> with.</param>
        protected void SetIClassCardSettingsData(IiClassCardConfigurationModule configModule, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            // Only the iClass 15693 flag is carried over.
            configModule.IsiClass15693Enabled = cardSettingsData.IsiClass15693Enabled;
        }

        /// <param name="configModule">Device driver OR simulator to update.</param>
        /// <param name="cardSettingsData">Passes the structure to update <paramref name="configModule"/> with.</param>
        protected void SetIso14443ACardSettingsData(IIso14443AConfigurationModule configModule, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            // Setters run in this order on the module; if one throws, the earlier ones have
            // already been applied.
            configModule.IsIso14443AEnabled = cardSettingsData.IsIso14443AEnabled;
            configModule.IsMifareEmulationEnabled = cardSettingsData.IsMifareEmulationEnabled;
            configModule.IsMifareKeyCacheEnabled = cardSettingsData.IsMifareKeyCacheEnabled;
            // Only the 212/424/848 rates reach the module; Rate106 in the views is ignored on
            // write. Without both Rx and Tx views (the module gave none) the rates are left as
            // they are.
            if (cardSettingsData.Iso14443ARxBaudRates != null && cardSettingsData.Iso14443ATxBaudRates != null)
            {
                configModule.Iso14443ARxTxBaudRates =
                    new Iso14443BaudRates(
                        cardSettingsData.Iso14443ARxBaudRates.Rate212,
                        cardSettingsData.Iso14443ARxBaudRates.Rate424,
                        cardSettingsData.Iso14443ARxBaudRates.Rate848,
                        cardSettingsData.Iso14443ATxBaudRates.Rate212,
                        cardSettingsData.Iso14443ATxBaudRates.Rate424,
                        cardSettingsData.Iso14443ATxBaudRates.Rate848);
            }
        }

        /// <param name="configModule">Device driver OR simulator to update.</param>
        /// <param name="cardSettingsData">Passes the structure to update <paramref name="configModule"/> with.</param>
        protected void SetIso14443BCardSettingsData(IIso14443BConfigurationModule configModule, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            // The enable flag is written before the baud rates, so it stays changed if writing
            // the rates throws.
            configModule.IsIso14443BEnabled = cardSettingsData.IsIso14443BEnabled;
            // Same rule as for 14443-A: Rate106 is dropped, and without both Rx and Tx views the
            // rates are left as they are.
            if (cardSettingsData.Iso14443BRxBaudRates != null && cardSettingsData.Iso14443BTxBaudRates != null)
            {
                configModule.Iso14443BRxTxBaudRates =
                    new Iso14443BaudRates(
                        cardSettingsData.Iso14443BRxBaudRates.Rate212,
                        cardSettingsData.Iso14443BRxBaudRates.Rate424,
                        cardSettingsData.Iso14443BRxBaudRates.Rate848,
                        cardSettingsData.Iso14443BTxBaudRates.Rate212,
                        cardSettingsData.Iso14443BTxBaudRates.Rate424,
                        cardSettingsData.Iso14443BTxBaudRates.Rate848);
            }
        }
        #endregion

        #region Reader settings management

        /*
         * By the moment this functionality is common for all Aviator readers - as their the only reader settings 
         * that are settable is a settings defining EMD suppression mode and sleep mode card detection ability and
         * polling frequency.
         */

        [HttpGet]
        [Route("readerSettings")]
        public IActionResult GetReaderSettings(string readerId)
        {
            // Shares its route template with the contact controller; each concrete controller's
            // own route prefix keeps them apart.
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorContactlessReaderViewModel>(readerId);

                var readerSettingsData = GetReaderSettingsData(viewModel);
                return Ok(readerSettingsData);
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <param name="viewModel">Device driver OR simulator to provide data from.</param>
        /// <returns>
        /// Contains the reader settings data descript internal state of the <paramref name="viewModel"/>.
        /// </returns>
        private CommonAviatorContactlessReaderSettingsView GetReaderSettingsData(ICommonAviatorContactlessReaderViewModel viewModel)
        {
            // Read under the view model lock so the three values come from one connected session.
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    var aviatorContactlessReaderSettingsView = CreateReaderSettingsData();

                    InternalGetReaderSettingsData(viewModel, ref aviatorContactlessReaderSettingsView);
                    return aviatorContactlessReaderSettingsView;
                }
            }
        }

        /// <param name="viewModel">Device driver OR simulator to provide data from.</param>
        /// <param name="readerSettingsData">
        /// Passes the structure to contain all the data a client would like to know about a particular Aviator reader settings 
        /// to be updated with data provided by a particular devioce driver and returned to client.
        /// </param>
        protected virtual void InternalGetReaderSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessReaderSettingsView readerSettingsData)
        {
            // Derived overrides can extend this; the base maps only the three settings common to
            // all contactless Aviator readers.
            readerSettingsData.SleepModeCardDetectionEnable = viewModel.IsSleepModeCardDetectionEnable;
            readerSettingsData.EmdSupressionEnable = viewModel.IsEmdSupressionEnable;
            readerSettingsData.SleepModePollingFrequency = viewModel.SleepModePollingFrequency;
        }

        public IActionResult InternalSetReaderSettings(string readerId, CommonAviatorContactlessReaderSettingsView readerSettingsData)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<ICommonAviatorContactlessReaderViewModel>(readerId);
                SetReaderSettingsData(viewModel, ref readerSettingsData);
                return Ok();
            }
            catch (Exception e)
            {
                return GetExceptionActionResult(e);
            }
        }

        /// <param name="viewModel">Device driver OR simulator to provide data from.</param>
        /// <param name="contactlessReaderSettings">Passes the structure to update <paramref name="viewModel"/> with.</param>
        private void SetReaderSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessReaderSettingsView contactlessReaderSettings)
        {
            lock (viewModel)
            {
                using (new RaiiAdapter<ICommonAviatorReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    InternalSetReaderSettingsData(viewModel, ref contactlessReaderSettings);
                }
            }
        }

        /// <param name="viewModel">Device driver OR simulator to update.</param>
        /// <param name="contactlessReaderSettings">Passes the structure to update <paramref name="viewModel"/> with.</param>
        protected virtual void InternalSetReaderSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessReaderSettingsView contactlessReaderSettings)
        {
            // EMD suppression first, then polling frequency, then sleep-mode detection; a failure
            // part way leaves the earlier values applied.
            viewModel.IsEmdSupressionEnable = contactlessReaderSettings.EmdSupressionEnable;
            viewModel.SleepModePollingFrequency = contactlessReaderSettings.SleepModePollingFrequency;
            viewModel.IsSleepModeCardDetectionEnable = contactlessReaderSettings.SleepModeCardDetectionEnable;
        }
        #endregion
    }
}
