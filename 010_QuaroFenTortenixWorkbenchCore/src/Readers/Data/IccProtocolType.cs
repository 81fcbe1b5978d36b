using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    /// <summary>
    /// Represents the protocol type of an ICC Card.
    /// </summary>
    /// <remarks>
    /// Based on ICC Specifications for Sam Tablets - Version 0.8.
    /// </remarks>
    public enum IccProtocolType
    {
        /// <summary>
        /// No information given.
        /// </summary>
        [Description("No information given")]
        No_info = 0x00,

        /// <summary>
        /// ISO 14443 A part 1.
        /// </summary>
        [Description("ISO 14443 A part 1")]
        ISO_14443A_1 = 0x01,

        /// <summary>
        /// ISO 14443 A part 2.
        /// </summary>
        [Description("ISO 14443 A part 2")]
        ISO_14443A_2 = 0x02,

        /// <summary>
        /// ISO 14443 A part 3.
        /// </summary>
        [Description("ISO 14443 A part 3")]
        ISO_14443A_3 = 0x03,

        /// <summary>
        /// ISO 14443 B part 1.
        /// </summary>
        [Description("ISO 14443 B part 1")]
        ISO_14443B_1 = 0x05,

        /// <summary>
        /// ISO 14443 B part 2.
        /// </summary>
        [Description("ISO 14443 B part 2")]
        ISO_14443B_2 = 0x06,

        /// <summary>
        /// ISO 14443 B part 3.
        /// </summary>
        [Description("ISO 14443 B part 3")]
        ISO_14443B_3 = 0x07,

        /// <summary>
        /// ISO 15693 part 1.
        /// </summary>
        [Description("ISO 15693 part 1")]
        ISO_15693_1 = 0x09,

        /// <summary>
        /// ISO 15693 part 2.
        /// </summary>
        [Description("ISO 15693 part 2")]
        ISO_15693_2 = 0x0A,

        /// <summary>
        /// ISO 15693 part 3.
        /// </summary>
        [Description("ISO 15693 part 3")]
        ISO_15693_3 = 0x0B,

        /// <summary>
        /// ISO 15693 part 4.
        /// </summary>
        [Description("ISO 15693 part 4")]
        ISO_15693_4 = 0x0C,

        /// <summary>
        /// I2C.
        /// </summary>
        [Description("Contact (7816-10) I2C")]
        I2C = 0x0D,

        /// <summary>
        /// Extended I2C.
        /// </summary>
        [Description("Contact (7816-10) Extended I2C")]
        Extended_I2C = 0x0E,

        /// <summary>
        /// I2C 2 wire bit protocol.
        /// </summary>
        [Description("Contact (7816-10) 2WBP")]
        _2WBP = 0x0F,

        /// <summary>
        /// I2C 3 wire bit protocol.
        /// </summary>
        [Description("Contact (7816-10) 3WBP")]
        _3WBP = 0x10,

        /// <summary>
        /// FeliCa Card.
        /// </summary>
        [Description("FeliCa")]
        FeliCa = 0x11,

        /// <summary>
        /// Low frequency contactless card.
        /// </summary>
        [Description("Low frequency contactless card")]
        LowFreq = 0x40,

        /// <summary>
        /// T=0 asynchronous protocol card.
        /// </summary>
        [Description("T=0 asynchronous card")]
        T0 = 0x80,

        /// <summary>
        /// T=1 asynchronous protocol card.
        /// </summary>
        [Description("T=1 asynchronous card")]
        T1 = 0x81,

        /// <summary>
        /// T=0 and T=1 asynchronous protocol card.
        /// </summary>
        [Description("T=0 and T=1 asynchronous card")]
        T0AndT1 = 0x82,

        // Contactless protocol types the server (005) shows as T=CL.
        Umtpe = 0x12,
        Mtpe = 0x13,
        MtpeA = 0x14
    }
}
