/*
 * Prepares, prints and saves the application's reports: single barcode reports, the data view
 * report and the DL and UDI parsing reports. For each printable report, an Initialize method reads
 * paper sizes, orientation and margins from stored preferences onto the caller's NGPrint object
 * and sets the report's logo. The DL and UDI Initialize methods also set scanner header data. A
 * Refresh method copies the NGPrint settings back onto the report object and builds a new fixed
 * document into PrintObject.Document. Print methods pass the current settings on before printing,
 * and Save methods write a file. Initialize, Refresh and Save methods catch and log every
 * exception; Print methods do not.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using MeltaLor;
using EvraLin;
using NLog;
using NGVendor;

namespace DorriLia
{
    /// <summary>
    /// Application Manager Class
    /// </summary>
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region Method
        /// <summary>
        /// Saves, as RTF, the barcode report chosen by SingleBarcodeReportType, with each enum case
        /// mapped to its own report object. A type that matches no case writes nothing, but the
        /// success message is still logged. Any exception is logged to both NLog and ReporterUtil
        /// and is not rethrown, so the caller cannot tell a failed save from a successful one.
        /// </summary>
        public void SaveSingleBarcodeReport(string fileName)
        {
            try
            {
                switch (this.SingleBarcodeReportType)
                {
                    case BarcodeTypes.PairingHostBarcodes:
                        this.PairingHostBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.PairingCradleBarcodes:
                        this.PairingCradleBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.USBCommBarcodes:
                        this.USBCommBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.PairingSPPMasterBarcodes:
                        this.PairingSPPMasterBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.PairingSPPSlaveBarcodes:
                        this.PairingSPPSlaveBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.PairingHIDSlaveBarcodes:
                        this.PairingHIDPSlaveBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.SPCIBarcodes:
                        this.SPCIBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.RebootScannerBarcodes:
                        this.RebootScannerBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.DefaultsBarcodes:
                        this.DefaultsBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                    case BarcodeTypes.TriggerBarcodes:
                        this.TriggerBarcodeReportObj.SaveRTFReport(fileName);
                        break;
                }
                // Reached after the switch even when no case matched, so this line does not prove
                // that a file was written.
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveSingleBarcodeReport) + Properties.DorriLiaRes.SavesPairingBarcodeReport);
            }
            catch (Exception ex)
            {
                // The NLog line holds only the exception message; the full exception text,
                // including the stack trace, goes to ReporterUtil.LogError.
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveSingleBarcodeReport) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Builds the data view report for the print dialog and stores the generated fixed document
        /// in PrintObject.Document. Scanner details, session data and a copy of each non-null scan
        /// item go into the report info, and the print timestamp and scanner picture go into a new
        /// summary info. Margins and the page index are read from PrintObject, which
        /// InitializeDataViewReportPrintDialog fills from preferences. Returns true on success and
        /// false after logging any exception. PrintObject is passed by ref, but only its members
        /// are changed.
        /// </summary>
        public Boolean RefreshDataViewReportPrintDialog(ReportConfigData ReportData, ref NGPrint PrintObject)
        {
            try
            {
                // The fields of the info object returned by the report are overwritten below, and
                // the object is then handed back through SetDataViewReportInfo.
                DataViewReportInfo info = DataViewReportObj.GetDataReportViewInfo();
                info.ModelNumber = ReportData.DataViewScannerObj.Model;
                info.SerialNumber = ReportData.DataViewScannerObj.SerialNumber;
                info.ConfigName = ReportData.DataViewScannerObj.ConfigurationName;
                info.FirmwareVersion = ReportData.DataViewScannerObj.Firmware;
                // A null Scanner or PlugIn on DataViewScannerObj throws here, and the catch turns
                // that into a false return.
                info.PlugInName = ReportData.DataViewScannerObj.Scanner.PlugIn.FullName;
                info.ReportType = ReportData.ReportType;
                info.Mode = ReportData.Mode;
                info.SessionStart = ReportData.SessionStart;
                info.TotalScans = ReportData.TotalScans;

                SummaryReportInfo summaryInfo = new SummaryReportInfo();
                // Date and time use the current culture's short date ("d") and short time ("t")
                // patterns, joined by a single space.
                summaryInfo.FilePrintDate = DateTime.Now.ToString("d", DateTimeFormatInfo.CurrentInfo) + " " + DateTime.Now.ToString("t", DateTimeFormatInfo.CurrentInfo);
                summaryInfo.ScannerBitmap = ReportData.DataViewScannerObj.Scanner.PlugIn.Picture;

                // Clearing before the loop means the list ends with exactly the non-null entries
                // of DataViewScanItem, in order, no matter how many times the refresh runs on the
                // same info object.
                info.DataVieItemList.Clear();

                for (int i = 0; i < ReportData.DataViewScanItem.Count; i++)
                {
                    // Each kept item is copied field by field into a new DataViewInfo, so the
                    // report list holds its own objects. For example, three scan items with the
                    // second one null give a two-entry list.
                    DataViewInfo dataViewInfo = new DataViewInfo();
                    DataViewInfo item = ReportData.DataViewScanItem[i];

                    if (item != null)
                    {
                        dataViewInfo.ItemTime = item.ItemTime;
                        dataViewInfo.ItemType = item.ItemType;
                        dataViewInfo.ItemTypeDesc = item.ItemTypeDesc;
                        dataViewInfo.ItemLength = item.ItemLength;
                        dataViewInfo.ItemMode = item.ItemMode;
                        dataViewInfo.SanDataOutput = item.SanDataOutput;
                        dataViewInfo.RawData = item.RawData;
                        dataViewInfo.ImageData = item.ImageData;
                        info.DataVieItemList.Add(dataViewInfo);
                    }
                }

                //Load the print setting
                DataViewReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                // Margins arrive on NGPrint as fractions and go to the report as int hundredths,
                // together with the left margin set just above. The cast truncates, so 0.75
                // becomes 75 and 0.625 becomes 62.
                DataViewReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                DataViewReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                DataViewReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                // Orientation is set to 1 here whatever PrintObject.Landscape holds;
                // PrintDataViewReport instead takes it from PrintObject.Landscape.
                DataViewReportObj.PageOrientation = 1;
                // The special-character flag is applied before the document is generated, so the
                // new document reflects it.
                DataViewReportObj.DisplaySpecialChars = ReportData.DisplaySpecialChars;
                //Load Footer Image
                summaryInfo.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");

                //Set the reporter Info
                DataViewReportObj.SetDataViewReportInfo(info);
                // After the summary info, the paper index is copied and PrintObject.Document is
                // cleared, then replaced by a newly generated fixed document. If generation
                // throws, Document is left null and the method returns false.
                DataViewReportObj.SetSummaryInfo(summaryInfo);

                //Load the Paper Information
                DataViewReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;

                //Make Page source null
                PrintObject.Document = null;

                //Generating the New Fixed Document based on the Ui Settings
                PrintObject.Document = DataViewReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.RefreshDataViewReportPrintDialog) + Properties.DorriLiaRes.RefreshDataViewReport);

            }
            catch (Exception ex)
            {
                // If the exception arises before Document is cleared, Document keeps its earlier
                // value.
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.RefreshDataViewReportPrintDialog) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prepares the data view report and PrintObject for the print dialog. It initialises the
        /// report, sets landscape, lists the report's paper names, reads margins and the paper
        /// index from preferences, and puts the vendor logo and the CSV title-row flag into the
        /// report's resource info. Resource info is fetched before InitDataViewReport runs and is
        /// set back at the end. Returns false after logging any exception.
        /// </summary>
        public Boolean InitializeDataViewReportPrintDialog(ref NGPrint PrintObject)
        {
            try
            {
                //fetch resource information
                ResourceInfo resourceInfo = DataViewReportObj.GetResourceInfo();
                //Initialize the Report Information
                DataViewReportObj.InitDataViewReport();
                //Set Page Information
                DataViewReportObj.PageOrientation = 1; //Hardcoding to display landscape
                // Because PageOrientation was just set to 1, only the else branch runs, and
                // PrintObject.Landscape becomes true.
                if (DataViewReportObj.PageOrientation == 0)
                {
                    PrintObject.Landscape = false;
                }
                else
                {
                    PrintObject.Landscape = true;
                }
                //Adding the Paper List Type
                IEnumerator<KeyValuePair<String, PaperType>> enumPaperSizes = DataViewReportObj.GetPaperSizeList().GetEnumerator();
                // Paper names are appended in the order the report's collection enumerates them.
                // PageSizeList is not cleared first, so each call appends the full set.
                while (enumPaperSizes.MoveNext())
                {
                    KeyValuePair<String, PaperType> info = enumPaperSizes.Current;
                    PrintObject.PageSizeList.Add(info.Value.PaperName);
                }
                // Each margin preference is divided by 100 for NGPrint, so a stored "75" becomes
                // 0.75 and turns back into 75 when the refresh multiplies by 100. TryParse writes
                // its out value even on failure, so a missing or unparsable preference gives a
                // margin of 0.
                double leftMargin = 100, rightMargin = 100, topMargin = 100, bottomMargin = 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out leftMargin);
                PrintObject.LeftMargin = (double)leftMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out rightMargin);
                PrintObject.RightMargin = (double)rightMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out topMargin);
                PrintObject.TopMargin = (double)topMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out bottomMargin);
                PrintObject.BottomMargin = (double)bottomMargin / 100;

                //Default Page size
                byte pageSizeIndex = 0;
                // The paper index must parse as a byte (0 to 255). Text that fails, including a
                // number above 255, gives index 0.
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out pageSizeIndex);
                PrintObject.PageSizeListIndex = pageSizeIndex;

                //Update the resource information
                //Load Report logo based on Vendor
                resourceInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                //Get CSV title row visibility from app.config
                bool csvTitleRowVisable = true;
                // Boolean.TryParse sets the flag to false when the setting is missing or is not a
                // boolean, so this branch sets it back to true. Only a value that parses as false
                // turns the flag off.
                if (!Boolean.TryParse(GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/show-csv-title"), out csvTitleRowVisable))
                {
                    csvTitleRowVisable = true;
                }
                DataViewReportObj.CSVTitleRowVisable = csvTitleRowVisable;
                //Set resource information
                DataViewReportObj.SetResourceInfo(resourceInfo);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.InitializeDataViewReportPrintDialog) + Properties.DorriLiaRes.InitializesDataViewReportPrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.InitializeDataViewReportPrintDialog) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Print Data View Report
        /// </summary>
        public void PrintDataViewReport(ref NGPrint PrintObject)
        {
            // Pushes PrintObject's orientation, margins and paper index to the report object and
            // prints it. With a null PrintObject, the report prints with whatever settings it
            // already holds from earlier calls. Exceptions are not caught here.
            if (PrintObject != null)
            {
                // Here orientation follows PrintObject: landscape maps to 1 and portrait to 0.
                DataViewReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                DataViewReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                DataViewReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                DataViewReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                DataViewReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                DataViewReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            DataViewReportObj.PrintReport();
        }

        /// <summary>
        /// Save Data View Report
        /// </summary>
        public void SaveDataViewReport(String fileName)
        {
            // Chooses the format by file name. Only a name ending in lower-case ".csv" is saved as
            // CSV; any other name, including one ending in ".CSV" or one with no extension, is
            // saved as RTF. A null name throws inside the try and is only logged.
            try
            {
                if (fileName.EndsWith(".csv"))
                    DataViewReportObj.SaveCSVReport(fileName);
                else
                    DataViewReportObj.SaveRTFReport(fileName);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveDataViewReport) + Properties.DorriLiaRes.SavesStagiprireNexReport);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveDataViewReport) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
            }

        }

        /// <summary>
        /// Saves the reporter as CSV format
        /// </summary>
        /// <param name="fileName">File name where data view should be saved</param>
        public void SaveCSVDataViewReport(string fileName)
        {
            // Writes CSV whatever the file name's extension is. Failures are logged and not
            // rethrown.
            try
            {
                DataViewReportObj.SaveCSVReport(fileName);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveCSVDataViewReport) + Properties.DorriLiaRes.SaveReportInCSVFormat);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveCSVDataViewReport) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }
        #endregion

        /// <summary>
        /// Prepares the DL parsing report and PrintObject for printing. It puts the hyperlink
        /// setting and the vendor logo into the report's resource info, lists paper names, reads
        /// orientation, margins and the paper index from preferences, and fills a
        /// DLParsingReportInfo header from ScannerObj. It then passes the header and the scanner
        /// itself to the report. Returns false after logging any exception, including the one a
        /// null ScannerObj or Plugin raises.
        /// </summary>
        public Boolean InitializeDLParsingReportPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject)
        {
            try
            {
                // The report is initialised before its resource info is fetched, the reverse of
                // the order used in the data view initialisation.
                DLParsingReportObj.InitDLParsingReport();
                //fetch resource information
                ResourceInfo resourceInfo = DLParsingReportObj.GetResourceInfo();

                //Get HyperLinkStatus from app.config
                resourceInfo.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");

                IEnumerator<KeyValuePair<String, PaperType>> enumPaperSizes = DLParsingReportObj.GetPaperSizeList().GetEnumerator();
                while (enumPaperSizes.MoveNext())
                {
                    KeyValuePair<String, PaperType> info = enumPaperSizes.Current;
                    PrintObject.PageSizeList.Add(info.Value.PaperName);
                }

                int Landscape = 0;
                int.TryParse(GetManager().Resources.PreferenceGet("100105"), out Landscape);
                // Only a preference that parses to exactly 1 selects landscape. Any other number,
                // or text that fails to parse and so gives 0, selects portrait.
                if (Landscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                // Margins follow the same rule as the data view dialog: the preference is divided
                // by 100, and an unparsable value gives 0.
                double leftMargin = 100, rightMargin = 100, topMargin = 100, bottomMargin = 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out leftMargin);
                PrintObject.LeftMargin = leftMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out rightMargin);
                PrintObject.RightMargin = rightMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out topMargin);
                PrintObject.TopMargin = topMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out bottomMargin);
                PrintObject.BottomMargin = bottomMargin / 100;

                //Default Page size
                byte pageSizeIndex = 0;
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out pageSizeIndex);
                PrintObject.PageSizeListIndex = pageSizeIndex;

                //Update the resource information
                //Load Report logo based on Vendor
                resourceInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                // The resource info is handed back before the header is built, so the logo and
                // hyperlink are already set if building the header then throws.
                DLParsingReportObj.SetResourceInfo(resourceInfo);
                //Load DLParsing Report Info
                DLParsingReportInfo Info = new DLParsingReportInfo();
                Info.ScannerName = ScannerObj.Family;
                Info.SerialNumber = ScannerObj.Plugin.FullName;
                Info.ConfigFileName = ScannerObj.ConfigName;
                Info.FileVersion = ScannerObj.ConfigFileVersion;
                // The print date uses DateTime.ToString() with the current culture's default
                // pattern. The modify date uses a two-digit day, an abbreviated month name from
                // the current culture and a two-digit year.
                Info.FilePrintDate = DateTime.Now.ToString();
                Info.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                Info.ScannerBitmap = ScannerObj.Plugin.Picture;
                Info.FirmwareVersion = ScannerObj.Plugin.Revision;
                // Only the file-name part of ConfigFileName is kept, so a full path is cut down to
                // its last segment.
                Info.WindowsFileName = System.IO.Path.GetFileName(ScannerObj.ConfigFileName);
                Info.PlugInName = ScannerObj.Plugin.FullName;
                Info.Notes = ScannerObj.Notes;
                // When DLParsingParameterCat is present, the supported date and gender format
                // values and the name of the first rule are copied, and an empty Rules list
                // throws, which makes the method return false. Otherwise the rule name and the
                // date and gender format strings are set to empty.
                if (ScannerObj.DLParsingParameterCat != null)
                {
                    Info.DLParsingDateFormatSupported = ScannerObj.DLParsingParameterCat.GlobalData.SupportDateFormats;
                    Info.DLParsingGenderFormatSupported = ScannerObj.DLParsingParameterCat.GlobalData.SupportGenderOptions;
                    Info.DLParsingRuleName = ScannerObj.DLParsingParameterCat.Rules[0].RuleName;
                }
                else
                {
                    Info.DLParsingRuleName = "";
                    Info.DLParsingDateFormat = "";
                    Info.DLParsingGenderFormat = "";
                }
                //Load Footer Image
                Info.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                // The header is set before SetParamInfo, which receives the whole scanner object.
                DLParsingReportObj.SetDLParsingInfo(Info);
                DLParsingReportObj.SetParamInfo(ScannerObj);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.InitializeDLParsingReportPrintDialog) + Properties.DorriLiaRes.InitializeDLParsingReportPrintDialog);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.InitializeDLParsingReportPrintDialog) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the current PrintObject margins, orientation and paper index onto the DL parsing
        /// report and regenerates PrintObject.Document. Returns true on success and false after
        /// logging any exception.
        /// </summary>
        public Boolean RefreshDLParsingReportPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject)
        {
            try
            {

                //Load the print properties, 
                DLParsingReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                DLParsingReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                DLParsingReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                DLParsingReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                DLParsingReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;


                // PrintObject.Document is cleared before generation. If generation throws,
                // Document is left null and the method returns false.
                DLParsingReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                //Make Page source null
                PrintObject.Document = null;
                //Generating the New Fixed Document based on the Ui Settings
                PrintObject.Document = DLParsingReportObj.GenerateFixedDocumentReport();
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.RefreshDLParsingReportPrintDialog) + Properties.DorriLiaRes.GenerateUpdatedDLParsingReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.RefreshDLParsingReportPrintDialog) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save reports
        /// </summary>
        /// <param name="fileName">File name where the data should be saved</param>
        public void SaveDLParsingReport(string fileName)
        {
            try
            {

                // The file is always written as RTF, whatever the extension of fileName. Errors
                // are logged and not rethrown.
                DLParsingReportObj.SaveRTFReport(fileName);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveDLParsingReport) + Properties.DorriLiaRes.SavesDLParsingReport);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveDLParsingReport) + ex.Message);
            }
        }

        /// <summary>
        /// Print Reports
        /// </summary>
        public void PrintDLParsingReport(ref NGPrint PrintObject)
        {
            // As with the data view, a null PrintObject prints with the report's existing
            // settings, and exceptions reach the caller.
            if (PrintObject != null)
            {
                DLParsingReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                DLParsingReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                DLParsingReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                DLParsingReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                DLParsingReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                DLParsingReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            DLParsingReportObj.PrintReport();
        }

        /// <summary>
        /// Works like the DL parsing initialisation but for the UDI parsing report. The header
        /// takes, from UdiParameterCat, the date and GRAI formatting support flags and the name of
        /// the selected parsing standard. Orientation, margins and the paper index come from the
        /// same preferences as the DL report. Returns false after logging any exception.
        /// </summary>
        public Boolean InitializeUDIParsingReportPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject)
        {
            try
            {
                UDIParsingReportObj.InitUDIParsingReport();
                //fetch resource information
                ResourceInfo resourceInfo = UDIParsingReportObj.GetResourceInfo();

                //Get HyperLinkStatus from app.config
                resourceInfo.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");

                IEnumerator<KeyValuePair<String, PaperType>> enumPaperSizes = UDIParsingReportObj.GetPaperSizeList().GetEnumerator();
                while (enumPaperSizes.MoveNext())
                {
                    KeyValuePair<String, PaperType> info = enumPaperSizes.Current;
                    PrintObject.PageSizeList.Add(info.Value.PaperName);
                }

                int Landscape = 0;
                int.TryParse(GetManager().Resources.PreferenceGet("100105"), out Landscape);
                if (Landscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                double leftMargin = 100, rightMargin = 100, topMargin = 100, bottomMargin = 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out leftMargin);
                PrintObject.LeftMargin = leftMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out rightMargin);
                PrintObject.RightMargin = rightMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out topMargin);
                PrintObject.TopMargin = topMargin / 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out bottomMargin);
                PrintObject.BottomMargin = bottomMargin / 100;

                //Default Page size
                byte pageSizeIndex = 0;
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out pageSizeIndex);
                PrintObject.PageSizeListIndex = pageSizeIndex;

                //Update the resource information
                //Load Report logo based on Vendor
                resourceInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                UDIParsingReportObj.SetResourceInfo(resourceInfo);
                //Load UDIParsing Report Info
                UDIParsingReportInfo Info = new UDIParsingReportInfo();
                Info.ScannerName = ScannerObj.Family;
                Info.SerialNumber = ScannerObj.Plugin.FullName;
                Info.ConfigFileName = ScannerObj.ConfigName;
                Info.FileVersion = ScannerObj.ConfigFileVersion;
                Info.FilePrintDate = DateTime.Now.ToString();
                Info.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                Info.ScannerBitmap = ScannerObj.Plugin.Picture;
                Info.FirmwareVersion = ScannerObj.Plugin.Revision;
                Info.WindowsFileName = System.IO.Path.GetFileName(ScannerObj.ConfigFileName);
                Info.PlugInName = ScannerObj.Plugin.FullName;
                Info.Notes = ScannerObj.Notes;
                // A null SelectedParsingStandard throws here, and the method returns false.
                // Without UdiParameterCat, the rule name and the date and GRAI format strings are
                // set to empty.
                if (ScannerObj.UdiParameterCat != null)
                {
                    Info.UDIParsingDateFormatSupported = ScannerObj.UdiParameterCat.GlobalData.IsDateFormattingSupported;
                    Info.UDIParsingGRAIFormatSupported = ScannerObj.UdiParameterCat.GlobalData.IsGRAIFormattingSupported;
                    Info.UDIParsingRuleName = ScannerObj.UdiParameterCat.SelectedParsingStandard.Name;
                }
                else
                {
                    Info.UDIParsingRuleName = "";
                    Info.UDIParsingDateFormat = "";
                    Info.UDIParsingGraiFormat = "";
                }
                //Load Footer Image
                Info.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                UDIParsingReportObj.SetUDIParsingInfo(Info);
                UDIParsingReportObj.SetParamInfo(ScannerObj);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.InitializeUDIParsingReportPrintDialog) + Properties.DorriLiaRes.InitializesDLParsingReportPrintDialog);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.InitializeUDIParsingReportPrintDialog) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the current PrintObject settings, including orientation, onto the UDI parsing
        /// report and regenerates PrintObject.Document. Returns false after logging any exception.
        /// </summary>
        public Boolean RefreshUDIParsingReportPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject)
        {
            try
            {

                //Load the print properties, 
                UDIParsingReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                UDIParsingReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                UDIParsingReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                UDIParsingReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                UDIParsingReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                // The paper index is copied before Document is cleared, so a failed generation
                // leaves Document null while the report keeps the new settings.
                UDIParsingReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                //Make Page source null
                PrintObject.Document = null;
                //Generating the New Fixed Document based on the Ui Settings
                PrintObject.Document = UDIParsingReportObj.GenerateFixedDocumentReport();
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.RefreshUDIParsingReportPrintDialog) + Properties.DorriLiaRes.GenerateUpdatedUDIParsingReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.RefreshUDIParsingReportPrintDialog) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save reports
        /// </summary>
        /// <param name="fileName">File name where the data should be saved</param>
        public void SaveUDIParsingReport(string fileName)
        {
            try
            {
                // The file is always written as RTF, whatever the extension of fileName. Errors
                // are logged and not rethrown.
                UDIParsingReportObj.SaveRTFReport(fileName);
                logger.Info(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveUDIParsingReport) + Properties.DorriLiaRes.SavesUDIParsingReport);
            }
            catch (Exception ex)
            {

                logger.Error(GetFunctionName(GetType().Name, Properties.DorriLiaRes.SaveUDIParsingReport) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Print Reports
        /// </summary>
        public void PrintUDIParsingReport(ref NGPrint PrintObject)
        {
            // A null PrintObject prints the UDI report with the settings it already holds, and
            // exceptions reach the caller.
            if (PrintObject != null)
            {
                UDIParsingReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                UDIParsingReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                UDIParsingReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                UDIParsingReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                UDIParsingReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                UDIParsingReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            UDIParsingReportObj.PrintReport();
        }
    }
}
