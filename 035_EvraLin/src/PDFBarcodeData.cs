/*
 * Holds one PDF417 input, as text or as bytes, with a compaction mode that starts as Text
 * whichever constructor runs.
 */
using System.Drawing.Imaging;

namespace EvraLin
{
    /// <summary>
    /// Contains the working data for PDF417 formatting
    /// </summary>
    public class PDFBarcodeData
    {
        public string data;

        public byte[] binData;

        public EnumPDF417Compaction compactionMode = EnumPDF417Compaction.Text;

        public PDFBarcodeData()
        {
        }

        public PDFBarcodeData(string strData)
        {
            data = strData;
        }

        /// <summary>
        /// Leaves data null, and compactionMode stays Text unless changed.
        /// </summary>
        public PDFBarcodeData(byte[] binaryData)
        {
            binData = binaryData;
        }
    }
}
