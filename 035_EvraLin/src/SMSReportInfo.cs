/*
 * Holds the descriptive fields that a report shows about a scanner and its configuration file,
 * together with a footer image. Most string setters ignore null or empty values, so a field keeps
 * its "" default or its last non-empty value; SerialNumber, ModelNumber, FilePrintDate,
 * ImageFileName, ScannerBitmap, ModifiedFromDefaults and ReportType accept anything. Setting
 * FooterBitmap also encodes the image into a PNG stream that FooterBitmapStream exposes.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using MeltaLor;

namespace EvraLin
{
    public class SMSReportInfo
    {
        #region Members

        /// <summary>
        /// No initializer, so the value is null until a non-empty name is set; the guarded setter
        /// can never clear it again.
        /// </summary>
        private string scannerName;
        private string serialNumber;
        private string modelNumber = "";
        private string configFileName = "";
        private string fileVersion = "";
        private string filePrintDate = "";
        private string fileModifyDate = "";
        private string imageFileName = "";
        /// <summary>
        /// Has no initializer, so its property returns null until it is assigned.
        /// </summary>
        private string scannerBitmap;
        private BitmapSource footerBitmap = null;
        /// <summary>
        /// Created only by the FooterBitmap setter, so it is null until a footer image is assigned.
        /// </summary>
        private MemoryStream footerbitmapStream = null;
        /// <summary>
        /// Has no initializer, so its property returns null until it is assigned.
        /// </summary>
        private string modifiedFromDefaults;
        private string firmwareVersion = "";
        private string hyperlink = "";
        private string location = "";
        private string reportType="";

        private string windowsFileName = "";
        private string plugInName = "";
        private string notes = "";

        #endregion Members

        #region public
        public SMSReportInfo()
        {

        }

        public string ScannerName
        {
            get { return scannerName; }
            // Guarded setter: assigning "" or null leaves the previous value in place.
            set { if (!string.IsNullOrEmpty(value)) scannerName = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            // Unguarded setter: null and "" are stored as given.
            set { serialNumber = value; }
        }

        public string ModelNumber
        {
            get { return modelNumber; }
            set { modelNumber = value; }
        }

        public string ConfigFileName
        {
            get { return configFileName; }
            set { if (!string.IsNullOrEmpty(value)) configFileName = value; }
        }

        public string FileVersion
        {
            get { return fileVersion; }
            set { if (!string.IsNullOrEmpty(value)) fileVersion = value; }
        }

        public string FilePrintDate
        {
            get { return filePrintDate; }
            set { filePrintDate = value; }
        }

        public string FileModifyDate
        {
            get { return fileModifyDate; }
            // Guarded setter: assigning "" or null leaves the previous modify date in place.
            set { if (!string.IsNullOrEmpty(value)) fileModifyDate = value; }
        }

        public string ImageFileName
        {
            get { return imageFileName; }
            set { imageFileName = value; }
        }

        public string ScannerBitmap
        {
            get { return scannerBitmap; }
            set { scannerBitmap = value; }
        }

        public string ModifiedFromDefaults
        {
            get { return modifiedFromDefaults; }
            set { modifiedFromDefaults = value; }
        }

        public string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { if (!string.IsNullOrEmpty(value)) firmwareVersion = value; }
        }

        public string Hyperlink
        {
            get { return hyperlink; }
            set { if (!string.IsNullOrEmpty(value)) hyperlink = value; }
        }

        public string Location
        {
            get { return location; }
            set { if (!string.IsNullOrEmpty(value)) location = value; }
        }

        public string WindowsFileName
        {
            get { return windowsFileName; }
            set { if (!string.IsNullOrEmpty(value)) windowsFileName = value; }
        }

        public string PlugInName
        {
            get { return plugInName; }
            set { if (!string.IsNullOrEmpty(value)) plugInName = value; }
        }

        public string Notes
        {
            get { return notes; }
            // Guarded setter: notes cannot be cleared by assigning "" or null.
            set { if (!string.IsNullOrEmpty(value)) notes = value; }
        }

        public BitmapSource FooterBitmap
        {
            get { return footerBitmap; }
            set 
            { 
                footerBitmap = value;
                // Each assignment allocates a new stream, replacing the one this object held
                // before.
                footerbitmapStream = new MemoryStream();

                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(footerBitmap));
                encoder.Save(footerbitmapStream);

                // Rewound after encoding so that a reader starts at the beginning of the PNG data.
                footerbitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
            }
        }

        public MemoryStream FooterBitmapStream
        {
            // Returns the same stream instance each time; a reader that consumes it leaves it at
            // the end, so it must be rewound before it is read again.
            get { return footerbitmapStream; }
        }

        public string ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }
        #endregion public

    }


}
