/*
 * Wraps a reader model for presentation. Reader identity fields are read from the model once, at
 * construction. Card values (ATR, protocol type, card id) are worked out again from the model's
 * current SmartCard on every read, and missing card data comes back as the "n/a" text rather than
 * null. Connect picks its access mode by whether a card is present, and Disconnect always passes
 * CardAction.Leave. Subclasses build reader-family features on the shared ReaderModel field.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class BaseReaderViewModel : IReaderViewModel
    {
        /// <summary>
        /// Placeholder text returned by the card getters here and by
        /// CommunicationChannelDescription in the Aviator subclass.
        /// </summary>
        protected const string NotAvailableValue = "n/a";
        protected readonly IReaderModel ReaderModel;

        public abstract string Type { get; }
        public string Id { get; }
        public string Name { get; }
        public uint ProductId { get; }
        public uint VendorId { get; }
        public string SerialNumber { get; }
        public ReaderPhysicalInterface SupportedInterfaces { get; }

        protected BaseReaderViewModel(IReaderModel readerModel)
        {
            ReaderModel = readerModel ?? throw new ArgumentNullException(nameof(readerModel));
            // The Id is a new GUID for each view model instance and is not taken from the model,
            // so two view models over the same reader get different Ids.
            Id = Guid.NewGuid().ToString();
            Name = ReaderModel.Name;
            SerialNumber = ReaderModel.SerialNumber;
            ProductId = ReaderModel.ProductId;
            VendorId = ReaderModel.VendorId;
            SupportedInterfaces = ReaderModel.SupportedInterfaces;
        }

        public void Connect()
        {
            if (ReaderModel.SmartCard != null)
            {
                // With a card present, connects in shared mode and allows either the T0 or the T1
                // protocol flag.
                ReaderModel.Connect(AccessMode.Shared, ProtocolId.T0 | ProtocolId.T1);
            }
            else
            {
                // Without a card, connects in direct mode with an undefined protocol instead.
                ReaderModel.Connect(AccessMode.Direct, ProtocolId.Undefined);
            }
        }

        public void Disconnect()
        {
            ReaderModel.Disconnect(CardAction.Leave);
        }

        public bool IsSmartCardAvailable => ReaderModel.SmartCard != null;

        public string IccProtocolType => GetIccProtocolType();
        public string Atr => GetAtr();
        /// <summary>
        /// These three are worked out on every read and never cached, so they reflect whatever
        /// SmartCard the model holds at that moment.
        /// </summary>
        public string CardId => GetCardId();
        private string GetAtr()
        {
            var atr = ReaderModel.SmartCard?.Atr;

            if (atr == null)
            {
                return NotAvailableValue;
            }

            return atr.ToHexString();
        }
        private string GetIccProtocolType()
        {
            if (ReaderModel.SmartCard == null)
            {
                return NotAvailableValue;
            }

            return GetIccProtocolTypeDescription(ReaderModel.SmartCard.IccProtocolType, ReaderModel.SupportedInterfaces);
        }

        private static string GetIccProtocolTypeDescription(IccProtocolType protocolType, ReaderPhysicalInterface ifdPhysicalInterface)
        {
            string result = protocolType.GetDescription();
            // The T=CL wrapper is added only when the reader reports a contactless slot and the
            // protocol is one of the three listed. For example, a description "X" becomes "T=CL (
            // X )"; any other combination returns the plain description.
            if (ifdPhysicalInterface.HasFlag(ReaderPhysicalInterface.ContactlessSlot))
            {
                if (protocolType == QuaroFen.Tortenix.Workbench.Core.Readers.Data.IccProtocolType.Umtpe ||
                    protocolType == QuaroFen.Tortenix.Workbench.Core.Readers.Data.IccProtocolType.Mtpe ||
                    protocolType == QuaroFen.Tortenix.Workbench.Core.Readers.Data.IccProtocolType.MtpeA)
                {
                    result = $"T=CL ( {result} )";
                }
            }

            return result;
        }

        private string GetCardId()
        {
            if (!IsSmartCardAvailable)
            {
                return NotAvailableValue;
            }

            // Returns n/a in three cases: no card, no identification capability on the card, or a
            // null id.
            var cardIdentificationCapabilities = ReaderModel.SmartCard.GetCapabilities<ICardIdentificationCapabilities>();
            if (cardIdentificationCapabilities == null)
            {
                return NotAvailableValue;
            }

            var id = cardIdentificationCapabilities.GetCardId();
            if (id == null)
            {
                return NotAvailableValue;
            }

            return id.ToHexString();
        }
    }
}
