using System;
using System.IO;
namespace VeltaVan
{
    /// <summary>
    /// BarcodeDataArgs class
    /// Represents the class that is used to provide barcode data to the
    /// <see cref="RsmCommunicationManager.ScannerBarcodeData"/>
    /// </summary>
    public class BarcodeDataArgs : EventArgs
    {
        /// <summary>
        /// Only one group of fields is filled per instance: the barcode fields (dataType,
        /// dataLabel, rawData) or the image fields (imageStream, imageFormat). IsImage tells which
        /// group holds data.
        /// </summary>
        private int status;
        private IScanner scanner;
        private int dataType;
        private string dataLabel;
        private string rawData;
        private MemoryStream imageStream;
        private int imageFormat;
        private bool isImage;

        /// <summary>
        /// BarcodeDataArgs class constructor
        /// </summary>
        /// <param name="status"><see cref="int"/></param>
        /// <param name="scanner"><see cref="IScanner"/></param>
        /// <param name="dataType"><see cref="int"/></param>
        /// <param name="dataLabel"><see cref="string"/></param>
        /// <param name="rawData"><see cref="string"/></param>
        public BarcodeDataArgs(int status, IScanner scanner, int dataType, string dataLabel, string rawData)
        {
            // The image fields keep their defaults here: imageStream is null and imageFormat is 0.
            this.scanner = scanner;
            this.status = status;
            this.dataType = dataType;
            this.dataLabel = dataLabel;
            this.rawData = rawData;
            this.isImage = false;
        }

        /// <summary>
        /// BarcodeDataArgs class constructor
        /// Used to construct an image callback
        /// </summary>
        /// <param name="status"><see cref="int"/></param>
        /// <param name="scanner"><see cref="IScanner"/></param>
        /// <param name="imageMemoryStream"><see cref="MemoryStream"/></param>
        /// <param name="imageFormat"><see cref="int"/></param>
        public BarcodeDataArgs(int status, IScanner scanner, MemoryStream imageMemoryStream, int imageFormat)
        {
            // The barcode fields keep their defaults here: dataType is 0, and dataLabel and
            // rawData are null.
            this.scanner = scanner;
            this.status = status;
            this.imageStream = imageMemoryStream;
            this.imageFormat = imageFormat;
            this.isImage = true;
        }

        /// <summary>
        /// SetScanners method
        /// Sets the scanner object.
        /// </summary>
        /// <param name="scanner"><see cref="IScanner"/></param>
        internal void SetScanners(IScanner scanner)
        {
            // Has the same effect as the Scanner setter, so the scanner can be attached after the
            // args are built.
            this.scanner = scanner;
        }


        /// <summary>
        /// Status property
        /// </summary>
        public int Status
        {
            get
            {

                return status;
            }
        }

        /// <summary>
        /// Scanner property
        /// </summary>
        public IScanner Scanner
        {
            get
            {

                return scanner;
            }
            set
            {

                scanner = value;
            }
        }

        /// <summary>
        /// DataType property
        /// Code ID of the barcode. See SSI Ref Guide, Code Types section.
        /// </summary>
        public int DataType
        {
            get
            {

                return dataType;
            }
        }

        /// <summary>
        /// DataLabel property
        /// Barcode data prefixed with data label
        /// </summary>
        public string DataLabel
        {
            get
            {

                return dataLabel;
            }
        }

        /// <summary>
        /// RawData property
        /// Raw barcode data
        /// </summary>
        public string RawData
        {
            get
            {

                return rawData;
            }
        }

        /// <summary>
        /// method ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string returnString = "";
            // With no scanner the result is an empty string, not a partial line. Image args print
            // dataType 0 with an empty label and empty data.
            if (scanner != null)
            {
                returnString = string.Format("BarcodeDataArgs   Status = {0} scanner = {1},{2} dataType = {3} dataLabel = {4} rawData = {5}",
                              status.ToString(), scanner.Model, scanner.SerialNumber, dataType.ToString(), dataLabel, rawData);
            }

            return returnString;
        }

        /// <summary>
        /// IsImage property
        /// </summary>
        public bool IsImage
        {
            get
            {
                return this.isImage;
            }
        }

        /// <summary>
        /// ImageStream property
        /// </summary>
        public MemoryStream ImageStream
        {
            get
            {
                // This is the stream given to the constructor, not a copy, so every holder shares
                // its position.
                return this.imageStream;
            }
        }

        public int ImageFormat
        {
            // Has meaning only when IsImage is true, and is 0 otherwise.
            get { return this.imageFormat; }
        }


    }
}
