using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MeltaLor;

namespace EvraLin
{
    // The report's barcode generator: Code 128 parameter barcodes and PDF417 pages. The symbol
    // encoding is handed to the ZXing.Net package; this class turns the report's encoding strings
    // (with ^{...} escapes) into its input and draws the modules.

    /// <summary>
    /// Kinds a BarcodeGenerator lays out: 0 single 1D, 1 concatenated 1D, 2 PDF417, 3 Data Matrix.
    /// </summary>
    public enum BarcodeGeneratorTypes
    {
        BARCODE_TYPE_1D = 0,
        BARCODE_TYPE_1D_CONCAT = 1,
        BARCODE_TYPE_PDF417 = 2,
        BARCODE_TYPE_DT_RAW = 3,
    }

    /// <summary>
    /// Barcode kind chosen in the barcode list (same numbering as BarcodeGeneratorTypes).
    /// </summary>
    public enum BarcodeType
    {
        Type1D = 0,
        Type1DConcat = 1,
    }

    /// <summary>
    /// Size tiers held by milSizeInfo.milSize.
    /// </summary>
    public enum BarcodeFormat
    {
        MIL_SIZE_2D = 1,
        MIL_SIZE_D = 2,
        MIL_SIZE_MAX_D = 3,
    }

    /// <summary>
    /// One entry of the report's barcode size table: the size tier and its caption.
    /// </summary>
    public class milSizeInfo
    {
        public int milSize;
        public string desc;

        public milSizeInfo(int size, string desc)
        {
            milSize = size;
            this.desc = desc;
        }
    }

    /// <summary>
    /// Data of one 2D barcode: the command text and, for binary data, the bytes that follow it.
    /// </summary>
    public class BarcodeData
    {
        public string StrData;
        public byte[] DataBuff = new byte[0];
        public NGBarcodeDataFormat BarcodeFormat = NGBarcodeDataFormat.Text;

        public BarcodeData(string strData)
        {
            StrData = strData;
        }
    }

    /// <summary>
    /// Draws PDF417 symbols for the report pages.
    /// </summary>
    public class PDF417Generator
    {
        /// <summary>Parameter barcodes get rows PDF417ModuleHeight modules high.</summary>
        public bool PDF417ParamBarcode;
        /// <summary>Data columns; 0 lets the encoder choose.</summary>
        public int PDF417NumCols;
        /// <summary>Error correction level 0-8; -1 lets the encoder choose.</summary>
        public int PDF417ErrorLevel = -1;
        public int PDF417ModuleHeight = 3;

        /// <summary>
        /// Submode changes inside text compaction are made by the encoder, so the text is handed
        /// on as it is.
        /// </summary>
        public string AddPDF417TextModeTransitions(string barcodeStr)
        {
            return barcodeStr ?? string.Empty;
        }

        public string AddPDF417TextModeTransitions(string barcodeStr, ref int dataLength)
        {
            string s = AddPDF417TextModeTransitions(barcodeStr);
            dataLength = s.Length;
            return s;
        }

        public System.Drawing.Bitmap CreatePDF417BarcodeImage(string data, EnumPDF417Compaction compaction, ref int height, ref int width)
        {
            ZXing.PDF417.Internal.Compaction c = compaction == EnumPDF417Compaction.Binary ? ZXing.PDF417.Internal.Compaction.BYTE
                : compaction == EnumPDF417Compaction.Numeric ? ZXing.PDF417.Internal.Compaction.NUMERIC : ZXing.PDF417.Internal.Compaction.TEXT;
            return Render(data ?? string.Empty, c, ref height, ref width);
        }

        /// <summary>
        /// Encodes the pieces one after another in one symbol (text and bytes mixed).
        /// </summary>
        public System.Drawing.Bitmap CreatePDF417BarcodeDataImage(List<PDFBarcodeData> dataList, ref int height, ref int width)
        {
            StringBuilder sb = new StringBuilder();
            foreach (PDFBarcodeData d in dataList)
            {
                if (d.data != null) sb.Append(d.data);
                if (d.binData != null) sb.Append(Encoding.GetEncoding("ISO-8859-1").GetString(d.binData));
            }
            return Render(sb.ToString(), ZXing.PDF417.Internal.Compaction.AUTO, ref height, ref width);
        }

