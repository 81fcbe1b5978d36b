/*
 * Tracks which of four rates the reader supports for receiving and for transmitting. It unpacks
 * them from one byte: the low nibble holds the transmit flags and the high nibble holds the
 * receive flags. The implicit conversion to byte packs them back in the same layout. Subclasses
 * fill the properties through ConvertFromByte, because every setter is protected.
 */
using BaudRate = QuaroFen.Tortenix.Workbench.Core.Readers.Data.BaudRateFlags;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    /// <summary>
    /// Base class for Apollo and Atlas baud rates
    /// </summary>
    public  abstract class BaudRates
    {
        public bool Rx106 { get; protected set; }
        public bool Rx212 { get; protected set; }
        public bool Rx424 { get; protected set; }
        public bool Rx848 { get; protected set; }
        public bool Tx106 { get; protected set; }
        public bool Tx212 { get; protected set; }
        public bool Tx424 { get; protected set; }
        public bool Tx848 { get; protected set; }
        /// <summary>
        /// Splits the byte into two nibbles before testing flags. For example, 0x31 gives a
        /// transmit nibble of 0x1 and a receive nibble of 0x3. Any flag absent from its nibble
        /// reads as false.
        /// </summary>
        protected void ConvertFromByte(byte baudRates)
        {
            BaudRateFlags tx = (BaudRateFlags)(baudRates & 0x0F);
            BaudRateFlags rx = (BaudRateFlags)((baudRates >> 4) & 0x0F); 
            Tx106 = tx.HasFlag(BaudRateFlags.Rate106);
            Tx212 = tx.HasFlag(BaudRateFlags.Rate212);
            Tx424 = tx.HasFlag(BaudRateFlags.Rate424);
            Tx848 = tx.HasFlag(BaudRateFlags.Rate848);

            Rx106 = rx.HasFlag(BaudRateFlags.Rate106);
            Rx212 = rx.HasFlag(BaudRateFlags.Rate212);
            Rx424 = rx.HasFlag(BaudRateFlags.Rate424);
            Rx848 = rx.HasFlag(BaudRateFlags.Rate848);
        }

        /// <summary>
        /// A null argument throws NullReferenceException when the first property is read.
        /// </summary>
        public static implicit operator byte(BaudRates baudRates)
        {
            var txByte = (byte)((baudRates.Tx106 ? BaudRate.Rate106 : 0) |
                (baudRates.Tx212 ? BaudRate.Rate212 : 0) |
                (baudRates.Tx424 ? BaudRate.Rate424 : 0) |
                (baudRates.Tx848 ? BaudRate.Rate848 : 0)
                );
            var rxByte = (byte)((baudRates.Rx106 ? BaudRate.Rate106 : 0) |
                (baudRates.Rx212 ? BaudRate.Rate212 : 0) |
                (baudRates.Rx424 ? BaudRate.Rate424 : 0) |
                (baudRates.Rx848 ? BaudRate.Rate848 : 0)
                );
            // Shifts the receive bits into the upper nibble so the result matches the layout that
            // ConvertFromByte reads.
            return (byte)(txByte | (rxByte << 4));
        }
    }
}
