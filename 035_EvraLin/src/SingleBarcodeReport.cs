using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using MeltaLor;
using NGVendor;

namespace EvraLin
{
    /// <summary>
    /// Page orientation values the print dialogs hand to Report.PageOrientation.
    /// </summary>
    public enum PrintOrientation
    {
        PRINTER_ORIENTATION_PORTRAIT = 0,
        PRINTER_ORIENTATION_LANDSCAPE = 1,
    }

    /// <summary>
    /// A report of one programming barcode (pairing, USB/serial host, reboot, trigger ...) with its
    /// caption, and the loader of the fixed barcode sheets that ship as XPS documents.
    /// </summary>
    public class SingleBarcodeReport : Report
    {
        private readonly Dictionary<string, object> tblBarcodeFormats = new Dictionary<string, object>();
        private ResourceInfo resourceInfoObj = new ResourceInfo();
        private int milSize = 1;
        private bool pageDrawn;

        public SingleBarcodeReport()
        {
            tblBarcodeFormats.Add("0", new milSizeInfo(1, MIL_SIZE_SMALL + MIL_SIZE_DEFAULT));
            tblBarcodeFormats.Add("1", new milSizeInfo(2, MIL_SIZE_MEDIUM));
            tblBarcodeFormats.Add("2", new milSizeInfo(3, MIL_SIZE_LARGE));
        }

        /// <summary>The encoding of the barcode to print.</summary>
        public string BarcodeData { get; set; }

        /// <summary>Which programming barcode this report holds.</summary>
        public BarcodeTypes BarcodeTypeSelection { get; set; }

        /// <summary>Text printed above the barcode when IncludeCaptions is set.</summary>
        public string Caption { get; set; }

        public bool IncludeCaptions { get; set; } = true;

        /// <summary>
        /// Resets the page layout to the report defaults before the dialog applies its settings.
        /// </summary>
        public void InitSingleBarcodeReport()
        {
            InitReport();
            milSize = 1;
            BarcodeData = string.Empty;
            Caption = string.Empty;
        }

        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            resourceInfoObj = resInfoObj ?? new ResourceInfo();
            LeftFooterText = resourceInfoObj.FooterTextLine1;
            RightFooterText = resourceInfoObj.FooterTextLine2;
            return 0;
        }

        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        /// <summary>The selectable barcode sizes, keyed by their list index.</summary>
        public Dictionary<string, object> GetBarcodeFormats()
        {
            return tblBarcodeFormats;
        }

        /// <summary>
        /// Selects the size by its index in GetBarcodeFormats; an unknown index keeps the smallest.
        /// </summary>
        public int SetMilSize(int milSizeIndex)
        {
            object info;
            milSize = tblBarcodeFormats.TryGetValue(milSizeIndex.ToString(), out info) ? ((milSizeInfo)info).milSize : 1;
            return milSize;
        }

        public override void DocInitPage()
        {
            pageDrawn = false;
        }

        /// <summary>
        /// Draws the single page: the report heading, the caption and the barcode centred below it.
        /// </summary>
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            if (pageDrawn)
            {
                return false;
            }
            pageDrawn = true;
            int ypos = TopMargin;
            if (!string.IsNullOrEmpty(resourceInfoObj.title[1]))
            {
                ReportText.DrawReportPageText(resourceInfoObj.title[1], LeftMargin, ypos, (int)ReportText.FONT_SIZES.HEADER, FontWeights.Bold, ref ReportPage);
                ypos += 40;
            }
            int centre = (int)ReportPage.Width / 2;
            if (IncludeCaptions && !string.IsNullOrEmpty(Caption))
            {
                ReportText.DrawReportPageTextCentered(Caption, centre, ypos, (int)ReportText.FONT_SIZES.NORMAL, ref ReportPage);
                ypos += 25;
            }
            if (!string.IsNullOrEmpty(BarcodeData))
            {
                BarcodeGenerator generator = new BarcodeGenerator { MilSize = milSize };
                BitmapSource bmp = generator.GenerateBarcodeImageSource(BarcodeData);
                DrawBarcodePicture(bmp, new Rect(centre - bmp.PixelWidth / 2, ypos, bmp.PixelWidth, bmp.PixelHeight), ref ReportPage, 1, 1, Stretch.Fill);
            }
            isEmpty = false;
            return false;
        }

        public FixedDocumentSequence LoadSetDefaultsBarcodesReport()
        {
            return LoadFixedDocument(SET_DEFAULTS_REPORT_FILE_NAME);
        }

        public FixedDocumentSequence LoadBluetoothTroubleshootBarcodesReport()
        {
            return LoadFixedDocument(BLUETOOTH_PAIRING_TROUBLESHOOT_FILE_NAME);
        }

        public FixedDocumentSequence LoadSMSLoadingInstructionsReport()
        {
            return LoadFixedDocument(SET_SMS_LOADING_INSTRUCTION_FILE_NAME);
        }

        public FixedDocumentSequence LoadSampleBarcodesReport()
        {
            return LoadFixedDocument(SAMPLE_REPORT_FILE_NAME);
        }

        public FixedDocumentSequence LoadADFTrainingReport(string reportName)
        {
            return LoadFixedDocument(reportName + ".xps");
        }

        /// <summary>The mode change sheet for SNAPI or for the HID keyboard host.</summary>
        public FixedDocumentSequence LoadModeChangeBarcodesReport(bool snapi)
        {
            return LoadFixedDocument(snapi ? MODE_CHANGE_SNAPI_REPORT_FILE_NAME : MODE_CHANGE_REPORT_FILE_NAME);
        }

        public FixedDocumentSequence LoadFixedReportReport(GlobalEnumerations.ReportTypes reportType)
        {
            return LoadFixedDocument(reportType == GlobalEnumerations.ReportTypes.FlashDriveChecklist ? STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST : reportType + ".xps");
        }

        /// <summary>
        /// The path of a fixed sheet: Reports\&lt;file name&gt; under the resource folder.
        /// </summary>
        public static string GetFixedDocumentPath(string fileName)
        {
            return Paths.ResourceFilePath + "\\Reports\\" + fileName;
        }

        /// <summary>
        /// Opens the fixed sheet read-only; a missing sheet gives an empty sequence.
        /// </summary>
        private FixedDocumentSequence LoadFixedDocument(string fileName)
        {
            string file = GetFixedDocumentPath(fileName);
            if (!File.Exists(file))
            {
                ReporterUtil.LogError("Fixed report not found: " + file, null);
                return new FixedDocumentSequence();
            }
            XpsDocument xps = new XpsDocument(file, FileAccess.Read);
            return xps.GetFixedDocumentSequence();
        }
    }
}
