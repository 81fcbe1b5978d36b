/*
 * Holds the descriptive details of one scanner report, mostly as plain strings for the scanner,
 * its configuration file, dates, location and notes. Only two properties do more than store a
 * value: ScannerBitmap copies its string into the read-only BitmapStream, and FooterBitmap encodes
 * the image as PNG into a memory stream that FooterBitmapStream exposes. FooterBitmap must
 * therefore be set before FooterBitmapStream is read.
 */
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace EvraLin
{
    public class SummaryReportInfo
    {
        #region Member variables
        private string scannerName;
        private string serialNumber;
        private string modelNumber;
        private string configFileName;
        private string fileVersion;
        private string filePrintDate;
        private string fileModifyDate;
        private string imageFileName;
        private string scannerBitmap;
        private BitmapSource footerBitmap;
        private MemoryStream footerbitmapStream;
        private string modifiedFromDefaults;
        /// <summary>
        /// These fields start as empty strings, while the fields above stay null until they are
        /// set.
        /// </summary>
        string firmwareVersion = "";
        string hyperlink = "";
        string location = "";
        string reportType = "";
        string windowsFileName = "";
        string plugInName = "";
        string notes = "";
        /// <summary>
        /// Has no setter of its own; only the ScannerBitmap setter writes it.
        /// </summary>
        private string bitmapStream;
        #endregion

        #region Getter And Setter Methods for  Member Variables
        public string ScannerName { get { return scannerName; } set { scannerName = value; } }
        public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
        public string ModelNumber { get { return modelNumber; } set { modelNumber = value; } }
        public string ConfigFileName { get { return configFileName; } set { configFileName = value; } }
        public string FileVersion { get { return fileVersion; } set { fileVersion = value; } }
        public string FilePrintDate { get { return filePrintDate; } set { filePrintDate = value; } }
        public string FileModifyDate { get { return fileModifyDate; } set { fileModifyDate = value; } }
        public string ImageFileName { get { return imageFileName; } set { imageFileName = value; } }
        /// <summary>
        /// Assigning also copies the same string into bitmapStream, so BitmapStream always returns
        /// the value last given here.
        /// </summary>
        public string ScannerBitmap { get { return scannerBitmap; } set { scannerBitmap = value; bitmapStream = scannerBitmap; } }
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
                // Each assignment builds a new stream, so the stream holds only the latest bitmap
                // as a single-frame PNG.
                footerbitmapStream = new MemoryStream();
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(footerBitmap));
                encoder.Save(footerbitmapStream);
                // Save leaves the position at the end of the data, so this rewind lets readers
                // start at the first PNG byte instead of reading nothing.
                footerbitmapStream.Seek(0, SeekOrigin.Begin);
            }
        }
        /// <summary>
        /// Returns null until FooterBitmap has been assigned at least once.
        /// </summary>
        public MemoryStream FooterBitmapStream { get { return footerbitmapStream; } }

        public string ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }
        #endregion

    }
}
