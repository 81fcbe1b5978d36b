/*
 * Parses an answer-to-reset byte array into TS, T0, the interface bytes, the historical bytes and
 * an optional TCK, then classifies the card's IccProtocolType. ParseAtr splits the raw bytes using
 * the T0 nibbles. AtrProtocols then groups the interface bytes into numbered levels of TA–TD.
 * RetrieveIccProtocolType checks the historical bytes against known patterns before falling back
 * to the TD protocol nibbles. The constructor's order is required: InterfaceBytes must be filled
 * before AtrProtocols is built, and _atrProtocols must exist before the classification reads TD1
 * and TD2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    internal class AtrModel : IAtrModel
    {
        /// <summary>
        /// Index into the historical bytes of the protocol-type byte, the first byte after the
        /// 8-byte prefix in _pcscPart3HistoricalBytes.
        /// </summary>
        private const int IccProtocolTypePosition = 8;

        public byte[] Atr { get; }
        public byte TS { get; private set; }
        public byte T0 { get; private set; }
        public byte? TCK { get; private set; }
        public IccProtocolType IccProtocolType { get; private set; }

        /// <summary>
        /// The first three patterns must equal the whole historical-byte sequence; the last one is
        /// matched only as a prefix.
        /// </summary>
        private readonly byte[] _i2CHistoricalBytes = { 0x49, 0x32, 0x43, 0x2E };
        private readonly byte[] _2wbpHistoricalBytes = { 0xA2, 0x13, 0x10, 0x91 };
        private readonly byte[] _3WbpHistoricalBytes = { 0x92, 0x23, 0x10, 0x91 };
        private readonly byte[] _pcscPart3HistoricalBytes = { 0x80, 0x4F, 0x0C, 0xA0, 0x00, 0x00, 0x03, 0x06 };
        /// <summary>
        /// Both lists are filled once by ParseAtr and stay empty when the ATR has no such bytes.
        /// </summary>
        private readonly List<byte> InterfaceBytes = new List<byte>();
        private readonly List<byte> HistoricalBytes = new List<byte>();
        private readonly AtrProtocols _atrProtocols;

        public AtrModel(byte[] cardAtr)
        {
            ThrowIf.ArgumentIsNull(cardAtr, nameof(cardAtr));

            // ParseAtr reads TS and T0 unconditionally, so anything shorter is rejected here.
            if (cardAtr.Length < 2)
            {
                throw new ArgumentOutOfRangeException($"Card ATR should contain at least 2 bytes.");
            }

            Atr = cardAtr;
            ParseAtr(new List<byte>(cardAtr));
            // Built after ParseAtr because it consumes the interface bytes that ParseAtr
            // collected.
            _atrProtocols = new AtrProtocols(T0, InterfaceBytes);
            RetrieveIccProtocolType();
        }

        private void ParseAtr(List<byte> atr)
        {
            TS = atr.First();
            T0 = atr.ElementAt(1);

            int numberOfAtrBytes = atr.Count;
            int atrOffset = 2;

            // The high nibble of T0 flags which first-level interface bytes follow (0x1 TA1, 0x2
            // TB1, 0x4 TC1, 0x8 TD1). The low nibble is the historical-byte count, 0 to 15.
            byte interfacePresenceMask = (byte)(T0 >> 4);
            int numberOfHistoricalBytes = T0 & 0x0F;
            // A TCK byte is expected exactly when TD1 is announced.
            int tckLength = (interfacePresenceMask & 8) > 0 ? 1 : 0;

            if (!IsAtrLengthValid(numberOfAtrBytes, atrOffset, numberOfHistoricalBytes, interfacePresenceMask, tckLength))
            {
                throw new ArgumentOutOfRangeException($"ATR is too short {numberOfAtrBytes} comparing to its T0 value {T0}.");
            }

            if (interfacePresenceMask > 0)
            {
                // Everything between T0 and the historical bytes is taken, so interface bytes of
                // all levels land here, not only those counted by the length check; for the
                // 11-byte example below that is 11 − 2 − 5 − 1 = 3 bytes.
                InterfaceBytes.AddRange(atr
                    .Skip(atrOffset)
                    .Take(numberOfAtrBytes - atrOffset - numberOfHistoricalBytes - tckLength));
            }

            if (numberOfHistoricalBytes > 0)
            {
                // Historical bytes are counted back from the end, just before TCK when it is
                // present.
                HistoricalBytes.AddRange(atr
                    .Skip(numberOfAtrBytes - numberOfHistoricalBytes - tckLength)
                    .Take(numberOfHistoricalBytes));
            }

            if (tckLength == 1)
            {
                TCK = atr.Last();
            }
        }

        /// <summary>
        /// Adds one byte per set bit of the presence mask to the fixed and historical counts; only
        /// first-level bytes are known here, so deeper levels are not counted. Example: T0 = 0xB5
        /// gives mask 0xB (TA1, TB1, TD1), 5 historical bytes and a TCK, so at least 2 + 5 + 1 + 3
        /// = 11 bytes are required.
        /// </summary>
        private bool IsAtrLengthValid(int numberOfAtrBytes, int atrOffset, int numberOfHistoricalBytes, byte interfacePresenceMask, int tckLength)
        {
            return numberOfAtrBytes >= atrOffset
                + numberOfHistoricalBytes
                + tckLength
                + (interfacePresenceMask & 0x01)
                + ((interfacePresenceMask & 0x02) >> 1)
                + ((interfacePresenceMask & 0x04) >> 2)
                + ((interfacePresenceMask & 0x08) >> 3);
        }

        private void RetrieveIccProtocolType()
        {
            // Historical bytes coding has higher priority
            if(HistoricalBytes.Count > 0)
            {
                if(HistoricalBytes.SequenceEqual(_i2CHistoricalBytes))
                {
                    IccProtocolType = IccProtocolType.I2C;
                    return;
                }

                if (HistoricalBytes.SequenceEqual(_2wbpHistoricalBytes))
                {
                    IccProtocolType = IccProtocolType._2WBP;
                    return;
                }

                if (HistoricalBytes.SequenceEqual(_3WbpHistoricalBytes))
                {
                    IccProtocolType = IccProtocolType._3WBP;
                    return;
                }

                // Take yields fewer bytes when the historical bytes are shorter than the prefix,
                // so SequenceEqual is then false.
                if (HistoricalBytes.Take(_pcscPart3HistoricalBytes.Length).SequenceEqual(_pcscPart3HistoricalBytes))
                {
                    // A type byte that is missing or not a defined IccProtocolType value gives
                    // No_info instead.
                    if(HistoricalBytes.Count > IccProtocolTypePosition
                        && Enum.IsDefined(typeof(IccProtocolType), (int)HistoricalBytes[IccProtocolTypePosition]))
                    {
                        IccProtocolType = (IccProtocolType)HistoricalBytes[IccProtocolTypePosition];
                    }
                    else
                    {
                        IccProtocolType = IccProtocolType.No_info;
                    }
                    return;
                }
            }

            // Otherwise, use interface bytes (TD)
            if (InterfaceBytes.Count > 0)
            {
                // GetProtocolBytes returns an empty ProtocolBytes for a level the ATR does not
                // reach, so TD is null there rather than failing.
                byte? td1 = _atrProtocols.GetProtocolBytes(1).TD;
                byte? td2 = _atrProtocols.GetProtocolBytes(2).TD;

                // Protocol T=1 in the low nibble of TD1 selects T1 directly; otherwise T1 offered in TD2 means both
                // T0 and T1.
                if(td1 != null && (td1 & 0x0F) == 1)
                {
                    IccProtocolType = IccProtocolType.T1;
                    return;
                }

                if(td1 != null && (td1 & 0x0F) == 0
                    && td2 != null && (td2 & 0x0F) == 1)
                {
                    IccProtocolType = IccProtocolType.T0AndT1;
                    return;
                }

                // Any interface bytes without a T=1 indication give T0, including when TD1 is
                // absent.
                IccProtocolType = IccProtocolType.T0;
                return;
            }

            // No historical pattern matched and there are no interface bytes.
            IccProtocolType = IccProtocolType.No_info;
        }

        public ProtocolBytes GetProtocolBytes(uint protocolNumber)
        {
            return _atrProtocols.GetProtocolBytes(protocolNumber);
        }
    }
}
