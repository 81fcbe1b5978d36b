/*
 * Reads and writes reader and card settings for OK5022 readers by overriding the contactless base
 * controller's protected hooks. The two POST actions pass the request view unchanged to the base's
 * InternalSetReaderSettings and InternalSetCardSettings. CreateReaderSettingsData and
 * CreateCardSettingsData return Ok5022 views. The hooks add FeliCa, ISO 15693 and polling-order
 * data only when the view they receive is one of those Ok5022 types. Each technology is handled
 * only when the view model implements the matching configuration-module interface, so a module the
 * reader lacks is skipped and the matching view fields keep their defaults.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OK5022ReaderSettingsView = QuaroFen.Tortenix.Workbench.Server.Communication.Views.Ok5022ReaderSettingsView;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers
{
    /// <summary>
    /// Actions resolve under this prefix, for example POST api/readers/OK5022/readerSettings.
    /// </summary>
    [Route("api/readers/OK5022")]
    public class Ok5022ReaderController : CommonContactlessAviatorReaderController
    {
        public Ok5022ReaderController(IReadersService readersService, ILogger<Ok5022ReaderController> logger) :
            base(readersService, logger)
        {
        }

        /// <summary>
        /// The body is bound as Ok5022ReaderSettingsView, so the polling-order branch in
        /// InternalSetReaderSettingsData can apply for any non-null body; the base's result is
        /// returned unchanged.
        /// </summary>
        [HttpPost]
        [Route("readerSettings")]
        public IActionResult SetReaderSettings(string readerId,
            [FromBody] Ok5022ReaderSettingsView settingsView)
        {
            return (InternalSetReaderSettings(readerId, settingsView));

        }
        /// <summary>
        /// The body is bound as Ok5022CardSettingsView, which lets the FeliCa and ISO 15693
        /// branches in InternalSetCardSettingsData run for any non-null body.
        /// </summary>
        [HttpPost]
        [Route("cardSettings")]
        public IActionResult SetCardSettings(string readerId,
            [FromBody] Ok5022CardSettingsView cardSettingsData)
        {
            return (InternalSetCardSettings(readerId, cardSettingsData));

        }


        /// <summary>
        /// Each capability check below is independent, so a view model implementing several modules
        /// has all of them copied, in this order.
        /// </summary>
        protected override void InternalGetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            if (viewModel is IiClassCardConfigurationModule iClassCardConfigViewModel)
            {
                GetIClassCardSettingsData(iClassCardConfigViewModel, ref cardSettingsData);
            }

            if (viewModel is IIso14443AConfigurationModule iso14443AConfigurationViewModel)
            {
                GetIso14443ACardSettingsData(iso14443AConfigurationViewModel, ref cardSettingsData);
            }

            if (viewModel is IIso14443BConfigurationModule iso14443BConfigurationViewModel)
            {
                GetIso14443BCardSettingsData(iso14443BConfigurationViewModel, ref cardSettingsData);
            }

            // FeliCa and ISO 15693 fields exist only on Ok5022CardSettingsView; for a plain base
            // view these two are skipped even when the view model supports them.
            if (cardSettingsData is Ok5022CardSettingsView ok5022CardSettingsDataView)
            {
                if (viewModel is IFelicaCardConfigurationModule felicaConfigurationViewModel)
                {
                    // Passing the pattern variable by ref can reassign only that local, not
                    // cardSettingsData; the called methods only set properties on the shared
                    // object, so the caller sees the values.
                    GetFelicaCardSettingsData(felicaConfigurationViewModel, ref ok5022CardSettingsDataView);
                }

                if (viewModel is IIso15693ConfigurationModule iso15639ConfigurationViewModel)
                {
                    GetIso15693CardSettingsData(iso15639ConfigurationViewModel, ref ok5022CardSettingsDataView);
                }
            }

        }

        /// <summary>
        /// Mirrors InternalGetCardSettingsData in the same order, writing the request view into
        /// each module the view model implements.
        /// </summary>
        protected override void InternalSetCardSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessCardSettingsView cardSettingsData)
        {
            if (viewModel is IiClassCardConfigurationModule iClassCardConfigViewModel)
            {
                SetIClassCardSettingsData(iClassCardConfigViewModel, ref cardSettingsData);
            }

            if (viewModel is IIso14443AConfigurationModule iso14443AConfigurationViewModel)
            {
                SetIso14443ACardSettingsData(iso14443AConfigurationViewModel, ref cardSettingsData);
            }

            if (viewModel is IIso14443BConfigurationModule iso14443BConfigurationViewModel)
            {
                SetIso14443BCardSettingsData(iso14443BConfigurationViewModel, ref cardSettingsData);
            }

            // A view of the base type carries no FeliCa or ISO 15693 values, so those modules are
            // left untouched in that case.
            if (cardSettingsData is Ok5022CardSettingsView ok5022CardSettingsDataView)
            {
                if (viewModel is IFelicaCardConfigurationModule felicaConfigurationViewModel)
                {
                    SetFelicaCardSettingsData(felicaConfigurationViewModel, ref ok5022CardSettingsDataView);
                }

                if (viewModel is IIso15693ConfigurationModule iso15639ConfigurationViewModel)
                {
                    SetIso15693CardSettingsData(iso15639ConfigurationViewModel, ref ok5022CardSettingsDataView);
                }
            }
        }
        protected override void InternalGetReaderSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessReaderSettingsView readerSettingsData)
        {
            // Base fields are filled first; only the polling order is added here.
            base.InternalGetReaderSettingsData(viewModel, ref readerSettingsData);

            // Both conditions must hold: the view model must expose a polling order and the view
            // must be the Ok5022 type; otherwise PollingSearchOrderView keeps whatever it was
            // created with.
            if (viewModel is IPoolingSearchOrderConfigurationModule pollingSearchOrderViewModel)
            {
                if (readerSettingsData is OK5022ReaderSettingsView ok5022ReaderSettingsData)
                {
                    // A new view object is built and the five protocol slots are copied one to
                    // one, from FirstProtocol through FifthProtocol.
                    ok5022ReaderSettingsData.PollingSearchOrderView = new Workbench.Server.Communication.Views.PollingSearchOrderView
                    {
                        FirstProtocol  = pollingSearchOrderViewModel.PollingSearchOrder.FirstProtocol,
                        SecondProtocol = pollingSearchOrderViewModel.PollingSearchOrder.SecondProtocol,
                        ThirdProtocol  = pollingSearchOrderViewModel.PollingSearchOrder.ThirdProtocol,
                        FourthProtocol = pollingSearchOrderViewModel.PollingSearchOrder.FourthProtocol,
                        FifthProtocol = pollingSearchOrderViewModel.PollingSearchOrder.FifthProtocol
                    };
                }
            }

        }
        protected override void InternalSetReaderSettingsData(ICommonAviatorContactlessReaderViewModel viewModel, ref CommonAviatorContactlessReaderSettingsView readerSettingsData)
        {
            // The base settings are applied before the polling order.
            base.InternalSetReaderSettingsData(viewModel, ref readerSettingsData);

            // as-casts with null checks here do the same job as the pattern matching in the
            // getter.
            var pollingSearchOrderViewModel = viewModel as IPoolingSearchOrderConfigurationModule;

            if (pollingSearchOrderViewModel != null)
            {
                var ok5022ReaderSettingsData = readerSettingsData as OK5022ReaderSettingsView;
                if (ok5022ReaderSettingsData != null)
                {
                    // The whole order is replaced by a new object built from the five request
                    // slots; a request whose PollingSearchOrderView is null makes these reads
                    // throw NullReferenceException.
                    pollingSearchOrderViewModel.PollingSearchOrder = new Tortenix.Workbench.Core.Readers.Data.PollingSearchOrder
                    {
                        FirstProtocol  = ok5022ReaderSettingsData.PollingSearchOrderView.FirstProtocol,
                        SecondProtocol = ok5022ReaderSettingsData.PollingSearchOrderView.SecondProtocol,
                        ThirdProtocol  = ok5022ReaderSettingsData.PollingSearchOrderView.ThirdProtocol,
                        FourthProtocol = ok5022ReaderSettingsData.PollingSearchOrderView.FourthProtocol,
                        FifthProtocol = ok5022ReaderSettingsData.PollingSearchOrderView.FifthProtocol
                    };
                }
            }
        }

        /// <summary>
        /// Copies the enabled flag and, when the module reports rates, maps Rx106 to Rx848 onto
        /// Rate106 to Rate848; a null module value stays null in the view.
        /// </summary>
        protected void GetFelicaCardSettingsData(IFelicaCardConfigurationModule configModule, ref Ok5022CardSettingsView cardSettingsData)
        {
            var felicaRxTxBaudRates = configModule.FelicaRxTxBaudRates;
            cardSettingsData.IsFelicaEnabled = configModule.IsFelicaEnabled;
            cardSettingsData.FelicaRxTxBaudRates = felicaRxTxBaudRates == null ? null : new BaudRatesView
            {
                Rate106 = felicaRxTxBaudRates.Rx106,
                Rate212 = felicaRxTxBaudRates.Rx212,
                Rate424 = felicaRxTxBaudRates.Rx424,
                Rate848 = felicaRxTxBaudRates.Rx848,
            };
        }

        /// <summary>
        /// Copies just the enabled flag; the module exposes nothing else that this view carries.
        /// </summary>
        protected void GetIso15693CardSettingsData(IIso15693ConfigurationModule configModule, ref Ok5022CardSettingsView cardSettingsData)
        {
            cardSettingsData.IsIso15693Enabled = configModule.IsIso15693Enabled;
        }

        protected void SetFelicaCardSettingsData(IFelicaCardConfigurationModule configModule, ref Ok5022CardSettingsView cardSettingsData)
        {
            // The flag is applied on every call, whether or not rates were sent.
            configModule.IsFelicaEnabled = cardSettingsData.IsFelicaEnabled;
            // Only the 212 and 424 rates are written back, so Rate106 and Rate848 from the request
            // are ignored. A null FelicaRxTxBaudRates (the module gave none) leaves the rates as
            // they are.
            if (cardSettingsData.FelicaRxTxBaudRates != null)
            {
                configModule.FelicaRxTxBaudRates = new Tortenix.Workbench.Core.Readers.Data.FelicaBaudRates(cardSettingsData.FelicaRxTxBaudRates.Rate212, cardSettingsData.FelicaRxTxBaudRates.Rate424);
            }
        }

        protected void SetIso15693CardSettingsData(IIso15693ConfigurationModule configModule, ref Ok5022CardSettingsView cardSettingsData)
        {
            configModule.IsIso15693Enabled = cardSettingsData.IsIso15693Enabled;
        }
        /// <summary>
        /// Returning the Ok5022 subtype means any view created through this method passes the
        /// Ok5022 type checks in the reader-settings hooks above.
        /// </summary>
        protected override CommonAviatorContactlessReaderSettingsView CreateReaderSettingsData()
        {
            return new Ok5022ReaderSettingsView();
        }
        /// <summary>
        /// Returning the Ok5022 subtype means any view created through this method passes the
        /// Ok5022 type checks in the card-settings hooks above.
        /// </summary>
        protected override CommonAviatorContactlessCardSettingsView CreateCardSettingsData()
        {
            return new Ok5022CardSettingsView();
        }

    }
}
