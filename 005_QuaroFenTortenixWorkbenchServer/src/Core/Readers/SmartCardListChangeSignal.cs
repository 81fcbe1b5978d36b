/*
 * Broadcasts the "SmartCardSignal" message whenever the core readers service reports a smart card
 * presented or withdrawn, using the logging and sending of ChangeDetectedSignal.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    internal class SmartCardListChangeSignal : ChangeDetectedSignal, ISmartCardListChangeSignal
    {
        #region Constructors

        public SmartCardListChangeSignal(QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService readersCoreService, IKeyboardWedgeService keyboardWedgesService, ILogger<SmartCardListChangeSignal> logger) : base(readersCoreService, keyboardWedgesService, logger)
        {
            ReadersCoreService.SmartCardPresented += OnSmartCardEvent;
            ReadersCoreService.SmartCardWithdrawn += OnSmartCardEvent;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The card model, which may be null, is ignored. Presentation and withdrawal send the same
        /// message, so the message alone does not say which one happened.
        /// </summary>
        void OnSmartCardEvent(object? sender, ICardModel? cardModel)
        {
            SignalEvent();
        }

        #endregion Methods

        #region Properties

        protected override string ServerSentEventMessage => "SmartCardSignal";

        #endregion Properties
    }
}
