using System.Linq;
using System.Text;

namespace FlexiScriptBuilder
{
    /// <summary>
    /// Each member has an explicit value, and the list has gaps (42–43, 58–71, 76–79 and more), so
    /// a code is its number, not its position. Give any new member its own value. C# accepts
    /// duplicate enum values without complaint, and an implicit one would be the previous value
    /// plus one. The add-on families keep fixed offsets from their base codes. A code with add-on
    /// is the base plus 64 (BT_UPCA 8 becomes BT_UPCA_2 72, BT_UPCE1 16 becomes 80). A code with a
    /// 5 digit supplemental is the base plus 128 (8 becomes 136, 16 becomes 144). Each CCB code is
    /// its CCA counterpart plus 16 (81 becomes 97, 88 becomes 104).
    /// </summary>
    public enum FlexiBarcodeTypes
    {
        /// <summary>
        /// Zero is also default(FlexiBarcodeTypes), so an unset field or property of this type
        /// reads as BT_NOT_APP rather than a real symbology. BT_NO_SYMBOLOGY at the end is 0xff,
        /// which is 255, the largest value a single byte can hold.
        /// </summary>
        BT_NOT_APP = 0,
        //! Barcode type is code 39.
        BT_CODE_39 = 1,
        //! Barcode type is code bar.
        BT_CODABAR = 2,
        //! Barcode type is code 128.
        BT_CODE_128 = 3,
        //! Barcode type is discrete 2 of 5.
        BT_D2OF5 = 4,
        //! Barcode type is IATA 2 of 5.
        BT_IATA = 5,
        //! Barcode type is interleaved 2 of 5.
        BT_I2OF5 = 6,
        //! Barcode type is code 93.
        BT_CODE93 = 7,
        //! Barcode type is UPC A.
        BT_UPCA = 8,
        //! Barcode type is UPC E0.
        BT_UPCE0 = 9,
        //! Barcode type is EAN 8.
        BT_EAN8 = 10,
        //! Barcode type is EAN 13.
        BT_EAN13 = 11,
        //! Barcode type is code 11.
        BT_CODE11 = 12,
        //! Barcode type is code 49.
        BT_CODE49 = 13,
        //! Barcode type is MSI.
        BT_MSI = 14,
        //! Barcode type is EAN 128.
        BT_EAN128 = 15,
        //! Barcode type is UPC E1.
        BT_UPCE1 = 16,
        //! Barcode type is PDF417.
        BT_PDF417 = 17,
        //! Barcode type is code 16K.
        BT_CODE16K = 18,
        //! Barcode type is code 39 full ASCII.
        BT_C39FULL = 19,
        //! Barcode type is Compact Barcode.
        BT_UPCD = 20,
        //! Barcode type is tri-optic.
        BT_TRIOPTIC = 21,
        //! Barcode type is bookland EAN.
        BT_BOOKLND = 22,
        //! Barcode type is coupon code.
        BT_COUPON = 23,
        //! Barcode type is NW7.
        BT_NW7 = 24,
        //! Barcode type is ISBT 128.
        BT_ISBT128 = 25,
        //! Barcode type Micro PDF, now known as Micro PDF 417.
        BT_UPDF = 26,
        //! Barcode type is Data Matrix.
        BT_DATAMATRIX = 27,
        //! Barcode type is QR Code.
        BT_QR_CODE = 28,
        //! Barcode type is Micro PDF CCA, now known as Composite CCA.
        BT_UPDF_CCA = 29,
        //! Barcode type is USPS Postnet.
        BT_POSTNET_US = 30,
        //! Barcode type is USPS PLANET.
        BT_PLANET = 31,
        //! Barcode type is code 32.
        BT_CODE32 = 32,
        //! Barcode type is ISBT concat.
        BT_ISBT128_CON = 33,
        //! Barcode type is Japan post.
        BT_JAPAN = 34,
        //! Barcode type is the Royal Australian Post.
        BT_POST_AUSTRA = 35,
        //! Barcode type is the Royal Netherlands Post, now known as Dutch Post KIX code.
        BT_POST_DUTCH = 36,
        //! Barcode type is Maxicode.
        BT_MAXICODE = 37,
        //! Barcode type is Canadian Post.
        BT_POST_CA = 38,
        //! Barcode type is Postal Code UK.
        BT_POST_UK = 39,
        //! Barcode type Macro PDF417.
        BT_MPDF = 40,
        //! Barcode type is Macro QR.
        BT_MACRO_QR_CODE = 41,
        //! Barcode type is Micro QR.
        BT_MICRO_QR_CODE = 44,
        //! Barcode type is Aztec.
        BT_AZTEC_CODE = 45,
        //! Barcode type is Aztec Rune code.
        BT_AZTEC_RUNE_CODE = 46,
        //! Barcode type is Distance.
        BT_DISTANCE = 47,
        //! Barcode type is RSS14.
        BT_RSS14 = 48,
        //! Barcode type is RSS Limited.
        BT_RSS_LIM = 49,
        //! Barcode type is RSS Expanded.
        BT_RSS_EXP = 50,
        //! Barcode type is parameter.
        BT_PARAMETER = 51,
        //! Barcode type is USPS four state.
        BT_4STATE_US = 52,
        //! Barcode type is USPS four state 4.
        BT_4STATE_US4 = 53,
        //! Barcode type is ISSN.
        BT_ISSN = 54,
        //! Barcode type is Scanlet.
        BT_SCANLET = 55,
        //! Barcode type is Cuecode.
        BT_CUECODE = 56,
        //! Barcode type is Matrix 2of5.
        BT_M2OF5 = 57,
        //! Barcode type is UPC A with Add-On.
        BT_UPCA_2 = 72,
        //! Barcode type is UPC E0 with Add-On.
        BT_UPCE0_2 = 73,
        //! Barcode type is EAN 8 with Add-On.
        BT_EAN8_2 = 74,
        //! Barcode type is EAN 13 with Add-On.
        BT_EAN13_2 = 75,
        //! Barcode type is UPC E1 with Add-On.
        BT_UPCE1_2 = 80,
        //! Barcode type is CCA EAN 128.
        BT_CCA_EAN128 = 81,
        //! Barcode type is CCA EAN 13.
        BT_CCA_EAN13 = 82,
        //! Barcode type is CCA EAN 8.
        BT_CCA_EAN8 = 83,
        //! Barcode type is CCA RSS Expanded.
        BT_CCA_RSSEXP = 84,
        //! Barcode type is CCA RSS Limited.
        BT_CCA_RSSLIM = 85,
        //! Barcode type is CCA RSS 14.
        BT_CCA_RSS14 = 86,
        //! Barcode type is CCA UPCA.
        BT_CCA_UPCA = 87,
        //! Barcode type is CCA UPCE.
        BT_CCA_UPCE = 88,
        //! Barcode type is CCC EAN 128.
        BT_CCC_EAN128 = 89,
        //! Barcode type is TLC 39.
        BT_TLC39 = 90,
        //! Barcode type is CCB EAN 128.
        BT_CCB_EAN128 = 97,
        //! Barcode type is CCB EAN 13.
        BT_CCB_EAN13 = 98,
        //! Barcode type is CCB EAN 8.
        BT_CCB_EAN8 = 99,
        //! Barcode type is CCB RSS Expanded.
        BT_CCB_RSSEXP = 100,
        //! Barcode type is CCB RSS Limited.
        BT_CCB_RSSLIM = 101,
        //! Barcode type is CCB RSS 14.
        BT_CCB_RSS14 = 102,
        //! Barcode type is CCB UPCA.
        BT_CCB_UPCA = 103,
        //! Barcode type is CCB UPCE.
        BT_CCB_UPCE = 104,
        //! Barcode type is Signature.
        BT_SIGNATURE = 105,
        /// <summary>
        /// The codes jump from 106 to 112 after this one, and later skip 113 and 118–135. Casting a
        /// number that has no member to this enum still succeeds. Enum.IsDefined returns false for
        /// it and ToString() gives only the digits, so check a cast value before relying on its
        /// name.
        /// </summary>
        BT_MOA = 106,
        //! Barcode type is MacroPDF417 Parameter code.
        BT_PDF417_PARAMETER = 112,
        //! Barcode type is Chinese 2 of 5.
        BT_C2OF5 = 114,
        //! Barcode type is Korean 3 of 5.
        BT_KOREAN_3OF5 = 115,
        //! Barcode type is Data Matrix Parameter code.
        BT_DATAMATRIX_PARAMETER = 116,
        //! Barcode type is Code Z.
        BT_CODEZ = 117,
        //! Barcode type is UPC-A with 5 digit supplemental barcode.
        BT_UPCA_5 = 136,
        //! Barcode type is UPC-E0 with 5 digit supplemental barcode.
        BT_UPCE0_5 = 137,
        //! Barcode type is EAN-8 with 5 digit supplemental barcode.
        BT_EAN8_5 = 138,
        //! Barcode type is EAN-13 with 5 digit supplemental barcode.
        BT_EAN13_5 = 139,
        //! Barcode type is UPC-E1 with 5 digit supplemental barcode.
        BT_UPCE1_5 = 144,
        //! Barcode type is Multi-Barcode with SSI packet type header.
        BT_MULTI_BARCODE_SSI_PACKET_TYPE = 152,
        //! Barcode type is Packet barcode with SSI packet type header.
        BT_PACKETED_SSI_PACKET_TYPE = 153,
        //! Barcode type is Macro MicroPDF417.
        BT_MACRO_UPDF = 154,
        //! Barcode type is OCR-B
        BT_OCRB = 160,
        //! Barcode type is OCR-A
        BT_OCR = 161,
        //! Barcode type is the AAMVA encoding of a driver license/ID card.
        BT_PARSED_DL = 177,
        //! Barcode type is UID
        BT_PARSED_UID = 178,
        //! Barcode type is NDC
        BT_PARSED_NDC = 179,
        //! Barcode type is DataBar Coupon Code.
        BT_DATABAR_COUPON = 180,
        //! Barcode type is ISO 15434.
        BT_ISO15434 = 181,
        //! Barcode type is Parsed XML.
        BT_PARSED_XML = 182,
        //! Barcode type is Han Xin.
        BT_HAN_XIN_CODE = 183,
        //! Barcode type is Calibration.
        BT_CALIBRATION = 192,
        //! Barcode type is GS1 Data Matrix.
        BT_GS1_DATAMATRIX = 193,
        //! Barcode type is GS1 QR.
        BT_GS1_QR = 194,
        //! Barcode type is Mailmark.
        BT_MAILMARK = 195,
        //! Barcode type is DotCode.
        BT_DOTCODE = 196,
        //! Barcode type is MULTICODE.
        BT_MULTICODE = 198,
        //! Barcode type is UK Plessey.  This is not currently supported.  For translation from AIM legacy spec only.
        BT_UK_PLESSEY = 199,
        //! Barcode type is none of the listed available types.
        BT_NO_SYMBOLOGY = 0xff,
    }
}
