/*
 * Holds the values one statistics report needs, such as scanner identity, file details, firmware
 * text, images and print layout state, as settable properties that report code reads back. Almost
 * every property passes straight through to its field; two setters do more. Setting ScannerBitmap
 * also fills the read-only BitmapStream, and setting FooterBitmap encodes the image to PNG in a
 * fresh stream exposed by FooterBitmapStream, so those image inputs must be set before the streams
 * are read.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace EvraLin
{
    public class StatisticsReportInfo
    {
        private string scannerName;
        private string serialNumber;
        private string modelNumber;
        private string configFileName;
        private string fileVersion;
        private string filePrintDate;
        private string fileModifyDate;
        private string imageFileName;
        private string scannerBitmap;
        private string firmwareVersion = ""; // for DocumentBarcode if we cannot get any consumer firmware version.
        private string hyperlink = "";
        private string location = "";
        private string reportType = "";
        private string windowsFileName = "";
        private string plugInName = "";
        private string notes = "";
        private string dateOfManu = "";
        /// <summary>
        /// Only the FooterBitmap setter writes this field and footerbitmapStream, so the image and
        /// its encoded stream stay in step.
        /// </summary>
        private BitmapSource footerBitmap;
        private MemoryStream footerbitmapStream;
        private string modifiedFromDefaults;
        /// <summary>
        /// Cannot be set on its own: it holds the last string given to ScannerBitmap and stays null
        /// until that setter runs.
        /// </summary>
        private string bitmapStream;
        private string firmware = "";
        private string timeStamp = "";
        private Visual statData;
        /// <summary>
        /// isHGDataAvailable and isFullReport start true, so they read back as true unless a caller
        /// sets them false.
        /// </summary>
        private bool isHGDataAvailable = true;
        private bool isFullReport = true;
        private string slowestDecDataforPrint = "";
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add Expander items without
        /// creating the list first; the ExpList setter can still replace it.
        /// </summary>
        List<Expander> expList = new List<Expander>();
        private double singlePrintActualHeight;

        public StatisticsReportInfo() { }

        public string ScannerName { get { return scannerName; } set { scannerName = value; } }
        public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
        public string DateOfManu { get { return dateOfManu; } set { dateOfManu = value; } }
        public string ModelNumber { get { return modelNumber; } set { modelNumber = value; } }
        public string ConfigFileName { get { return configFileName; } set { configFileName = value; } }
        public string FileVersion { get { return fileVersion; } set { fileVersion = value; } }
        public string FilePrintDate { get { return filePrintDate; } set { filePrintDate = value; } }
        public string FileModifyDate { get { return fileModifyDate; } set { fileModifyDate = value; } }
        public string ImageFileName { get { return imageFileName; } set { imageFileName = value; } }
        public string ScannerBitmap
        {
            get { return scannerBitmap; }
            set
            {
                scannerBitmap = value;
                // Copies the same string reference into bitmapStream, which is what BitmapStream
                // returns.
                bitmapStream = scannerBitmap;
            }
        }
        public string BitmapStream { get { return bitmapStream; } }
        public string ModifiedFromDefaults { get { return modifiedFromDefaults; } set { modifiedFromDefaults = value; } }

        public string FirmwareVersion { get { return firmwareVersion; } set { firmwareVersion = value; } }
        public string Hyperlink { get { return hyperlink; } set { hyperlink = value; } }
        public string Location { get { return location; } set { location = value; } }
        public string WindowsFileName { get { return windowsFileName; } set { windowsFileName = value; } }
        public string PlugInName { get { return plugInName; } set { plugInName = value; } }
        public string Notes { get { return notes; } set { notes = value; } }
        public BitmapSource FooterBitmap
        {
            get { return footerBitmap; }
            set
            {
                footerBitmap = value;
                // Each assignment creates a new stream, so a stream taken earlier from
                // FooterBitmapStream keeps the old PNG bytes while later reads get the new one.
                footerbitmapStream = new MemoryStream();
                // Encodes the bitmap as a single PNG frame, so FooterBitmapStream holds PNG data
                // whatever format the source image came from.
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(footerBitmap));
                encoder.Save(footerbitmapStream);
                // Save leaves the position at the end of the data, so this rewind lets a reader of
                // FooterBitmapStream get the whole image instead of zero bytes.
                footerbitmapStream.Seek(0, SeekOrigin.Begin);
            }
        }
        /// <summary>
        /// Null until FooterBitmap has been set once.
        /// </summary>
        public MemoryStream FooterBitmapStream { get { return footerbitmapStream; } }
        public string ReportType { get { return reportType; } set { reportType = value; } }
        public string Firmware { get { return firmware; } set { firmware = value; } }
        public string TimeStamp { get { return timeStamp; } set { timeStamp = value; } }
        public Visual StatData { get { return statData; } set { statData = value; } }
        public bool IsHGDataAvailable { get { return isHGDataAvailable; } set { isHGDataAvailable = value; } }
        public bool IsFullReport { get { return isFullReport; } set { isFullReport = value; } }
        public string SlowestDecDataforPrint { get { return slowestDecDataforPrint; } set { slowestDecDataforPrint = value; } }
        public double SinglePrintActualHeight { get { return singlePrintActualHeight; } set { singlePrintActualHeight = value; } }
        public List<Expander> ExpList { get { return expList; } set { expList = value; } }
    }
}