        private System.Drawing.Bitmap Render(string data, ZXing.PDF417.Internal.Compaction compaction, ref int height, ref int width)
        {
            Dictionary<ZXing.EncodeHintType, object> hints = new Dictionary<ZXing.EncodeHintType, object>();
            hints[ZXing.EncodeHintType.PDF417_COMPACTION] = compaction;
            hints[ZXing.EncodeHintType.CHARACTER_SET] = "ISO-8859-1";
            hints[ZXing.EncodeHintType.MARGIN] = 0;
            if (PDF417NumCols > 0)
            {
                hints[ZXing.EncodeHintType.PDF417_DIMENSIONS] = new ZXing.PDF417.Internal.Dimensions(PDF417NumCols, PDF417NumCols, 3, 90);
            }
            if (PDF417ErrorLevel >= 0 && PDF417ErrorLevel <= 8)
            {
                hints[ZXing.EncodeHintType.ERROR_CORRECTION] = PDF417ErrorLevel;
            }
            ZXing.Common.BitMatrix m = new ZXing.PDF417.PDF417Writer().encode(data, ZXing.BarcodeFormat.PDF_417, 0, 0, hints);
            // Parameter barcodes get their rows stretched PDF417ModuleHeight times.
            int rowRepeat = PDF417ParamBarcode ? Math.Max(1, PDF417ModuleHeight) : 1;

            height = m.Height * rowRepeat;
            width = m.Width;
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    bmp.SetPixel(x, y, m[x, y / rowRepeat] ? System.Drawing.Color.Black : System.Drawing.Color.White);
                }
            }
            return bmp;
        }
    }

    /// <summary>
    /// Makes the Code 128 parameter barcodes and holds the layout settings of the report.
    /// </summary>
    public class BarcodeGenerator
    {
        /// <summary>Bar height in pixels.</summary>
        public int BarcodeHeight = 50;
        /// <summary>Dots per inch of the image; one module is MilSize pixels wide.</summary>
        public int Resolution = 96;
        public int MilSize = 1;
        public int TopMargin;
        public int BottomMargin;
        public bool IsBTPairingBarcode;
        public int BarcodeType = (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D;
        public PDF417Generator PDFBarcode = new PDF417Generator();

        /// <summary>
        /// Turns an encoding such as "^{STARTCODE B}^{FNC3}1040600" into the Code 128 input:
        /// ^{FNC1}..^{FNC4} become the function characters; the start code is chosen by the
        /// encoder from the data.
        /// </summary>
        public static string ToCode128Content(string encoding)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < encoding.Length)
            {
                if (encoding[i] == '^' && i + 1 < encoding.Length && encoding[i + 1] == '{')
                {
                    int end = encoding.IndexOf('}', i);
                    if (end > 0)
                    {
                        string tag = encoding.Substring(i + 2, end - i - 2).Trim().ToUpperInvariant();
                        if (tag.StartsWith("FNC") && tag.Length == 4 && tag[3] >= '1' && tag[3] <= '4')
                        {
                            sb.Append((char)('\u00f0' + (tag[3] - '0')));
                        }
                        i = end + 1;
                        continue;
                    }
                }
                sb.Append(encoding[i]);
                i++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Code 128 modules of the encoding: true is a bar.
        /// </summary>
        public static bool[] EncodeCode128(string encoding)
        {
            ZXing.Common.BitMatrix m = new ZXing.OneD.Code128Writer().encode(ToCode128Content(encoding), ZXing.BarcodeFormat.CODE_128, 0, 1);
            bool[] modules = new bool[m.Width];
            for (int x = 0; x < m.Width; x++)
            {
                modules[x] = m[x, 0];
            }
            return modules;
        }

        public BitmapSource GenerateBarcodeImageSource(string encoding)
        {
            bool[] modules = EncodeCode128(encoding);
            int moduleWidth = Math.Max(1, MilSize);
            int width = modules.Length * moduleWidth;
            int height = Math.Max(1, TopMargin + BarcodeHeight + BottomMargin);
            byte[] pixels = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                bool bars = y >= TopMargin && y < TopMargin + BarcodeHeight;
                for (int x = 0; x < width; x++)
                {
                    pixels[y * width + x] = (bars && modules[x / moduleWidth]) ? (byte)0 : (byte)255;
                }
            }
            double dpi = Resolution > 0 ? Resolution : 96;
            BitmapSource image = BitmapSource.Create(width, height, dpi, dpi, PixelFormats.Gray8, null, pixels, width);
            image.Freeze();
            return image;
        }
    }
}
