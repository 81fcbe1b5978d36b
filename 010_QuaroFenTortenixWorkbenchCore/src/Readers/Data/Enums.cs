using System;
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    /// <summary>
    /// Enum that represents the contactless technologies.
    /// </summary>
    public enum ContactlessTechnology : byte
    {
        /// <summary>
        /// FSK Prox technology.
        /// </summary>
        [Description("FSK Prox")]
        FskProx = 0x01,

        /// <summary>
        /// iClass technology.
        /// </summary>
        [Description("iClass")]
        IClass = 0x02,

        /// <summary>
        /// MIFARE Classic technology.
        /// </summary>
        [Description("MIFARE Classic")]
        MifareClassic = 0x03,

        /// <summary>
        /// MIFARE Ultralight technology.
        /// </summary>
        [Description("MIFARE Ultralight")]
        MifareUltralight = 0x04,

        /// <summary>
        /// MIFARE DESFire technology.
        /// </summary>
        [Description("MIFARE DESFire")]
        MifareDesfire = 0x05,

        /// <summary>
        /// MIFARE DESFire EV1 technology.
        /// </summary>
        [Description("MIFARE DESFire EV1")]
        MifareDesfireEv1 = 0x06,

        /// <summary>
        /// MIFARE Plus technology.
        /// </summary>
        [Description("MIFARE Plus")]
        MifarePlus = 0x07,

        /// <summary>
        /// FeliCa technology.
        /// </summary>
        [Description("FeliCa")]
        FeliCa = 0x08,

        /// <summary>
        /// HID Seos technology.
        /// </summary>
        [Description("HID Seos")]
        HidSeos = 0x09,

        /// <summary>
        /// PSK Prox Technology.
        /// </summary>
        [Description("PSK Prox")]
        PskProx = 0x0A,

        /// <summary>
        /// ASK Prox technology.
        /// </summary>
        [Description("ASK Prox")]
        AskProx = 0x0B,

        /// <summary>
        /// ISO/IEC 14443 Type A technology.
        /// </summary>
        [Description("Generic ISO/IEC 14443A")]
        GenericIso14443A = 0x0C,

        /// <summary>
        /// ISO/IEC 14443 Type B technology.
        /// </summary>
        [Description("Generic ISO/IEC 14443B")]
        GenericIso14443B = 0x0D,

        /// <summary>
        /// ISO/IEC 15693 technology.
        /// </summary>
        [Description("Generic ISO/IEC 15693")]
        GenericIso15693 = 0x0E,

        /// <summary>
        /// PIV technology.
        /// </summary>
        [Description("PIV")]
        Piv = 0x0F,

        /// <summary>
        /// CEPAS technology.
        /// </summary>
        [Description("CEPAS")]
        Cepas = 0x10,

        /// <summary>
        /// Seos technology over BLE.
        /// </summary>
        [Description("Seos over BLE")]
        SeosOverBle = 0x11,

        /// <summary>
        /// MIFARE DESFire EV2 technology.
        /// </summary>
        [Description("MIFARE DESFire EV2")]
        MifareDesfireEV2 = 0x12,

        TopazNfcTypeA = 0x13,
        FelicaNfcTypeB = 0x14,
        FelicaLr = 0x15,
        Iso15693Vc = 0x16,
        Iso15693SrxOxIdp = 0x17,
        IClass14443BV1X = 0x18,
        NfcTagType1 = 0x19,
        NfcTagType2 = 0x1A,
        NfcTagType3 = 0x1B,
        NfcTagType4a = 0x1C,
        NfcTagType4b = 0x1D,
        PicassoAsel = 0x1E,
        MifareProx = 0x1F,
        ISO_14443_4 = 0x20,
        ISO_14443B_4 = 0x21,
        ISO_15693_6 = 0x22,
        iClass_15693_3 = 0x23,
        MV_Ultralight_ev1_Level_4_ISO_14443 = 0x24,
        MV_Ultralight_ev1_ISO_14443_4 = 0x25,
        MV_Ultralight_ev2_ISO_14443_4 = 0x26,
        ISO_14443B_iClass_4A = 0x27,
        ISO_14443B_iClass_4B = 0x28,
        ISO_14443B_iClass_4C = 0x29,
        ISO_14443B_iClass_4E = 0x2A,

        // Names the reader tech order uses for technologies listed above.
        ISO_14443A_3 = GenericIso14443A,
        ISO_14443B_3 = GenericIso14443B,
        ISO_15693_3 = GenericIso15693,
        iClass_15693 = IClass,
        MV_Desfire_EV1 = MifareDesfireEv1,
        MIFARE_DESFire_EV2 = MifareDesfireEV2
    }

    /// <summary>
    /// Enum that represents the operation mode of the reader.
    /// </summary>
    public enum OperatingMode : byte
    {
        /// <summary>
        /// GSM mode active.
        /// </summary>
        ISO = 0x00,

        /// <summary>
        /// EMVco V1.1b mode active.
        /// </summary>
        EMVCo = 0x01,

        // Names the server (005) uses: Emv is EMVCo; the others are its further modes.
        Emv = EMVCo,
        EmvA = 0x02,
        SerialPort = 0x03,
        Ccid = 0x04
    }

    /// <summary>
    /// Enum that represents the polling frequencies.
    /// </summary>
    public enum PollingFrequency : byte
    {
        /// <summary>
        /// 24 ms time period (41Hz). This is the default value.
        /// </summary>
        [Description("41Hz (24ms)")]
        Period_24ms,

        /// <summary>
        /// 48 ms time period (20Hz).
        /// </summary>
        [Description("20Hz (48ms)")]
        Period_48ms,

        /// <summary>
        /// 96 ms time period (10Hz).
        /// </summary>
        [Description("10Hz (96ms)")]
        Period_96ms,

        /// <summary>
        /// 200 ms time period (5Hz).
        /// </summary>
        [Description("5Hz (0.2s)")]
        Period_200ms,

        /// <summary>
        /// 400 ms time period (2.5Hz).
        /// </summary>
        [Description("2.5Hz (0.4s)")]
        Period_400ms,

        /// <summary>
        /// 800 ms time period (1.3Hz).
        /// </summary>
        [Description("1.3Hz (0.8s)")]
        Period_800ms,

        /// <summary>
        /// 1.4 s time period (0.7Hz).
        /// </summary>
        [Description("0.7Hz (1.4s)")]
        Period_1400ms,

        /// <summary>
        /// 3.1 s time period (0.3Hz).
        /// </summary>
        [Description("0.3Hz (3.1s)")]
        Period_3100ms,

        /// <summary>
        /// 6.2 s time period (0.15Hz).
        /// </summary>
        [Description("0.15Hz (6.2s)")]
        Period_6200ms,

        /// <summary>
        /// 12.3 s time period (0.08Hz).
        /// </summary>
        [Description("0.08Hz (12.3s)")]
        Period_12300ms
    }

    /// <summary>
    /// Protocol values are fixed: none is 0, ISO 15693 is 1, Type A is 2, Type B is 3, iClass 15693
    /// is 4 and FeliCa is 6; 5 is not assigned, so stored or exchanged values depend on these
    /// numbers staying unchanged. PollingFrequency above takes implicit values from 0 for 24 ms up
    /// to 9 for 12.3 s, so inserting a member shifts every later value. The Description attributes
    /// hold display text, separate from member names.
    /// </summary>
    public enum PollingProtocol
    {
        /// <summary>
        /// Explore no polling protocol.
        /// </summary>
        [Description("none")]
        none = 0,

        /// <summary>
        /// Explore ISO/IEC 15693 polling protocol.
        /// </summary>
        [Description("ISO/IEC 15693")]
        ISO_15693,

        /// <summary>
        /// Explore ISO/IEC 14443 Type A polling protocol.
        /// </summary>
        [Description("ISO/IEC 14443 Type A")]
        ISO_14443A,

        /// <summary>
        /// Explore ISO/IEC 14443 Type B polling protocol.
        /// </summary>
        [Description("ISO/IEC 14443 Type B")]
        ISO_14443B,

        /// <summary>
        /// Explore ISO/IEC 15693 iClass polling protocol.
        /// </summary>
        [Description("iCLASS ISO/IEC 15693")]
        iClass_15693 = 4,

        /// <summary>
        /// Explore FeliCa polling protocol.
        /// </summary>
        [Description("FeliCa")]
        FeliCa = 6,
    }

    /// <summary>
    /// Identifies SCARD operating conditions.
    /// </summary>
    public enum SCardOperatingConditions
    {
        /// <summary>
        /// C class operating conditions [1,62 - 1,98 V].
        /// </summary>
        [Description("C class operating conditions [1,62 - 1,98 V].")]
        ClassC = 0x01,

        /// <summary>
        /// B class operating conditions [2,70 - 3,30 V].
        /// </summary>
        [Description("B class operating conditions [2,70 - 3,30 V].")]
        ClassB = 0x02,

        /// <summary>
        /// A class operating conditions [4,50 - 5,50 V].
        /// </summary>
        [Description("A class operating conditions [4,50 - 5,50 V].")]
        ClassA = 0x03,
    }
}
