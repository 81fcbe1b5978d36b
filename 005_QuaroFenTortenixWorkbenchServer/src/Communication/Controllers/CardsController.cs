/*
 * Serves the ATR-based card descriptions and live card diagnostics for a reader. Descriptions are
 * read from and written to the injected ICardDescriptionProvider. Diagnostics resolve the reader's
 * view model from its id, then read the card id inside one connect/disconnect scope. For
 * Apollo-family readers they then read PACS data inside a second scope. Exceptions that escape are
 * turned into responses by the inherited GetExceptionActionResult.
 */
using System;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Database.DataProviders;
using QuaroFen.Tortenix.Workbench.Server.Utilities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers
{
    [Route("api/cards")]
    public class CardsController : BaseReaderServiceController
    {
        /// <summary>
        /// Placeholder that both requests and responses use for a missing ATR, card id or protocol.
        /// </summary>
        private const string NotAvailableValue = "n/a";
        private readonly ICardDescriptionProvider _cardDescriptionProvider;

        public CardsController(IReadersService readerService, ICardDescriptionProvider cardDescriptionProvider, ILogger<CardsController> logger) : base(readerService, logger)
        {
            _cardDescriptionProvider = cardDescriptionProvider ?? throw new ArgumentNullException(nameof(cardDescriptionProvider));
        }

        [HttpGet, Route("cardDescription")]
        public IActionResult GetCardDescription(string atr)
        {
            try
            {
                var result = new CardDescriptionView
                {
                    DefaultCardDescription = atr == NotAvailableValue || atr == null ? NotAvailableValue : _cardDescriptionProvider.GetDefaultCardDescription(atr),
                    UserCardDescription = atr == NotAvailableValue || atr == null ? NotAvailableValue : _cardDescriptionProvider.GetUserCardDescription(atr)
                };

				return Ok(result);
            }
            catch (Exception exc)
            {
                return GetExceptionActionResult(exc);
            }
        }

		[HttpPost, Route("cardDescription")]
		public IActionResult SetCardDescription(string atr, [FromBody]CardDescriptionView cardDescription)
		{
			try
			{
                // Only UserCardDescription from the body is stored. Any DefaultCardDescription it
                // carries is ignored, and atr is passed through without the "n/a" check the GET
                // applies.
                _cardDescriptionProvider.SetUserCardDescription(atr, cardDescription.UserCardDescription);

                return Ok();
            }
			catch (Exception exc)
			{
				return GetExceptionActionResult(exc);
			}
		}

        [HttpGet, Route("cardDiagnostic")]
        public IActionResult GetCardDiagnostic(string readerId)
        {
            try
            {
                var viewModel = GetReaderViewModelFromGuid<IReaderViewModel>(readerId);
                var result = GetCardDiagnosticData(viewModel);

                return Ok(result);
            }
            catch (ViewModelNotFoundException)
            {
                var result = new CardDiagnosticView
                {
                    Atr = NotAvailableValue,
                    IccProtocolType = NotAvailableValue,
                    IsCardAvailable = false,
                    ErrorCode = ErrorCode.Success
                };

                return Ok(result);
            }
            catch (Exception exc)
            {
                return GetExceptionActionResult(exc);
            }
        }

        /// <summary>
        /// The whole read happens under a lock on the view model, so concurrent diagnostic requests
        /// for the same reader run here one at a time.
        /// </summary>
        private CardDiagnosticView GetCardDiagnosticData(IReaderViewModel viewModel)
        {
            lock (viewModel)
            {
                var result = new CardDiagnosticView()
                {
                    IsCardAvailable = viewModel.IsSmartCardAvailable,
                    Atr = viewModel.Atr,
                    IccProtocolType = viewModel.IccProtocolType
                };

                // With no card present, the method returns before any connection is opened, and
                // PACS is reported as unavailable.
                if (!viewModel.IsSmartCardAvailable)
                {
                    result.CardId = NotAvailableValue;
                    result.IsPacsAvailable = false;
                    return result;
                }

                // The adapter is given Connect and Disconnect as its acquire and release actions.
                // The using block ends the connection before the pause below.
                using (new RaiiAdapter<IReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                {
                    try
                    {
                        // A failed card-id read is logged and replaced by "n/a", so the rest of
                        // the diagnostic still completes.
                        result.CardId = viewModel.CardId;
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, "Failed to read Card Id");
                        result.CardId = NotAvailableValue;
                    }
                }

                // This 200 ms pause separates the first disconnect from the second connect. It
                // runs even for readers that are not Apollo readers.
                Thread.Sleep(200);

                // Only Apollo reader view models are asked for PACS data. For other readers,
                // IsPacsAvailable and RawPacs keep whatever values CardDiagnosticView starts with.
                if (viewModel is ICommonApolloReaderViewModel apolloViewModel)
                {
                    try
                    {
                        using (new RaiiAdapter<IReaderViewModel>(viewModel, vm => vm.Connect(), vm => vm.Disconnect()))
                        {

                            result.IsPacsAvailable = apolloViewModel.TryGetPacsData(out var rawPacs);
                            result.RawPacs = rawPacs;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, "Failed to read PACS data");
                        result.IsPacsAvailable = false;
                    }
                }

                return result;
            }
        }
    }
}
