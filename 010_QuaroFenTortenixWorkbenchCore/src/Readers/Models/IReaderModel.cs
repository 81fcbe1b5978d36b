using System;
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// A recognized reader: its identity, the card it holds and the capabilities its model offers.
    /// </summary>
    public interface IReaderModel : IDisposable
    {
        string Name { get; }
        uint VendorId { get; }
        uint ProductId { get; }
        string SerialNumber { get; }
        ICardModel SmartCard { get; }
        ReaderPlatform Platform { get; }
        ReaderType Type { get; }
        ReaderPhysicalInterface SupportedInterfaces { get; }

        /// <summary>
        /// Null when the model does not offer the capability.
        /// </summary>
        T GetCapabilities<T>() where T : class, IReaderCapabilities;

        void Connect(AccessMode mode, ProtocolId protocol);
        void Disconnect(CardAction actionOnDispose);
        byte[] Transmit(byte[] rawBytes);
        byte[] Control(uint controlCode, byte[] rawBytes);
    }
}
