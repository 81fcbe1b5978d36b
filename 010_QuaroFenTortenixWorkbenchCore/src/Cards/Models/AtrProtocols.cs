/*
 * Splits ATR interface bytes into numbered levels of TA, TB, TC and TD. T0 acts as the first
 * indicator byte: bits 0x10, 0x20, 0x40 and 0x80 of each indicator say whether TA, TB, TC and TD
 * of that level follow. Each level's TD becomes the indicator for the next level. Results are kept
 * by level number 1 to 15 and read through GetProtocolBytes.
 */
using System;
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    internal class AtrProtocols
    {
        private const int MaxProtocolNumber = 15;
        private const int MinProtocolNumber = 1;

        private readonly byte _t0;
        private readonly Queue<byte> _interfaceBytes;
        private readonly Dictionary<uint, ProtocolBytes> _protocols = new Dictionary<uint, ProtocolBytes>();

        public AtrProtocols(byte t0, ICollection<byte> interfaceBytes)
        {
            ThrowIf.ArgumentIsNull(interfaceBytes, nameof(interfaceBytes));

            _t0 = t0;
            // Copies the caller's bytes into a queue that RetrieveProtocol consumes in ATR order.
            _interfaceBytes = new Queue<byte>(interfaceBytes);
            ParseInterfacesBytesIntoProtocols();
        }

        private void ParseInterfacesBytesIntoProtocols()
        {
            if (_interfaceBytes.Count == 0)
            {
                // no interface bytes, no protocols
                return;
            }

            // TA, TB, TC, TD are interface bytes
            // TD is also a protocol identifier which indicates next protocol bytes
            uint protocolNumber = MinProtocolNumber;

            byte? previousProtocolTdValue = _t0;

            // Stops after the first level without TD or after level 15. Example: T0 = 0x80 with
            // bytes 0x80, 0x01 stores level 1 (TD = 0x80), level 2 (TD = 0x01) and an empty level
            // 3, because indicator 0x01 announces nothing.
            while (previousProtocolTdValue != null && protocolNumber <= MaxProtocolNumber)
            {
                previousProtocolTdValue = RetrieveProtocol(protocolNumber, previousProtocolTdValue.Value);
                protocolNumber++;
            }
        }

        private byte? RetrieveProtocol(uint protocolNumber, byte previousProtocolTdValue)
        {
            // Queue.Dequeue throws InvalidOperationException when an indicator announces more
            // bytes than remain.
            byte? ta = (previousProtocolTdValue & 0x10) > 0 ? _interfaceBytes.Dequeue() : null;
            byte? tb = (previousProtocolTdValue & 0x20) > 0 ? _interfaceBytes.Dequeue() : null;
            byte? tc = (previousProtocolTdValue & 0x40) > 0 ? _interfaceBytes.Dequeue() : null;
            // TD is a protcol identifier which indicates next protocol bytes
            byte? td = (previousProtocolTdValue & 0x80) > 0 ? _interfaceBytes.Dequeue() : null;

            _protocols[protocolNumber] = new ProtocolBytes
            {
                TA = ta,
                TB = tb,
                TC = tc,
                TD = td
            };

            return td;
        }

        public ProtocolBytes GetProtocolBytes(uint protocolNumber)
        {
            if (protocolNumber < MinProtocolNumber || protocolNumber > MaxProtocolNumber)
            {
                throw new ArgumentOutOfRangeException($"Requested protocol number is out of ISO7816 specification {protocolNumber}");
            }

            // A level beyond the last parsed one yields a new, all-null ProtocolBytes instead of
            // an exception.
            if (_protocols.ContainsKey(protocolNumber) == false)
            {
                return new ProtocolBytes();
            }

            return _protocols[protocolNumber];
        }
    }
}
