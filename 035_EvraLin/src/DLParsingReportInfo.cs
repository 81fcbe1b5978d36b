/*
 * Holds the values a driver-license parsing report prints: scanner identity, configuration file
 * details, notes, the parsing rule name and its date and gender formats. Nearly every member is a
 * plain get/set wrapper over a private field, so callers fill an instance before handing it to
 * report code. Two setters do more. Assigning ScannerBitmap also copies the same string into the
 * read-only BitmapStream. Assigning FooterBitmap encodes the image as PNG into a new memory
 * stream, exposed through FooterBitmapStream and rewound so it can be read from the start.
 */
using System;
using EvraLin;
using System.Windows.Media.Imaging;  //need to add ref to framework , PresentationCore
using System.IO;

namespace EvraLin
{
    public class DLParsingReportInfo
    {
        /// <summary>
        /// These fields have no initializer, so their properties return null until set, unlike the
        /// fields below that start as empty strings.
        /// </summary>
        private String scannerName;
        private String serialNumber;
        private String modelNumber;
        private String configFileName;
        private String fileVersion;
        private String filePrintDate;
        private String fileModifyDate;
        private String firmwareVersion = "";
        private String imageFileName;
        private String hyperlink = "";
        private String location = "";
        private string reportType = "";
        private String windowsFileName = "";
        private String plugInName = "";
        private string notes = "";
        private String scannerBitmap;
        BitmapSource footerBitmap;
        System.IO.MemoryStream footerbitmapStream;
        private String modifiedFromDefaults;
        /////////DL
        private String dlParsingReportTitle = "";  //Consistent with other report names instead of ConfigFileName
        private String dlParsingRuleName = "";
        private String dlParsingDateFormat = "";
        private String dlParsingGenderFormat = "";
        /// <summary>
        /// Both flags start true, so a report that never sets them treats the date and gender
        /// formats as supported.
        /// </summary>
        private Boolean dlParsingGenderFormatSupported = true;
        private Boolean dlParsingDateFormatSupported = true;

        /// <summary>
        /// Has no setter of its own; only the ScannerBitmap setter writes it, so it always holds
        /// the last string assigned to ScannerBitmap.
        /// </summary>
        private String bitmapStream;

        public String ScannerName
        {
            get { return scannerName; }
            set { scannerName = value; }
        }
        public String SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        public String ModelNumber
        {
            get { return modelNumber; }
            set { modelNumber = value; }
        }
        public String ConfigFileName
        {
            get { return configFileName; }
            set { configFileName = value; }
        }
        public String FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; }
        }
        public String FilePrintDate
        {
            get { return filePrintDate; }
            set { filePrintDate = value; }
        }
        public String FileModifyDate
        {
            get { return fileModifyDate; }
            set { fileModifyDate = value; }
        }
        public String ImageFileName
        {
            get { return imageFileName; }
            set { imageFileName = value; }
        }
         public String ScannerBitmap
        {
            get { return scannerBitmap; }
            // Writes both fields, which keeps BitmapStream equal to ScannerBitmap.
            set { scannerBitmap = value; bitmapStream = scannerBitmap; }
        }
        public String BitmapStream
        {
            get { return bitmapStream; }
        }
        public String ModifiedFromDefaults
        {
            get { return modifiedFromDefaults; }
            set { modifiedFromDefaults = value; }
        }
        public String FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }
        public String Hyperlink
        {
            get { return hyperlink; }
            set { hyperlink = value; }
        }
        public String Location
        {
            get { return location; }
            set { location = value; }
        }
        public string WindowsFileName
        {
            get { return windowsFileName; }
            set { windowsFileName = value; }
        }
        public string PlugInName
        {
            get { return plugInName; }
            set { plugInName = value; }
        }
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }
        public BitmapSource FooterBitmap
        {
            get
            {
                return footerBitmap;
            }
            set
            {
                footerBitmap = value;
                // Each assignment creates a new stream, so a stream taken earlier from
                // FooterBitmapStream keeps the bytes of the earlier bitmap, not the current one.
                footerbitmapStream = new MemoryStream();
                PngBitmapEncoder enc = new PngBitmapEncoder();
                // The PNG encoder writes the whole footer image as a single frame, giving a
                // lossless encoded copy of the bitmap.
                enc.Frames.Add(BitmapFrame.Create(footerBitmap));
                enc.Save(footerbitmapStream);
                // Save leaves the position at the end of the written bytes; without this rewind a
                // reader of FooterBitmapStream would get nothing back.
                footerbitmapStream.Seek(0, SeekOrigin.Begin);
            }
        }
        public System.IO.MemoryStream FooterBitmapStream
        {
            // Returns null until FooterBitmap has been assigned at least once.
            get{return footerbitmapStream;}
        }
        public string ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }
        public string DLParsingReportTitle
        {
            get { return dlParsingReportTitle; }
            set { dlParsingReportTitle = value; }
        }
        public string DLParsingRuleName
        {
            get { return dlParsingRuleName; }
            set { dlParsingRuleName = value; }
        }
        public string DLParsingDateFormat
        {
            get { return dlParsingDateFormat; }
            set { dlParsingDateFormat = value; }
        }
        public Boolean DLParsingDateFormatSupported
        {
            get { return dlParsingDateFormatSupported; }
            set { dlParsingDateFormatSupported = value; }
        }
        public string DLParsingGenderFormat
        {
            get { return dlParsingGenderFormat; }
            set { dlParsingGenderFormat = value; }
        }
        public Boolean DLParsingGenderFormatSupported
        {
            get { return dlParsingGenderFormatSupported; }
            set { dlParsingGenderFormatSupported = value; }
        }
    }
}
