using System;
using System.Security.Principal;

using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses
{
    /// <summary>
    /// Base for every reader model. It holds the reader connection and at most one inserted card.
    /// Subclasses supply the platform, the type and the physical interfaces.
    /// </summary>
    internal abstract class BaseReaderModel : IReaderModel
    {
        public string Name => ReaderApi.ReaderName;
        public IReaderApi ReaderApi { get; }
        public uint VendorId { get; }
        public uint ProductId { get; }
        public string SerialNumber { get; }
        public ICardModel SmartCard { get; private set; }
        public abstract ReaderPlatform Platform { get; }
        public abstract ReaderType Type { get; }
        public abstract ReaderPhysicalInterface SupportedInterfaces { get; }

        /// <summary>
        /// Capabilities are interfaces this model class itself implements, so this is only a cast.
        /// It returns null when the model does not implement T rather than throwing.
        /// </summary>
        public T GetCapabilities<T>() where T : class, Capabilities.IReaderCapabilities
        {
            return this as T;
        }

        public void AddCard(ICardModel cardModel)
        {
            ThrowIf.ArgumentIsNull(cardModel, nameof(cardModel));
            // Replaces whatever card is already held. No previous card is required or checked.
            SmartCard = cardModel;
        }

        public void RemoveCard()
        {
            // SmartCard is null after this, so callers must check it before use.
            SmartCard = null;
        }

        protected BaseReaderModel(IReaderApi readerApi, uint vid, uint pid, string serialNumber)
        {
            ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));

            ReaderApi = readerApi;
            VendorId = vid;
            ProductId = pid;
            // The serial number is stored without a null check.
            SerialNumber = serialNumber;
        }

        public void Connect(AccessMode mode, ProtocolId protocol)
        {
            ReaderApi.Connect(mode, protocol);
        }

        public void Disconnect(CardAction actionOnDispose)
        {
            ReaderApi.Disconnect(actionOnDispose);
        }

        public void Reconnect(AccessMode mode, ProtocolId protocol, CardAction actionOnDispose)
        {
            ReaderApi.Reconnect(mode, protocol, actionOnDispose);
        }

        public byte[] Transmit(byte[] rawBytes)
        {
            return ReaderApi.Transmit(rawBytes);
        }

        public byte[] Control(uint controlCode, byte[] rawBytes)
        {
            return ReaderApi.Control(controlCode, rawBytes);
        }

        public byte[] GetAttrib(SmartCardAttributeId attrId)
        {
            return ReaderApi.GetAttrib(attrId);
        }

        public void SetAttrib(SmartCardAttributeId attrId, byte[] attrVal)
        {
            ReaderApi.SetAttrib(attrId, attrVal);
        }

        /// <summary>
        /// Disposing only disconnects and leaves the card as it is. The reader API object itself is
        /// not disposed here.
        /// </summary>
        public void Dispose()
        {
            ReaderApi.Disconnect(CardAction.Leave);
        }
    }
}
