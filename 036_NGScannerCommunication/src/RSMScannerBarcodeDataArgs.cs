using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media.Imaging;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    ///Provides arguments for a ScannerBarcodeData event
    /// </summary>
    public class RSMScannerBarcodeDataArgs : EventArgs
    {
        //fields
        private RSMScanner scanner;
        private DateTime timeStamp;
        private string protocol;
        private int dataType;
        private string dataLabel; //bar code text
        private string rawData; //bar code raw data
        private int[] dataLabelArray;
        private int[] rawDataArray;
        private BitmapSource image;
        private int imageFormat;
        private object rawImageData;
        private GlobalEnumerations.ImageTypes imageType;
        /// <summary>
        /// Set only by the image constructor. Barcode events also leave image, imageFormat,
        /// rawImageData and imageType at their defaults.
        /// </summary>
        private bool isImage = false;

        /// <summary>
        /// Constructor defining a scanner and barcode data type.
        /// </summary>
        /// <param name="scanner">The scanner for which this event was fired.</param>
        /// <param name="dataType">Bar code data type. If it is -2, means image.</param>
        /// <param name="dataLabel">Bar code data</param>
        /// <param name="timeStamp">Scan time</param>
        /// <param name="protocol">Always AIM for HID instead of "DL2.10 1.0 3", "Hand held TCP/IP (Request)", "Hand held TCP/IP (Unsolicited)", "Hand held USB HID (Request)", "Hand held USB HID (Unsolicited)", "Hand held USB HID (Unsolicited)", "AIM"</param>
        public RSMScannerBarcodeDataArgs(RSMScanner scanner,
                                         int dataType,
                                         string dataLabel, //parsed barcode
                                         string rawData, //raw barcode
                                         DateTime timeStamp,
                                         string protocol)
        {
            this.scanner = scanner;
            this.dataType = dataType;
            this.dataLabel = dataLabel;
            this.rawData = rawData;
            this.timeStamp = timeStamp;
            this.protocol = protocol;
            //image data information
            this.isImage = false;
            // Both texts are split at construction, so dataLabel and rawData must not be null. An
            // empty text gives an empty array.
            this.dataLabelArray = processHexBuffer(this.dataLabel);
            this.rawDataArray = processHexBuffer(this.rawData);
        }

        /// <summary>
        /// Constructor defining a scanner and barcode image.
        /// </summary>
        /// <param name="scanner">The scanner for which this event was fired.</param>
        /// <param name="image">code image in BitmapSource format</param>
        /// <param name="timeStamp">Scan time</param>
        /// <param name="protocol">Always AIM for HID instead of "DL2.10 1.0 3", "Hand held TCP/IP (Request)", "Hand held TCP/IP (Unsolicited)", "Hand held USB HID (Request)", "Hand held USB HID (Unsolicited)", "Hand held USB HID (Unsolicited)", "AIM"</param>
        /// <param name="imageType"> image could be partial image or actual bar code, and could be in progressive format.</param>
        public RSMScannerBarcodeDataArgs(RSMScanner scanner,
                                         BitmapSource image,
                                         int imageFormat,
                                         DateTime timeStamp,
                                         string protocol,
                                         object rawImageData,
                                         GlobalEnumerations.ImageTypes imageType)
        {
            this.scanner = scanner;
            this.timeStamp = timeStamp;
            // -2 is the image id in BarcodeDataTypes, so DataTypeString yields the image name.
            this.dataType = -2; // image type
            this.protocol = protocol;
            this.image = image;
            this.imageFormat = imageFormat;
            //dummy data array as no real data
            this.dataLabelArray = new int[1];
            this.rawDataArray = new int[1];
            //new add. full width by full height by bytes per pixel
            this.rawImageData = rawImageData;
            this.imageType = imageType; //for progressive image    
            this.isImage = true;
        }

        /// <summary>
        /// Change the raw data to array of scanned data for raw data
        /// </summary>
        /// <param name="hexBuffer">data buffer, could be barcode data or raw barcode data</param>
        /// <returns></returns>
        internal int[] processHexBuffer(string hexBuffer)
        {
            // Expects space-separated tokens with a two-character prefix, as in "0x41 0x42". Empty
            // tokens from repeated spaces are skipped.
            char[] seperator = { ' ' };
            string[] hexBufferArray = hexBuffer.Split(seperator);
            List<int> dataList = new List<int>();

            foreach (string barcodeData in hexBufferArray)
            {
                int barcodeDataByte = 0;

                // Drops the first two characters and parses the rest as hex. Tokens shorter than 4
                // characters or not valid hex are skipped silently. For example, "0x41 0x5 zz"
                // gives {65}. Up to eight hex digits fit, with "0xFFFFFFFF" giving -1, and longer
                // tokens fail to parse and are skipped.
                if ((barcodeData.Length >= 4) && Int32.TryParse(barcodeData.Substring(2), NumberStyles.HexNumber, null, out barcodeDataByte))
                {
                    dataList.Add(barcodeDataByte);
                }
            }

            return dataList.ToArray();
        }

        /// <summary>
        /// ScanTime
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }

        /// <summary>
        /// Protocol
        /// </summary>
        public string Protocol
        {
            get
            {
                return protocol;
            }
        }

        /// <summary>
        /// Image object if image available. Null if barcode data instead.
        /// </summary>
        public BitmapSource ImageData
        {
            get
            {
                return image;
            }
        }

        /// <summary>
        /// Image data foramt if image available. Invalid if barcode data.
        /// </summary>
        public int ImageFormat
        {
            get
            {
                return imageFormat;
            }
        }

        public bool IsImage
        {
            get
            {
                return isImage;
            }
        }

        /// <summary>
        /// Identification of barcode symbology.
        /// </summary>
        public int DataType
        {
            get
            {
                return dataType;
            }
        }

        /// <summary>
        /// Readable identification of barcode symbology
        /// </summary>
        public string DataTypeString
        {
            get
            {
                // Looked up on every read. Unknown ids give an empty string.
                return BarcodeDataTypes.GetDataType(dataType);
            }
        }

        /// <summary>
        /// Parsed barcode data
        /// </summary>
        public string DataLabel
        {
            get
            {
                return dataLabel;
            }
        }

        /// <summary>
        /// Parsed barcode data in array form
        /// </summary>
        public int[] DataLabelArray
        {
            get
            {
                return dataLabelArray;
            }
        }

        /// <summary>
        /// Raw barcode data.
        /// </summary>
        public string RawData
        {
            get
            {
                return rawData;
            }
        }

        /// <summary>
        /// Raw barcode data in array form
        /// </summary>
        public int[] RawDataArray
        {
            get
            {
                return rawDataArray;
            }
        }

        /// <summary>
        ///Information about the scanner that scanned the data.
        /// </summary>
        public RSMScanner Scanner
        {
            get
            {
                return scanner;
            }
        }

        /// <summary>
        /// raw image data in raw byte form
        /// </summary>
        public object RawImageData
        {
            get
            {
                return rawImageData;
            }
        }

        /// <summary>
        /// Next image is partial image? for Progressive full picture
        /// or complete image? for Progressive partial
        /// </summary>
        public GlobalEnumerations.ImageTypes ImageType
        {
            get
            {
                return imageType;
            }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Requires a non-null scanner.
            return string.Format("RSMScannerBarcodeDataArgs = {0}, {1}", scanner.Model, scanner.SerialNumber);
        }
    }
}
