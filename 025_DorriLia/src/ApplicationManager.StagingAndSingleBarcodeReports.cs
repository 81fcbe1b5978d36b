/*
 * Builds the print previews, printouts and saved files of the one-barcode reports, the 2D
 * programming barcode report and the staging session and scanner list reports, then keeps the
 * statistics view bookkeeping and a set of configuration checks. Each dialog has an Initialize
 * method that resets its report object and fills NGPrint with paper, margin and orientation
 * settings from the preferences. A Refresh method then copies the dialog's current NGPrint values
 * back onto the same report object and regenerates the preview in PrintObject.Document, so
 * Initialize must run before Refresh, Print and Save. The trigger dialog stores its barcode in
 * triggerBarcodeData, which later trigger refreshes reuse. Most public methods catch exceptions,
 * log them and report failure as false, an empty result or a status code rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using System.Xml;
using MeltaLor;
using NGDLParsingCodec;
using NGEmailClient;
using NGPRGDefMachine;
using NGVendor;
using EvraLin;
using DorriLia.Properties;
using static MeltaLor.GlobalEnumerations;

namespace DorriLia
{
    // The single barcode, trigger barcode and staging (activity / scanner list) report dialogs,
    // the statistics view bookkeeping and a few configuration checks.
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>The barcode the trigger/selection dialog was opened with; its refresh encodes it.</summary>
        private string triggerBarcodeData = string.Empty;

        #region Single barcode and trigger barcode dialogs

        /// <summary>Page settings from the preferences, the paper list and the sizes of the report.</summary>
        private void LoadPrintPreferences(Report report, Dictionary<string, object> milSizes, ref NGPrint PrintObject)
        {
            // A null milSizes (the fixed sheets and the staging dialogs) leaves MilSizeList and
            // its index untouched.
            if (milSizes != null)
            {
                // The sizes are looked up under the keys "0" to Count-1 in that order, so a
                // dictionary keyed any other way throws KeyNotFoundException here.
                for (int i = 0; i < milSizes.Count; i++)
                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[i.ToString()]).desc);
                PrintObject.MilSizeListIndex = 0;
            }
            // The paper names are appended in the report's own order, so PageSizeListIndex below
            // indexes this list.
            foreach (KeyValuePair<string, PaperType> kvp in report.GetPaperSizeList())
                PrintObject.PageSizeList.Add(kvp.Value.PaperName);
            int landscape;
            // A missing or unparsable preference leaves TryParse's zero, so the dialog falls back
            // to portrait.
            Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out landscape);
            PrintObject.Landscape = landscape == 1;
            double margin;
            // The margin preferences are stored in hundredths, and NGPrint holds them divided by
            // 100: a stored 50 becomes 0.5, and an unparsable value becomes 0. The refreshes
            // multiply by 100 again to get 50 back.
            Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out margin); PrintObject.LeftMargin = margin / 100;
            Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out margin); PrintObject.RightMargin = margin / 100;
            Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out margin); PrintObject.TopMargin = margin / 100;
            Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out margin); PrintObject.BottomMargin = margin / 100;
            byte paperSize;
            // Byte.TryParse rejects anything outside 0 to 255, so such a value selects the first
            // paper size.
            Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out paperSize);
            PrintObject.PageSizeListIndex = paperSize;
        }

        /// <summary>Resets a single barcode report and hands it its resources, hyperlink and logo.</summary>
        private void PrepareSingleBarcodeReport(SingleBarcodeReport report, ReportTypes resourceType, ref NGPrint PrintObject)
        {
            // The report is reset before its resources are loaded so that nothing from an earlier
            // dialog carries over into this one.
            report.InitSingleBarcodeReport();
            ResourceInfo ri = new ResourceInfo();
            // LoadReportResources fills ri by reference, and the hyperlink and logo are then added
            // to it before the report receives it through SetResourceInfo.
            report.LoadReportResources(resourceType, ref ri);
            ri.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
            ri.LogoBitmap = VendorInfo.GetImage("PrintLogo");
            report.SetResourceInfo(ri);
            // The captions option comes from the report's own state, which was just reset, and the
            // dialog then starts from that value.
            PrintObject.BarcodeLayoutCaptions = report.IncludeCaptions;
            // The report's barcode size list is passed in so that the dialog offers its sizes,
            // with the first one preselected.
            LoadPrintPreferences(report, report.GetBarcodeFormats(), ref PrintObject);
        }

        /// <summary>
        /// Opens the dialog of a one-barcode report. PAIRING encodes the pairing barcode on the
        /// host pairing report, SINGLEBARCODE_REPORT the given barcode on the trigger report (so
        /// PrintSingleBarcodeReport/SaveSingleBarcodeReport reach it); the other types are fixed
        /// sheets shipped as documents (see RefreshSingleBarcodeReport).
        /// </summary>
        public bool InitializeSingleBarcodeReport(ReportTypes ReportType, string BarcodeData, ref NGPrint PrintObject)
        {
            try
            {
                switch (ReportType)
                {
                    case ReportTypes.PAIRING:
                        // SingleBarcodeReportType records which kind of single barcode report the
                        // open dialog shows.
                        SingleBarcodeReportType = BarcodeTypes.BARCODE_PAIRING_HOST_BARCODE;
                        PrepareSingleBarcodeReport(PairingHostBarcodeReportObj, ReportTypes.PairingBarcodeHost, ref PrintObject);
                        PrintObject.PairingBarcode = BarcodeData;
                        break;
                    case ReportTypes.SINGLEBARCODE_REPORT:
                        SingleBarcodeReportType = BarcodeTypes.BARCODE_TRIGGER_ASSIGNMENT;
                        PrepareSingleBarcodeReport(TriggerBarcodeReportObj, ReportTypes.SINGLE_BARCODE_REPORT_TRIGGER_BARCODE, ref PrintObject);
                        // The barcode is only shown in the dialog here, and
                        // RefreshSingleBarcodeReport receives it again as BarcodeData for this
                        // type.
                        PrintObject.PairingBarcode = BarcodeData;
                        break;
                    default:
                        SingleBarcodeReportType = BarcodeTypes.Common;
                        // The fixed sheets need only page settings, so no report is reset and no
                        // size list is offered.
                        LoadPrintPreferences(SingleBarcodeReportObj, null, ref PrintObject);
                        break;
                }
                // The report type is appended to the log line so that each dialog opening can be
                // told apart.
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.InitializeSingleBarcodePrintDialog) + ReportType);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.InitializeSingleBarcodePrintDialog) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                // Any failure, including one thrown while the report resources load, is reported
                // as false after logging and leaves PrintObject partly filled.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the dialog of an ADF trigger barcode (IsTrigger) or of a multicode selection
        /// barcode; the barcode is kept for the refreshes.
        /// </summary>
        public bool InitializeTriggerBarcodePrintDialog(string BarcodeData, ref NGPrint PrintObject, bool IsTrigger)
        {
            try
            {
                // Trigger and selection barcodes share TriggerBarcodeReportObj; IsTrigger only
                // decides which resource set the report loads.
                SingleBarcodeReportType = BarcodeTypes.BARCODE_TRIGGER_ASSIGNMENT;
                PrepareSingleBarcodeReport(TriggerBarcodeReportObj, IsTrigger ? ReportTypes.SINGLE_BARCODE_REPORT_TRIGGER_BARCODE : ReportTypes.SINGLE_BARCODE_REPORT_TRIGGER_BARCODE_MDF, ref PrintObject);
                // A null barcode is kept as an empty string, so later TRIGGER_BAR refreshes never
                // pass null as the caption or the barcode data.
                triggerBarcodeData = BarcodeData ?? string.Empty;
                PrintObject.PairingBarcode = triggerBarcodeData;
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.InitializeTriggerBarcodePrintDialog) + DorriLiaRes.InitializesPairingTriggerBarcodePrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.InitializeTriggerBarcodePrintDialog) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the preview of a one-barcode report. Barcode reports fill Document; the fixed
        /// sheets fill DocumentSequence and Document with the sheet's first document, as the dialog
        /// shows either (the ADF training sheet has RefreshADFTrainingPrintDialog).
        /// </summary>
        public bool RefreshSingleBarcodeReport(ReportTypes ReportType, string BarcodeData, ref NGPrint PrintObject)
        {
            try
            {
                // report stays null for every type not listed in the switch, and that null is what
                // sends the type to the fixed sheet branch below.
                SingleBarcodeReport report = null;
                switch (ReportType)
                {
                    case ReportTypes.PAIRING:
                        report = PairingHostBarcodeReportObj;
                        report.BarcodeTypeSelection = BarcodeTypes.BARCODE_PAIRING_HOST_BARCODE;
                        report.Caption = report.GetReportResource("pairing-barcode-report-host/pairing-barcode-caption");
                        break;
                    case ReportTypes.SINGLEBARCODE_REPORT:
                    case ReportTypes.SELECTION_BARCODE_REPORT:
                        report = TriggerBarcodeReportObj;
                        report.BarcodeTypeSelection = BarcodeTypes.BARCODE_TRIGGER_ASSIGNMENT;
                        // For these two types the caption is the barcode text itself, unlike the
                        // pairing report, which reads its caption from the resources.
                        report.Caption = BarcodeData;
                        break;
                    case ReportTypes.TRIGGER_BAR:
                    case ReportTypes.TRIGGER_SELECTION_BAR:
                        // The trigger barcode is the one the dialog opened with, whatever barcode is passed here.
                        report = TriggerBarcodeReportObj;
                        report.BarcodeTypeSelection = BarcodeTypes.BARCODE_TRIGGER_ASSIGNMENT;
                        // Overwriting the parameter also makes report.BarcodeData below use the
                        // stored barcode.
                        BarcodeData = triggerBarcodeData;
                        report.Caption = BarcodeData;
                        break;
                }
                if (report != null)
                {
                    // The dialog's margins go back to hundredths and are truncated: 0.5 gives 50,
                    // and 0.755 gives 75 because the cast drops 75.5's fraction.
                    report.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                    report.RightMargin = (int)(PrintObject.RightMargin * 100);
                    report.TopMargin = (int)(PrintObject.TopMargin * 100);
                    report.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                    report.PageOrientation = PrintObject.Landscape ? 1 : 0;
                    // The paper index refers to the list that LoadPrintPreferences built from this
                    // report's paper sizes.
                    report.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                    report.IncludeCaptions = PrintObject.BarcodeLayoutCaptions;
                    report.BarcodeData = BarcodeData;
                    // The size index chooses one of the sizes offered in the dialog, which are the
                    // sizes of the same report.
                    report.SetMilSize(PrintObject.MilSizeListIndex);
                    // Clearing the old preview first means that when generation throws, the dialog
                    // shows no stale preview.
                    PrintObject.Document = null;
                    PrintObject.Document = report.GenerateFixedDocumentReport();
                }
                else
                {
                    // The fixed sheets are loaded by type from SingleBarcodeReportObj, whatever
                    // barcode is passed in.
                    FixedDocumentSequence sheet = SingleBarcodeReportObj.LoadFixedReportReport(ReportType);
                    PrintObject.DocumentSequence = sheet;
                    // An empty sequence leaves Document null, so the dialog's single page view has
                    // nothing to show.
                    PrintObject.Document = sheet.References.Count > 0 ? sheet.References[0].GetDocument(false) : null;
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.RefreshSingleBarcodePrintDialog) + ReportType);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.RefreshSingleBarcodePrintDialog) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        #endregion

        #region 2D barcode report: print and save

        /// <summary>Prints the programming barcode report with the dialog's last page settings; viewType is the chosen barcode type.</summary>
        public void PrintBarcodeReport(Scanner ScannerObj, int viewType, ref NGPrint PrintObject)
        {
            // A null PrintObject prints with whatever page settings the report already holds.
            if (PrintObject != null)
            {
                // Here orientation follows the dialog, unlike the staging reports, which are
                // forced to landscape.
                BarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                BarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                BarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                BarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                BarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                BarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            // A negative viewType keeps the barcode data from the previous SetBarcodeInfo call.
            if (viewType >= 0)
                BarcodeReportObj.SetBarcodeInfo(ScannerObj, viewType);
            // No exception is caught here, so a printing failure reaches the caller.
            BarcodeReportObj.PrintReport();
        }

        /// <summary>
        /// Writes the 2D barcode report as RTF to fileName. A failure is only logged, so the caller
        /// cannot tell whether the file was written.
        /// </summary>
        public void SaveBarcodeReport(string fileName)
        {
            try
            {
                BarcodeReportObj.SaveRTFReport(fileName);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SaveBarcodeReport) + DorriLiaRes.SavesBarcodeReport);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveBarcodeReport) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        #endregion

        #region Staging activity and scanner list reports

        /// <summary>One report row from a session item: an RSM scanner, an SPCI scanner or a listed scanner.</summary>
        private static ScannerStagingInfo ToStagingInfo(object item)
        {
            // An item that is neither SPCI, RSM nor a ScannerEx wrapper returns this default row
            // unchanged.
            ScannerStagingInfo info = new ScannerStagingInfo();
            // The SPCI test comes first, so an object that matches both casts is reported as SPCI.
            SPCIScanner spci = item as SPCIScanner;
            // A ScannerEx from the scanner list is unwrapped to its RSM scanner, and a ScannerEx
            // without one falls through to the default row.
            RSMScanner rsm = item as RSMScanner ?? (item is ScannerEx ? ((ScannerEx)item).Scanner : null);
            if (spci != null)
            {
                // SPCI scanners have no family, host, serial or model data here, so the chained
                // assignment sets all four to empty strings.
                info.scannerFamily = info.HostName = info.serialNumber = info.modelNumber = "";
                info.DateTimeStamp = spci.DateTimeStamp;
                info.DateofManufacture = spci.DateOfManufacture;
                info.DateofEProg = spci.DateofEProgramming;
                info.FirmwareVersion = spci.Firmware;
                info.ConfigFileName = spci.ConfigName;
                info.ConfigFileVersion = spci.ConfigFileVersion;
                info.Activity = spci.Activity;
                info.Status = spci.Status;
            }
            else if (rsm != null)
            {
                // A missing plug-in or host address becomes an empty string rather than null,
                // which keeps those report columns filled with text.
                info.scannerFamily = rsm.PlugIn == null ? "" : rsm.PlugIn.Family;
                info.HostName = rsm.HostIPAddress == null ? "" : rsm.HostIPAddress.ToString();
                info.serialNumber = rsm.SerialNumber;
                info.modelNumber = rsm.Model;
                info.DateTimeStamp = rsm.DateTimeStamp;
                info.DateofManufacture = rsm.DateOfManufacture;
                info.DateofEProg = rsm.DateofEProgramming;
                info.FirmwareVersion = rsm.Firmware;
                info.ConfigFileName = rsm.ConfigName;
                info.ConfigFileVersion = rsm.ConfigFileVersion;
                info.Activity = rsm.Activity;
                info.Status = rsm.Status;
            }
            return info;
        }

        /// <summary>Fills the report's own info (it holds the column titles) with the session's scanners and totals.</summary>
        private static void FillStagingInfo(StagingReportInfo info, ReportConfigData ReportData)
        {
            // The list is cleared first because the same info object is reused on every refresh,
            // and each call would otherwise add the session's scanners again.
            info.StagingScannerList.Clear();
            // Rows keep the order of ReportScanItem.
            foreach (object item in ReportData.ReportScanItem)
                info.StagingScannerList.Add(ToStagingInfo(item));
            // scannerCnt and ScannerTotal are both taken from the session's total, not from the
            // number of rows built above.
            info.scannerCnt = ReportData.ScannerTotal;
            info.ScannerTotal = ReportData.ScannerTotal;
            info.UpdateSuccessTotal = ReportData.UpdateSuccessTotal;
            info.UpdateFailTotal = ReportData.UpdateFailTotal;
            info.Filter = ReportData.Filter;
            info.SessionStart = ReportData.SessionStart;
            info.SessionEnd = ReportData.SessionEnd;
            info.SessionStartDate = ReportData.SessionStartDate;
            info.SessionEndDate = ReportData.SessionEndDate;
            info.errors = ReportData.Errors;
        }

        /// <summary>
        /// Builds the footer data fresh on each refresh, so the print date is the moment the
        /// preview was generated.
        /// </summary>
        private static SummaryReportInfo StagingSummaryInfo()
        {
            SummaryReportInfo summary = new SummaryReportInfo();
            // Both formats use the current culture's short date and short time patterns, joined by
            // a space.
            summary.FilePrintDate = DateTime.Now.ToString("d") + " " + DateTime.Now.ToString("t");
            summary.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
            summary.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
            return summary;
        }

        /// <summary>
        /// Copies the dialog's paper and margins onto a staging report, and margins go to
        /// hundredths by truncation as in the single barcode refresh.
        /// </summary>
        private static void ApplyPageSettings(Report report, NGPrint PrintObject)
        {
            report.LeftMargin = (int)(PrintObject.LeftMargin * 100);
            report.RightMargin = (int)(PrintObject.RightMargin * 100);
            report.TopMargin = (int)(PrintObject.TopMargin * 100);
            report.BottomMargin = (int)(PrintObject.BottomMargin * 100);
            // Session and scanner list reports are always landscape.
            report.PageOrientation = (int)PaperType.orientationType.Landscape;
            report.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
        }

        /// <summary>
        /// Reads whether CSV exports start with a title row from the application settings.
        /// </summary>
        private bool CsvTitleRowVisible()
        {
            bool visible;
            // A missing or unparsable setting counts as visible, so only a value that parses as
            // false (in any letter case) hides the title row.
            return !Boolean.TryParse(GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/show-csv-title"), out visible) || visible;
        }

        /// <summary>Page settings of a session or scanner list dialog; the list reports are landscape only.</summary>
        private bool InitializeStagingDialog(Report report, ResourceInfo resourceInfo, string name, ref NGPrint PrintObject)
        {
            try
            {
                // The staging reports have no barcode sizes, so only the paper list and page
                // preferences are loaded.
                LoadPrintPreferences(report, null, ref PrintObject);
                // The landscape preference is overridden after loading, which keeps the dialog in
                // step with ApplyPageSettings.
                PrintObject.Landscape = true;
                // The logo is set on the resource info that the caller got from the report.
                resourceInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                logger.Info(GetFunctionName(GetType().Name, name));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, name) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the session activity report and applies the CSV title setting before the shared
        /// dialog setup runs.
        /// </summary>
        public bool InitializeStagingReportPrintDialog(ref NGPrint PrintObject)
        {
            StagingReportObj.InitStagingReport();
            StagingReportObj.CSVTitleRowVisable = CsvTitleRowVisible();
            return InitializeStagingDialog(StagingReportObj, StagingReportObj.GetResourceInfo(), DorriLiaRes.InitializeStagingReportPrintDialog, ref PrintObject);
        }

        /// <summary>
        /// Same sequence for the scanner list report, whose CSV title setting is read again on each
        /// opening.
        /// </summary>
        public bool InitializeStagingScannerListReportPrintDialog(ref NGPrint PrintObject)
        {
            StagingScannerListReportObj.InitScannerListReport();
            StagingScannerListReportObj.CSVTitleRowVisable = CsvTitleRowVisible();
            return InitializeStagingDialog(StagingScannerListReportObj, StagingScannerListReportObj.GetResourceInfo(), DorriLiaRes.InitializeStagingScannerListReportPrintDialog, ref PrintObject);
        }

        public bool InitializeOnlineStagingScannerListReportPrintDialog(ref NGPrint PrintObject)
        {
            // IsOnlineList is set before InitScannerListReport, so the reset can use the online
            // slot.
            StagingOnlineScannerListReportObj.IsOnlineList = true;
            StagingOnlineScannerListReportObj.InitScannerListReport();
            StagingOnlineScannerListReportObj.CSVTitleRowVisable = CsvTitleRowVisible();
            return InitializeStagingDialog(StagingOnlineScannerListReportObj, StagingOnlineScannerListReportObj.GetResourceInfo(), DorriLiaRes.InitializeOnlineStagingScannerListReportPrintDialog, ref PrintObject);
        }

        /// <summary>The offline list object was built with the offline resources; it must also read its offline slot.</summary>
        public bool InitializeOfflineStagingScannerListReportPrintDialog(ref NGPrint PrintObject)
        {
            // The flag is set false before the reset so that the offline object reads its offline
            // slot, as the summary above requires.
            StagingOfflineScannerListReportObj.IsOnlineList = false;
            StagingOfflineScannerListReportObj.InitScannerListReport();
            StagingOfflineScannerListReportObj.CSVTitleRowVisable = CsvTitleRowVisible();
            return InitializeStagingDialog(StagingOfflineScannerListReportObj, StagingOfflineScannerListReportObj.GetResourceInfo(), DorriLiaRes.InitializeOfflineStagingScannerListReportPrintDialog, ref PrintObject);
        }

        /// <summary>
        /// Rebuilds the scanner list preview from the session data in ReportData. The same sequence
        /// serves the online and offline lists through RefreshOnlineOfflineList.
        /// </summary>
        public bool RefreshStagingScannerListReportPrintDialog(ReportConfigData ReportData, ref NGPrint PrintObject)
        {
            try
            {
                // The report's own info is fetched, filled and set back, because it already holds
                // the column titles that FillStagingInfo leaves alone.
                StagingReportInfo info = StagingScannerListReportObj.GetStagingReportInfo();
                FillStagingInfo(info, ReportData);
                StagingScannerListReportObj.SetStagingReportInfo(info);
                // A fresh summary is set on each refresh, so the print date and footer match this
                // preview.
                StagingScannerListReportObj.SetSummaryInfo(StagingSummaryInfo());
                ApplyPageSettings(StagingScannerListReportObj, PrintObject);
                // Clearing first means a failed generation leaves no stale preview.
                PrintObject.Document = null;
                PrintObject.Document = StagingScannerListReportObj.GenerateFixedDocumentReport();
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.RefreshStagingScannerListReportPrintDialog) + DorriLiaRes.RefreshesTheStagingScannerListReportPrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.RefreshStagingScannerListReportPrintDialog) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The offline list object is passed in as this type too, and online picks the slot while
        /// also choosing the log text.
        /// </summary>
        private bool RefreshOnlineOfflineList(StagingOnlineScannerListReport report, bool online, ReportConfigData ReportData, ref NGPrint PrintObject, string name)
        {
            try
            {
                // The flag is set again on every refresh, so the object shows the requested list
                // even when something else changed the flag after its dialog opened.
                report.IsOnlineList = online;
                StagingReportInfo info = report.GetStagingReportInfo();
                FillStagingInfo(info, ReportData);
                report.SetStagingReportInfo(info);
                report.SetSummaryInfo(StagingSummaryInfo());
                ApplyPageSettings(report, PrintObject);
                PrintObject.Document = null;
                PrintObject.Document = report.GenerateFixedDocumentReport();
                logger.Info(GetFunctionName(GetType().Name, name) + (online ? DorriLiaRes.ForOnlineScannerList : DorriLiaRes.ForOfflineScannerList));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, name) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Online list refresh; see RefreshOnlineOfflineList.
        /// </summary>
        public bool RefreshOnlineStagingScannerListReportPrintDialog(ReportConfigData ReportData, ref NGPrint PrintObject)
        {
            return RefreshOnlineOfflineList(StagingOnlineScannerListReportObj, true, ReportData, ref PrintObject, DorriLiaRes.RefreshOnlineStagingScannerListReportPrintDialog);
        }

        /// <summary>
        /// Offline list refresh on the offline report object.
        /// </summary>
        public bool RefreshOfflineStagingScannerListReportPrintDialog(ReportConfigData ReportData, ref NGPrint PrintObject)
        {
            return RefreshOnlineOfflineList(StagingOfflineScannerListReportObj, false, ReportData, ref PrintObject, DorriLiaRes.RefreshOfflineStagingScannerListReportPrintDialog);
        }

        /// <summary>Prints with the dialog's paper and margins; these reports stay landscape.</summary>
        private static void PrintStaging(Report report, NGPrint PrintObject)
        {
            // With a null PrintObject, the report prints with its earlier page settings, which
            // still include the forced landscape.
            if (PrintObject != null)
                ApplyPageSettings(report, PrintObject);
            // Print errors are not caught here and reach the caller.
            report.PrintReport();
        }

        /// <summary>
        /// Each of these four wrappers only picks the report object, so a report prints with
        /// whatever data its last refresh set.
        /// </summary>
        public void PrintStagingReport(ref NGPrint PrintObject) { PrintStaging(StagingReportObj, PrintObject); }

        public void PrintStagingScannerListReport(ref NGPrint PrintObject) { PrintStaging(StagingScannerListReportObj, PrintObject); }

        public void PrintOnlineStagingScannerListReport(ref NGPrint PrintObject) { PrintStaging(StagingOnlineScannerListReportObj, PrintObject); }

        public void PrintOfflineStagingScannerListReport(ref NGPrint PrintObject) { PrintStaging(StagingOfflineScannerListReportObj, PrintObject); }

        /// <summary>Runs a CSV save, logging any failure (the callers expect no result).</summary>
        private void SaveStagingCsv(Func<int> save, string fileName, string name)
        {
            try
            {
                // The save delegate runs inside the try, so a thrown exception and a non-success
                // result are both just logged.
                if (save() != ReporterUtil.RESULT_SUCCESS)
                    logger.Error(GetFunctionName(GetType().Name, name) + fileName);
                else
                    logger.Info(GetFunctionName(GetType().Name, name) + fileName);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, name) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Saves the session activity report as CSV with the data of its last refresh.
        /// </summary>
        public void SaveStagingReport(string fileName)
        {
            SaveStagingCsv(() => StagingReportObj.SaveCSVReport(fileName), fileName, DorriLiaRes.SaveStagingReport);
        }

        /// <summary>
        /// Saves the scanner list report as CSV.
        /// </summary>
        public void SaveStagingScannerListReport(string fileName)
        {
            SaveStagingCsv(() => StagingScannerListReportObj.SaveCSVReport(fileName), fileName, DorriLiaRes.SaveStagingScannerListReport);
        }

        public void SaveOnlineStagingScannerListReport(string fileName)
        {
            // The flag is set before saving so that the export uses the online list even when the
            // object was last refreshed differently.
            StagingOnlineScannerListReportObj.IsOnlineList = true;
            SaveStagingCsv(() => StagingOnlineScannerListReportObj.SaveCSVReport(fileName), fileName, DorriLiaRes.SaveOnlineStagingScannerListReport);
        }

        public void SaveOfflineStagingScannerListReport(string fileName)
        {
            // The offline list uses its own CSV writer, SaveOfflineCSVReport, and not
            // SaveCSVReport.
            StagingOfflineScannerListReportObj.IsOnlineList = false;
            SaveStagingCsv(() => StagingOfflineScannerListReportObj.SaveOfflineCSVReport(fileName), fileName, DorriLiaRes.SaveOfflineStagingScannerListReport);
        }

        #endregion

        #region Statistics view

        /// <summary>A scanner is busy while the discovered scanner list works with it.</summary>
        public bool IsScannerBusy(int ScannerID)
        {
            // With no discovered scanner list binder yet, no scanner counts as busy.
            return dslDataBinder != null && dslDataBinder.IsBusy(ScannerID);
        }

        /// <summary>Marks the scanner as shown in a statistics view (see IsSelectedInStatsView).</summary>
        public void SetStatsViewSelectedScanner(ScannerEx Scanner)
        {
            // Null scanners and scanners already shown are ignored, so statsViewScanner holds each
            // scanner at most once as far as IsSelectedInStatsView can tell.
            if (Scanner == null || IsSelectedInStatsView(Scanner))
                return;
            statsViewScanner.Add(Scanner);
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SetStatsViewSelectedScanner) + DorriLiaRes.SuccessfulToAddStatsScanner);
        }

        /// <summary>The statistics view of this scanner was closed.</summary>
        public void ReleaseStatsViewScanner(RSMScanner Scanner)
        {
            // Matching is by the RSM scanner's Id, and every entry with that Id is collected; the
            // list is built with ToList before removal so the collection is not changed while it
            // is being enumerated.
            List<ScannerEx> shown = Scanner == null ? new List<ScannerEx>() : statsViewScanner.Where(o => o.Scanner != null && o.Scanner.Id == Scanner.Id).ToList();
            foreach (ScannerEx item in shown)
                statsViewScanner.Remove(item);
            // A null scanner, or one that was never shown, removes nothing and logs the release
            // failure message.
            if (shown.Count == 0)
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.ReleaseStatsViewScanner) + DorriLiaRes.FailedToReleaseStatsScanner);
        }

        /// <summary>The saved statistics files (.scnstc, .stgstc) of a folder whose plug-in is known.</summary>
        public List<ScannerFileItem> GetStatFilesFromFolder(string FolderPath)
        {
            List<ScannerFileItem> files = new List<ScannerFileItem>();
            try
            {
                // A null, empty or missing folder gives an empty list rather than an error.
                if (string.IsNullOrEmpty(FolderPath) || !Directory.Exists(FolderPath))
                    return files;
                // The two extensions are searched separately and merged, then sorted by full path
                // so that the list order does not depend on the file system.
                foreach (string file in Directory.GetFiles(FolderPath, "*.scnstc").Concat(Directory.GetFiles(FolderPath, "*.stgstc")).OrderBy(f => f))
                {
                    // Files whose info cannot be read, for example those with no known plug-in,
                    // come back null and are left out.
                    ScannerFileItem item = Get123Scan2FileInfo(file, FileTypes.StaticConfiguration);
                    if (item != null)
                        files.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Because files is filled as the loop runs, an exception partway through returns
                // the items found up to that point.
                logger.Error(GetFunctionName(GetType().Name, "GetStatFilesFromFolder") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
            return files;
        }

        /// <summary>
        /// Opens a saved statistics file (the layout SaveScannerStatistics writes): its plug-in
        /// must be installed, then the statistics manager reads the values.
        /// </summary>
        public ScannerObjectStates GetScannerStatistics(string StatsFileName, ref StatScanner Scanner)
        {
            // The file check comes first, so a missing file returns ConfigFileNotFound without any
            // XML parsing.
            if (!File.Exists(StatsFileName))
                return ScannerObjectStates.ConfigFileNotFound;
            XmlNode metadata;
            try
            {
                // With XmlResolver set to null, the document loads without fetching any external
                // DTDs or entities.
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.Load(StatsFileName);
                metadata = doc.SelectSingleNode("/scanner-statistics/metadata");
                // plug-in and model are required because the plug-in lookup and stats.Model below
                // read them without a null check.
                if (metadata == null || metadata["plug-in"] == null || metadata["model"] == null)
                    return ScannerObjectStates.InvalidFormat;
            }
            catch (XmlException)
            {
                // Only malformed XML is mapped here; other I/O exceptions from Load are not caught
                // and reach the caller.
                return ScannerObjectStates.CorruptConfigFile;
            }
            ScannerPlugInVersion plugin;
            PluginStates state = GetPlugin(metadata["plug-in"].InnerText, out plugin);
            // A missing, uninstalled or deactivated plug-in ends the load before any statistics
            // are read.
            if (plugin == null || state == PluginStates.NotInstalled || state == PluginStates.PluginDeactivated)
                return ScannerObjectStates.PluginNotFound;
            StatScanner stats = new StatScanner();
            stats.Plugin = plugin;
            stats.Model = metadata["model"].InnerText;
            // The optional metadata elements default to empty strings, so a file without a serial
            // number still opens.
            stats.SerialNumber = metadata["serial-number"] == null ? "" : metadata["serial-number"].InnerText;
            stats.Firmware = metadata["firmware"] == null ? "" : metadata["firmware"].InnerText;
            stats.ConfigName = metadata["config-name"] == null ? "" : metadata["config-name"].InnerText;
            stats.DateOfManu = metadata["date-of-manu"] == null ? "" : metadata["date-of-manu"].InnerText;
            stats.FirmwareDisplayName = plugin.FirmwareDisplayName;
            stats.Filename = StatsFileName;
            stats.IsSavedToPC = true;
            // The statistics manager fills the remaining values into stats by reference, using the
            // plug-in and file name set above.
            ScannerObjectStates result = statisticsManager.GetStatisticDataFromFile(ref stats);
            // FileInvalid from the manager is reported to the caller as InvalidFormat, the same
            // result as bad metadata.
            if (result == ScannerObjectStates.FileInvalid)
                return ScannerObjectStates.InvalidFormat;
            stats.IsMetricsSupported = statisticsManager.IsMetricsSupported(stats);
            // Scanner is only replaced on this path, so every earlier return leaves the caller's
            // object unchanged.
            Scanner = stats;
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScannerStatistics) + StatsFileName);
            return ScannerObjectStates.Success;
        }

        /// <summary>Saves the statistics to a temp file and opens a mail with it attached.</summary>
        public bool EmailScannerStatistics(StatScanner Scanner)
        {
            try
            {
                string extension = Resources.GetSettingNode("/appconfig/settings/file/statistics/extension");
                // The file goes to the temp folder as Model_Serial plus the configured extension;
                // with model M1, serial S9 and no setting, that is M1_S9.scnstc.
                string file = Path.Combine(Paths.Temp, Scanner.Model + "_" + Scanner.SerialNumber + (string.IsNullOrEmpty(extension) ? ".scnstc" : extension));
                // The file must be written before the mail opens, because the mail only attaches
                // its path.
                IOReturnCodes status = SaveScannerStatistics(Scanner, file);
                if (status != IOReturnCodes.SUCCESS)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.EmailScannerStatistics) + status);
                    return false;
                }
                string subject = Scanner.Model + " - " + Scanner.SerialNumber + " " + DorriLiaRes.ScannerStatistics;
                // No recipients are given, and the statistics file is the only attachment.
                new EmailClient().SendEmail(new ArrayList(), subject, new ArrayList { file }, subject);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.EmailScannerStatistics) + DorriLiaRes.EmailTheCurrentScannerStatisticsFileViaLocalMailClient);
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false; unlike the other handlers in this file,
                // this one does not call ReporterUtil.LogError.
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.EmailScannerStatistics) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region Configuration checks

        /// <summary>True when the configuration name uses one of the names the settings prohibit (config-name-exceptions).</summary>
        public bool ValidateConfigurationName(Scanner ScannerObject)
        {
            // A null scanner or an empty name is never reported as using a prohibited name.
            if (ScannerObject == null || string.IsNullOrEmpty(ScannerObject.ConfigName))
                return false;
            // The name is trimmed, and each listed word is then searched for as a case-insensitive
            // substring: the word "test" makes " MyTest1 " return true.
            string name = ScannerObject.ConfigName.Trim();
            // Empty words are skipped, because IndexOf finds an empty string in every name.
            return ExceptionNamesForConfigName.Any(word => word.Length > 0 && name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// True when the scanner reads a 2D programming barcode (PDF417 or Data Matrix), named
        /// in the barcode type's id or title.
        /// </summary>
        public bool Is2DBarcodeTypeSupported(Scanner ScannerObject)
        {
            try
            {
                // The checks are case-insensitive through ToUpperInvariant, so a title of "Data
                // Matrix" matches on "MATRIX"; null ids and titles are skipped.
                return ScannerObject != null && ScannerObject.SupportedProgrammingBarcodeTypes.Any(type =>
                    new[] { type.BarcodeID, type.BarcodeTitle }.Any(text => text != null &&
                        (text.ToUpperInvariant().Contains("2D") || text.ToUpperInvariant().Contains("PDF") || text.ToUpperInvariant().Contains("MATRIX"))));
            }
            catch (KeyNotFoundException)
            {
                // No programming capability at all.
                return false;
            }
        }

        /// <summary>Driver license parsing back to the plug-in's default rules and enable value.</summary>
        public void ResetToDefaults(DLParsingParaCat ParaCat)
        {
            // A null or unsupported category is left untouched.
            if (ParaCat == null || !ParaCat.IsSupported)
                return;
            // Defaults are applied first and driver license parsing is then disabled, so the
            // category always ends disabled whatever the defaults set.
            DLParsingCodec.SetToDefault(ParaCat);
            ParaCat.DisableDL();
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.ResetToDefault));
        }

        /// <summary>
        /// Gives each parameter its description from the PRG definitions: the one listed for the
        /// family (product attribute), else the one for all products.
        /// </summary>
        public void SetParameterDescriptions(ref Scanner ScannerObject, string Family)
        {
            // The definitions are loaded once and cached in ParameterDictionary; if the load
            // returns null, it is tried again on the next call.
            if (ParameterDictionary == null)
                ParameterDictionary = PRGDefMachine.GetParaDict();
            if (ParameterDictionary == null || ScannerObject == null)
                return;
            foreach (Parameter parameter in ScannerObject.RawParameterDictionary.Values)
            {
                int id;
                List<PRGDescription> descriptions;
                // Parameters whose ID is not numeric, or has no definitions, keep their current
                // description.
                if (!int.TryParse(parameter.ID, out id) || !ParameterDictionary.TryGetValue(id, out descriptions))
                    continue;
                // Supported models are a comma-separated list, matched after trimming and without
                // regard to case: "A, B" matches family "b". A definition with an empty list is
                // the fallback for every family.
                PRGDescription description = descriptions.FirstOrDefault(d => d.GetSupportedModels().Split(',').Any(m => string.Equals(m.Trim(), Family, StringComparison.OrdinalIgnoreCase)))
                    ?? descriptions.FirstOrDefault(d => d.GetSupportedModels() == string.Empty);
                // If neither a family match nor a fallback exists, PRGDefinition keeps its
                // previous value.
                if (description != null)
                    parameter.PRGDefinition = description.GetDescription();
            }
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.ParaDescription) + Family);
        }

        /// <summary>A temp configuration file holding only the scanner's IMAGING settings; its path, "" on failure.</summary>
        public string SaveScannerConfigurationImageSettings(Scanner ScannerObject)
        {
            // The full dictionary is saved here so that the finally block can put it back; a null
            // scanner throws before the try.
            Dictionary<string, Parameter> all = ScannerObject.RawParameterDictionary;
            try
            {
                // Without an IMAGING group, the full parameter set is saved unchanged.
                if (ScannerObject.RawParameterGroups.ContainsKey("IMAGING"))
                    ScannerObject.RawParameterDictionary = ScannerObject.RawParameterGroups["IMAGING"].Parameters.GroupBy(p => p.ID).ToDictionary(g => g.Key, g => g.First());
                return SaveScannerConfiguration(ScannerObject, EConfigurationProtocols.TempFile);
            }
            finally
            {
                // The original dictionary is restored even when the save throws, so the scanner
                // object is left as it was after this call.
                ScannerObject.RawParameterDictionary = all;
            }
        }

        /// <summary>SPCI scanners report their firmware only: the configuration's plug-in must be made for it.</summary>
        public ConfigurationCompatibilities SPCIScannerCompatibility(SPCIScanner Scanner, Scanner Configuration)
        {
            // Missing input is INCOMPATIBLE, not an error.
            if (Scanner == null || Configuration == null || Configuration.Plugin == null)
                return ConfigurationCompatibilities.INCOMPATIBLE;
            // A matching plug-in key is accepted without comparing firmware.
            if (Scanner.PlugIn != null && Scanner.PlugIn.Key == Configuration.Plugin.Key)
                return ConfigurationCompatibilities.FULLY_COMPATIBLE;
            // Otherwise the firmware decides: equal is full, a different major version or
            // unreadable firmware is incompatible, and any other comparison result is partial.
            switch (CompareFirmware(Scanner.Firmware, Configuration.Plugin.Firmware))
            {
                case FirmwareCompareReturnCodes.EQUAL:
                    return ConfigurationCompatibilities.FULLY_COMPATIBLE;
                case FirmwareCompareReturnCodes.MajorVersionsDifferent:
                case FirmwareCompareReturnCodes.InvalidFirmware:
                    return ConfigurationCompatibilities.INCOMPATIBLE;
                default:
                    return ConfigurationCompatibilities.PARTIAL_COMPATIBLE;
            }
        }

        /// <summary>The configuration file sent to an SPCI scanner (temp file path, "" on failure).</summary>
        public string SaveSPCIScannerConfiguration(Scanner ScannerObject)
        {
            // Same as the temp file save except for the protocol, which produces the SPCI form of
            // the configuration.
            return SaveScannerConfiguration(ScannerObject, EConfigurationProtocols.RS232_SPCI);
        }

        /// <summary>The local plug-ins with a version for the SPCI scanner's firmware.</summary>
        public List<ScannerPlugIn> GetSPCIPluginList(SPCIScanner Scanner)
        {
            // This empty list is also what the method returns when the query below throws.
            List<ScannerPlugIn> plugins = new List<ScannerPlugIn>();
            try
            {
                if (Scanner == null)
                    return plugins;
                // Null plug-in families are skipped, the families are flattened into their
                // plug-ins, and a plug-in is kept when any of its versions has firmware that
                // SameFirmware matches.
                plugins = pluginManager.GetLocalPluginList().Where(f => f != null).SelectMany(f => f.ScannerPlugInList)
                    .Where(p => p.ScannerPlugInVersionList.Values.Any(v => SameFirmware(v.Firmware, Scanner.Firmware))).ToList();
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetSPCIPluginList) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
            return plugins;
        }

        /// <summary>Whether the configuration file sets itself as the scanner's custom defaults (config option CustomDefaults = 1).</summary>
        public IOReturnCodes IsCustomConfiguration(string FileName, out bool IsCustom)
        {
            // IsCustom is false on every path that does not reach the final check.
            IsCustom = false;
            // Null, empty and missing paths all give FILE_NOT_FOUND.
            if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
                return IOReturnCodes.FILE_NOT_FOUND;
            // A file that cannot be read as a scanner configuration, or that has no options, gives
            // INVALID_FILE and is logged.
            Scanner scanner = GetScanner(FileName, false);
            if (scanner == null || scanner.ConfigOptionsDictionary == null)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.IsCustomConfiguration) + FileName);
                return IOReturnCodes.INVALID_FILE;
            }
            Parameter option;
            // Only the exact value "1" counts; a missing option or any other value leaves IsCustom
            // false and still returns Ok.
            IsCustom = scanner.ConfigOptionsDictionary.TryGetValue("CustomDefaults", out option) && option.CurrentValue.Value == "1";
            return IOReturnCodes.Ok;
        }

        #endregion
    }
}
