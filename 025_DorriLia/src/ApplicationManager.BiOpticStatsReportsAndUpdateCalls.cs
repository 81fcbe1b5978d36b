/*
 * Builds the print, preview and save flow for the bi-optic, statistics and flash-drive checklist
 * reports, and drives the web service that checks for, downloads and installs application and
 * plug-in updates. Each report's Initialize method fills the shared NGPrint dialog object from
 * stored preferences and hands scanner data to a report object held by the class. The Refresh and
 * Print methods then copy the dialog's layout back into that same report object before it renders
 * or prints, so Initialize must run first. The update methods configure the WebServiceManager
 * singleton, then start worker threads or delegate to download, install and cancel helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MeltaLor;
using NLog;

using System.Windows.Documents;
using System.Windows;
using NGVendor;
using NGWebServiceManager;



namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region Bi-Optic Report
        /// <summary>
        /// Prepares the bi-optic report for the print dialog: it resets the report object, loads
        /// layout preferences into PrintObject, and passes the scanner's details to
        /// BiOpticReportObj. It returns true on success and false on any exception, so callers see
        /// only a bool.
        /// </summary>
        public Boolean InitializeBiOpticReportPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject)
        {
            try
            {
                // The report object is reset before its resource info is read, so the values set
                // below apply to a fresh report.
                BiOpticReportObj.InitBiOpticReport();
                EvraLin.ResourceInfo resInfo = this.BiOpticReportObj.GetResourceInfo();
                // Resource info is read from the report, changed, and written back by
                // SetResourceInfo further down; edits made after that call would not reach the
                // report.
                resInfo.Hyperlink = GetManager()._AppResource.GetSettingNode(@"/appconfig/settings/reporter/hyperlink");
                // PageSizeList is only appended to and never cleared, so calling this twice on the
                // same PrintObject lists each paper size twice.
                foreach (KeyValuePair<string, EvraLin.PaperType> paperType in BiOpticReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(paperType.Value.PaperName);
                }

                int orientation = 0;
                // TryParse sets orientation to 0 when the preference is missing or not a number,
                // so the dialog falls back to portrait.
                int.TryParse(GetManager().Resources.PreferenceGet("100105"), out orientation);
                if (orientation == 1) //landscape
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                double leftMargin = 100;
                double rightMargin = 100;
                double topMargin = 100;
                double bottomMargin = 100;
                // Preferences hold margins scaled by 100 and the dialog holds them unscaled, so a
                // stored 125 becomes 1.25. A missing or unparseable value makes TryParse write 0,
                // which gives a zero margin.
                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out leftMargin);
                PrintObject.LeftMargin = (double)leftMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out rightMargin);
                PrintObject.RightMargin = (double)rightMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out topMargin);
                PrintObject.TopMargin = (double)topMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out bottomMargin);
                PrintObject.BottomMargin = (double)bottomMargin / 100;

                byte paperIndex = 0;
                // A byte only parses values from 0 to 255, so anything else (negative, larger or
                // non-numeric) selects the first paper size.
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out paperIndex);
                PrintObject.PageSizeListIndex = paperIndex;

                resInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                BiOpticReportObj.SetResourceInfo(resInfo);

                // The report info is built from a fresh object each time, so no field from an
                // earlier scanner carries over.
                EvraLin.BiOpticReportInfo BiOpticRptInfoObj = new EvraLin.BiOpticReportInfo();

                BiOpticRptInfoObj.ScannerName = ScannerObj.Family;
                BiOpticRptInfoObj.SerialNumber = ScannerObj.Plugin.FullName;
                BiOpticRptInfoObj.ConfigFileName = ScannerObj.ConfigName;
                BiOpticRptInfoObj.FileVersion = ScannerObj.ConfigFileVersion;
                // The print date uses the current culture's default date-time format.
                BiOpticRptInfoObj.FilePrintDate = DateTime.Now.ToString();
                // The modified date is formatted with the current culture's month abbreviation, a
                // two-digit day and a two-digit year.
                BiOpticRptInfoObj.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                BiOpticRptInfoObj.ScannerBitmap = ScannerObj.Plugin.Picture;
                BiOpticRptInfoObj.FirmwareVersion = ScannerObj.Plugin.Revision;
                // Only the file-name part of the configuration path goes on the report, with the
                // folders removed.
                BiOpticRptInfoObj.WindowsFileName = System.IO.Path.GetFileName(ScannerObj.ConfigFileName);
                BiOpticRptInfoObj.PlugInName = ScannerObj.Plugin.FullName;
                BiOpticRptInfoObj.Notes = ScannerObj.Notes;
                // To get a Footer Bitmap Object
                BiOpticRptInfoObj.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                //Set BiOptic Report Info
                BiOpticReportObj.SetBiOpticReportInfo(BiOpticRptInfoObj);
                // Scanner parameters go to the report after the header info, so the report holds
                // both before any Refresh renders it.
                BiOpticReportObj.SetParamInfo(ScannerObj);

                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.InitializeBiOpticReportPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Initialize_BiOpticReportPrintDialo);
                return true;
            }
            catch (Exception ex)
            {
                // Errors go to both the reporter's own log and NLog. The method then returns false
                // and does not rethrow.
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.InitializeBiOpticReportPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Re-renders the bi-optic report preview from whatever layout the user has set in the
        /// dialog. It relies on Initialize having already loaded the scanner data into
        /// BiOpticReportObj.
        /// </summary>
        public Boolean RefreshBiOpticReportPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject)
        {
            try
            {
                // Dialog margins are scaled back by 100 and truncated to int, so 1.25 becomes 125.
                // This is the inverse of the division in the Initialize method.
                BiOpticReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                BiOpticReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                BiOpticReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                BiOpticReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                // Landscape maps to 1 and portrait to 0, the same encoding the stored orientation
                // preference uses.
                BiOpticReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                BiOpticReportObj.PaperSizeIndex = PrintObject.PageSizeListIndex;
                // The old document is cleared first, so if generation throws, the dialog is left
                // with no document rather than a stale one.
                PrintObject.Document = null;
                PrintObject.Document = BiOpticReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.RefreshBiOpticReportPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.BiOpticReportUISettings);

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.RefreshBiOpticReportPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the bi-optic report as RTF to fileName. Failures are logged and swallowed, so the
        /// caller cannot tell whether the file was written.
        /// </summary>
        public void SaveBiOpticReport(string fileName)
        {
            try
            {
                BiOpticReportObj.SaveRTFReport(fileName);
                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.SaveBiOpticReport) +
                    DorriLia.Properties.DorriLiaRes.Save_BiOpticReport);
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.SaveBiOpticReport) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
            }

        }

        /// <summary>
        /// Prints the bi-optic report. With a null PrintObject, the report prints using the layout
        /// it last held from an earlier Refresh or Print.
        /// </summary>
        public void PrintBiOpticReport(ref NGPrint PrintObject)
        {
            if (PrintObject != null)
            {
                BiOpticReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                BiOpticReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                BiOpticReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                BiOpticReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                BiOpticReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                BiOpticReportObj.PaperSizeIndex = PrintObject.PageSizeListIndex;
            }
            BiOpticReportObj.PrintReport();
        }
        #endregion Bi-Optic Report

        #region Statistics Printing
        /// <summary>
        /// This uses the statistics report object, so it prints the statistics report with these
        /// layout settings.
        /// </summary>
        public void PrintStatsReport(ref NGPrint PrintObject)
        {
            // The layout is copied only when a dialog object exists. Otherwise StatisticsReportObj
            // keeps its previous margins, orientation and paper size.
            if (PrintObject != null)
            {
                StatisticsReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                StatisticsReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                StatisticsReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                StatisticsReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                StatisticsReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                StatisticsReportObj.PaperSizeIndex = PrintObject.PageSizeListIndex;
            }
            StatisticsReportObj.PrintReport();
        }

        /// <summary>
        /// Prepares the flash-drive checklist print dialog. It sets up the defaults barcode report
        /// with QR codes, fills the dialog's barcode size list and page layout from preferences,
        /// and returns false on any exception.
        /// </summary>
        public Boolean InitializeBiopticFlashDriveChecklistPrintDialog(ref NGPrint PrintObject)
        {
            try
            {
                // The barcode type is chosen before the report is initialised.
                SingleBarcodeReportType = EvraLin.BarcodeTypes.QRCode;
                DefaultsBarcodeReportObj.InitSingleBarcodeReport();
                // Resource info starts as a new object and is filled by LoadReportResources
                // through the ref parameter for the checklist report type.
                EvraLin.ResourceInfo resInfo = new EvraLin.ResourceInfo();
                DefaultsBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.FlashDriveChecklist, ref resInfo);
                resInfo.Hyperlink = GetManager()._AppResource.GetSettingNode(@"/appconfig/settings/reporter/hyperlink");

                resInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                DefaultsBarcodeReportObj.SetResourceInfo(resInfo);

                // Copies the settings from Defaults page to the Print Dialog
                PrintObject.BarcodeLayoutCaptions = DefaultsBarcodeReportObj.IncludeCaptions;

                EvraLin.BarcodeGenerator barcodeGenObj = new EvraLin.BarcodeGenerator();
                // The format dictionary is read by the string keys "0", "1", … up to Count - 1. A
                // missing key throws KeyNotFoundException, which the catch below turns into a
                // false result.
                Dictionary<string, object> formatDict = DefaultsBarcodeReportObj.GetBarcodeFormats();

                for (int i = 0; i < formatDict.Count; i++)
                {
                    PrintObject.MilSizeList.Add(((EvraLin.milSizeInfo)formatDict[i.ToString()]).desc);
                }
                // The first barcode size is always preselected, whatever was chosen before.
                PrintObject.MilSizeListIndex = 0;

                foreach (KeyValuePair<string, EvraLin.PaperType> paperType in DefaultsBarcodeReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(paperType.Value.PaperName);
                }

                // Orientation, margins and paper size use the same preference parsing as the
                // bi-optic dialog, including the fallback to 0 on bad input.
                int orientation = 0;
                int.TryParse(GetManager().Resources.PreferenceGet("100105"), out orientation);
                if (orientation == 1) //landscape
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                double leftMargin = 100;
                double rightMargin = 100;
                double topMargin = 100;
                double bottomMargin = 100;
                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out leftMargin);
                PrintObject.LeftMargin = (double)leftMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out rightMargin);
                PrintObject.RightMargin = (double)rightMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out topMargin);
                PrintObject.TopMargin = (double)topMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out bottomMargin);
                PrintObject.BottomMargin = (double)bottomMargin / 100;

                // Out-of-range or non-numeric paper preferences fall back to index 0.
                byte paperIndex = 0;
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out paperIndex);
                PrintObject.PageSizeListIndex = paperIndex;
                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.InitializeBiopticFlashDriveChecklistPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.InitializesBiopticFlashDriveChecklistReportPrintDialog);
                return true;
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.InitializeBiopticFlashDriveChecklistPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the checklist preview as a document sequence from SingleBarcodeReportObj and
        /// returns false if generation throws.
        /// </summary>
        public Boolean RefreshBiopticFlashDriveChecklistPrintDialog(ref NGPrint PrintObject)
        {
            try
            {

                /* Generate the Barcode report to be displayed in WPF viewer */
                PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadFixedReportReport(GlobalEnumerations.ReportTypes.FlashDriveChecklist);
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshBiopticFlashDriveChecklistPrintDialog) +
                   DorriLia.Properties.DorriLiaRes.Refresh_BiopticFlashDriveChecklistPrintDialog);
                return true;
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.RefreshBiopticFlashDriveChecklistPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }
        #endregion Statistics Printing

        #region Statistics Report
        /// <summary>
        /// Prepares the statistics report dialog. It loads layout preferences into PrintObject and
        /// copies the scanner identity, timestamps and collected statistics from statDataObj into
        /// StatisticsReportObj. Returns true on success, false on any exception.
        /// </summary>
        public Boolean InitializeStatisticsReportPrintDialog(StatisticsReportData statDataObj, ref NGPrint PrintObject)
        {
            try
            {
                // The report is reset before its resource info is read and changed, matching the
                // bi-optic flow.
                StatisticsReportObj.InitStatisticsReport();
                EvraLin.ResourceInfo resInfo = this.StatisticsReportObj.GetResourceInfo();
                resInfo.Hyperlink = GetManager()._AppResource.GetSettingNode(@"/appconfig/settings/reporter/hyperlink");

                foreach (KeyValuePair<string, EvraLin.PaperType> paperType in StatisticsReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(paperType.Value.PaperName);
                }

                int orientation = 0;
                int.TryParse(GetManager().Resources.PreferenceGet("100105"), out orientation);
                if (orientation == 1) //landscape
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                double leftMargin = 100;
                double rightMargin = 100;
                double topMargin = 100;
                double bottomMargin = 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out leftMargin);
                PrintObject.LeftMargin = (double)leftMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out rightMargin);
                PrintObject.RightMargin = (double)rightMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out topMargin);
                PrintObject.TopMargin = (double)topMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out bottomMargin);
                PrintObject.BottomMargin = (double)bottomMargin / 100;

                byte paperIndex = 0;
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out paperIndex);
                PrintObject.PageSizeListIndex = paperIndex;

                resInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                StatisticsReportObj.SetResourceInfo(resInfo);

                EvraLin.StatisticsReportInfo statsInfo = new EvraLin.StatisticsReportInfo();

                // statDataObj.StatScanner and its Plugin must be non-null; otherwise the
                // NullReferenceException is caught and the method returns false.
                statsInfo.ScannerName = statDataObj.StatScanner.Model;
                statsInfo.SerialNumber = statDataObj.StatScanner.SerialNumber;

                // The scanner name and the model number both take the scanner's Model value.
                statsInfo.ModelNumber = statDataObj.StatScanner.Model;
                statsInfo.Firmware = statDataObj.StatScanner.FirmwareDisplayName;
                statsInfo.DateOfManu = statDataObj.StatScanner.DateOfManu;
                statsInfo.TimeStamp = statDataObj.TimeStamp;
                statsInfo.IsFullReport = statDataObj.PrintFullReport;
                statsInfo.SlowestDecDataforPrint = statDataObj.SlowestDecDataforPrint;
                statsInfo.IsHGDataAvailable = statDataObj.IsHGDataAvailable;

                statsInfo.ScannerBitmap = statDataObj.StatScanner.Plugin.Picture;
                statsInfo.FirmwareVersion = statDataObj.StatScanner.Plugin.Revision;
                // A null or empty file name gives an empty WindowsFileName, which avoids passing
                // null to Path.GetFileName. Otherwise only the file-name part of the path is kept.
                if (statDataObj.StatScanner.Filename == "" || statDataObj.StatScanner.Filename == null)
                {
                    statsInfo.WindowsFileName = "";
                }
                else
                {
                    statsInfo.WindowsFileName = System.IO.Path.GetFileName(statDataObj.StatScanner.Filename);
                }

                statsInfo.PlugInName = statDataObj.StatScanner.Plugin.FullName;
                statsInfo.Notes = statDataObj.StatScanner.Notes;
                // The statistics data and the list passed here are whatever statDataObj holds at
                // this moment.
                statsInfo.StatData = statDataObj.StatData;
                statsInfo.SinglePrintActualHeight = statDataObj.SinglePrintActualHeight;
                statsInfo.ExpList = statDataObj.ExpList;

                // To get a Footer Bitmap Object
                statsInfo.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                //Set Statistics Report Info
                StatisticsReportObj.SetStatisticsInfo(statsInfo);

                // Scanner parameters are set after the statistics info, so both are in place
                // before Refresh generates the document.
                StatisticsReportObj.SetParamInfo(statDataObj.StatScanner);

                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.InitializeStatisticsReportPrintDialog)
                    + DorriLia.Properties.DorriLiaRes.Initialize_StatisticsReportPrintDialog);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.InitializeStatisticsReportPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
        }

        /// <summary>
        /// Re-renders the statistics preview for statData.StatScanner, using the layout currently
        /// in the dialog scaled back to hundredths.
        /// </summary>
        public Boolean RefreshStatisticsReportPrintDialog(StatisticsReportData statData, ref NGPrint PrintObject)
        {
            try
            {
                StatisticsReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                StatisticsReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                StatisticsReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                StatisticsReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                StatisticsReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                StatisticsReportObj.PaperSizeIndex = PrintObject.PageSizeListIndex;
                // Clearing first means a failed generation leaves the dialog without a document
                // instead of showing the previous one.
                PrintObject.Document = null;
                PrintObject.Document = StatisticsReportObj.GenerateStatFixedDocumentReport(statData.StatScanner);
                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.RefreshStatisticsReportPrintDialog)
                    + DorriLia.Properties.DorriLiaRes.GenerateUpdatedStatisticsReportBasedOnUISettings);
                return true;
            }
            catch (Exception ex)
            {
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.RefreshStatisticsReportPrintDialog) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves the statistics report as XPS. Errors are logged and not rethrown, so the caller
        /// gets no failure signal.
        /// </summary>
        public void SaveStatisticsReport(string fileName)
        {
            try
            {
                StatisticsReportObj.SaveXPSReport(fileName);
                logger.Info(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.SaveStatisticsReport)
                    + DorriLia.Properties.DorriLiaRes.SavesStatisticsReport);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name,
                    DorriLia.Properties.DorriLiaRes.SaveStatisticsReport) +
                    DorriLia.Properties.DorriLiaRes.Exception +
                    DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Prints the statistics report, copying the dialog's layout first when a dialog object is
        /// supplied; otherwise the report's last layout is used.
        /// </summary>
        public void PrintStatisticsReport(ref NGPrint PrintObject)
        {
            if (PrintObject != null)
            {
                StatisticsReportObj.PageOrientation = (PrintObject.Landscape) ? 1 : 0;
                StatisticsReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                StatisticsReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                StatisticsReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                StatisticsReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                StatisticsReportObj.PaperSizeIndex = PrintObject.PageSizeListIndex;
            }
            StatisticsReportObj.PrintReport();
        }
        #endregion


        #region New Implementation of App Updates (V3.2.0)
        /// <summary>
        /// Sets up the update service from the stored URL and credentials, points the manifest path
        /// at the updates folder, clears all update states, and returns whether the service
        /// answered the availability check.
        /// </summary>
        public bool InitAppUpdateService()
        {
            // The web service must be configured before the health check, because
            // CheckWebServiceHealth queries the same singleton set up here.
            InitWebService(Resources.GetSettingNode("preference/web-service/url"), Resources.GetSettingNode("preference/web-service/username"),
                Resources.GetSettingNode("preference/web-service/password"), NGVendor.Paths.Temp);
            // The manifest path is built from the updates folder with a fixed file name, so every
            // check uses the same file.
            APP_UPDATE_MANIFEST_FILE = NGVendor.Paths.ApplicationUpdates + "\\AppUpdateManifest.xml";
            // States are reset on each initialisation, so a new session does not inherit progress
            // from an earlier one.
            state.ResetAllStates();
            return CheckWebServiceHealth();
        }

        /// <summary>
        /// Runs the manifest-based update check on the calling thread and returns its result
        /// directly.
        /// </summary>
        public WebUpdates CheckForAllUpdates()
        {
            return CheckForUpdates(GlobalEnumerations.WebUpdateFileTypes.Manifest);
        }

        /// <summary>
        /// Runs the same manifest check on a new thread. The enum value is boxed into the thread's
        /// start argument and unboxed in CheckForUpdatesForAsyncCalls.
        /// </summary>
        public void CheckForAllUpdatesAsync()
        {
            // The thread is a foreground thread by default, so it keeps the process alive until
            // the check finishes.
            System.Threading.Thread chkForUpdThreadObj = new System.Threading.Thread(CheckForUpdatesForAsyncCalls);
            chkForUpdThreadObj.Start(GlobalEnumerations.WebUpdateFileTypes.Manifest);
        }

        /// <summary>
        /// Starts an application-only update check on a new thread; no result is returned to the
        /// caller.
        /// </summary>
        public void CheckForApplicationUpdatesAsync()
        {
            System.Threading.Thread chkForUpdThreadObj = new System.Threading.Thread(CheckForUpdatesForAsyncCalls);
            chkForUpdThreadObj.Start(GlobalEnumerations.WebUpdateFileTypes.Application);
        }

        /// <summary>
        /// Starts a plug-in-only update check on a new thread; no result is returned to the caller.
        /// </summary>
        public void CheckForNewAndUpdatedPlugInsAsync()
        {
            System.Threading.Thread chkForUpdThreadObj = new System.Threading.Thread(CheckForUpdatesForAsyncCalls);
            chkForUpdThreadObj.Start(GlobalEnumerations.WebUpdateFileTypes.Plugin);
        }

        /// <summary>
        /// Queries for plug-in updates that match one scanner family. The query dictionary goes to
        /// the worker thread as its start argument.
        /// </summary>
        public void CheckPlugInsUpdatesForScnFamilyAsync(string scannerFamily)
        {
            // A new dictionary is built per call, so concurrent queries never share query fields.
            System.Collections.Generic.Dictionary<PlugInQueryField, string> pluginParamObj = new System.Collections.Generic.Dictionary<PlugInQueryField, string>();
            pluginParamObj.Add(PlugInQueryField.FAMILY, scannerFamily);
            System.Threading.Thread chkForUpdThreadObj = new System.Threading.Thread(CheckPlugInsUpdatesByQueryForAsyncCalls);
            chkForUpdThreadObj.Start(pluginParamObj);
        }

        /// <summary>
        /// Queries plug-in updates by scanner model only.
        /// </summary>
        public void CheckPlugInsUpdatesForScnModelAsync(string scannerModel)
        {
            System.Collections.Generic.Dictionary<PlugInQueryField, string> pluginParamObj = new System.Collections.Generic.Dictionary<PlugInQueryField, string>();
            pluginParamObj.Add(PlugInQueryField.MODEL, scannerModel);
            System.Threading.Thread chkForUpdThreadObj = new System.Threading.Thread(CheckPlugInsUpdatesByQueryForAsyncCalls);
            chkForUpdThreadObj.Start(pluginParamObj);
        }

        /// <summary>
        /// Queries plug-in updates that match both model and firmware; both fields go into one
        /// query dictionary.
        /// </summary>
        public void CheckPlugInsUpdatesForScnFirmwareAsync(string scannerModel, string scannerFirmware)
        {
            System.Collections.Generic.Dictionary<PlugInQueryField, string> pluginParamObj = new System.Collections.Generic.Dictionary<PlugInQueryField, string>();
            pluginParamObj.Add(PlugInQueryField.MODEL, scannerModel);
            pluginParamObj.Add(PlugInQueryField.FIRMWARE, scannerFirmware);
            System.Threading.Thread chkForUpdThreadObj = new System.Threading.Thread(CheckPlugInsUpdatesByQueryForAsyncCalls);
            chkForUpdThreadObj.Start(pluginParamObj);
        }

        /// <summary>
        /// Wraps the plug-in list in a new WebUpdates object with only NewPlugins set, and starts
        /// the download with file type None.
        /// </summary>
        public void DownloadPlugInsAsync(List<ScannerPlugInVersion> pluginList)
        {
            WebUpdates webUpdatesObj = new WebUpdates();
            webUpdatesObj.NewPlugins = pluginList;
            DownloadUpdatesAsync(webUpdatesObj, GlobalEnumerations.WebUpdateFileTypes.None);
        }

        /// <summary>
        /// Wraps the application list in a WebUpdates object with only ApplicationUpdates set, and
        /// downloads with file type Application.
        /// </summary>
        public void DownloadAppUpdatesAsync(List<ApplicationUpdate> appUpdateList)
        {
            WebUpdates webUpdatesObj = new WebUpdates();
            webUpdatesObj.ApplicationUpdates = appUpdateList;
            DownloadUpdatesAsync(webUpdatesObj, GlobalEnumerations.WebUpdateFileTypes.Application);
        }

        /// <summary>
        /// Starts installation of the given application updates, tagged as Application.
        /// </summary>
        public void InstallAppUpdatesAsync(List<ApplicationUpdate> appUpdateList)
        {
            InstallUpdatesAsync(appUpdateList, GlobalEnumerations.WebUpdateFileTypes.Application);
        }

        /// <summary>
        /// Starts installation of the given plug-ins, tagged as Plugin.
        /// </summary>
        public void InstallPlugInsAsync(List<ScannerPlugInVersion> pluginList)
        {
            InstallUpdatesAsync(pluginList, GlobalEnumerations.WebUpdateFileTypes.Plugin);
        }

        /// <summary>
        /// Stops every update stage in order: the pending web query, then downloads, then
        /// installation.
        /// </summary>
        public void CancelUpdateProcess()
        {
            CancelWebQuery();
            CancelWebDownloads();
            CancelInstallation();
        }

        /// <summary>
        /// Only sets a flag here; the restart itself happens wherever RestartOnApplicationExit is
        /// read when the application exits.
        /// </summary>
        public void RestartForAppComponentUpgrade()
        {
            RestartOnApplicationExit = true;
        }

        /// <summary>
        /// Writes the update check history to a text file in the temp folder and opens it in
        /// Notepad only if writing succeeded. Returns whether the report was generated.
        /// </summary>
        public bool ShowCheckForUpdatesActivityReport(ref WebUpdates updates)
        {
            bool isGenerated = GenerateCheckForUpdatesActivityReport(updates, NGVendor.Paths.Temp + @"\CheckForUpdateHistoryReport.txt");
            if (isGenerated)
            {
                // Process.Start returns without waiting, so this method returns while Notepad is
                // still open.
                System.Diagnostics.Process.Start("notepad.exe", NGVendor.Paths.Temp + @"\CheckForUpdateHistoryReport.txt");
            }
            return isGenerated;
        }

        /// <summary>
        /// Passes the call straight to the WebServiceManager singleton.
        /// </summary>
        public string GetHostLocation()
        {
            return WebServiceManager.GetWebServiceManager().GetHostLocation();
        }

        /// <summary>
        /// Estimates whether the drive that holds the application can fit the pending updates.
        /// NewPlugins, PluginUpdates and ApplicationUpdates must all be non-null, or AddRange and
        /// the size helpers can throw.
        /// </summary>
        public bool IsDiskSpaceAvailableForUpdates(WebUpdates updates)
        {
            bool isAvailFreeSpc = false;
            // Free space is measured on the root of the drive containing the startup folder, not
            // on the temp or updates folder.
            long hardDiskAvailableSpc = new System.IO.DriveInfo(new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath).Root.Name).AvailableFreeSpace;
            // New and updated plug-ins are combined into one list, so both count in the size and
            // the first-item extra below.
            List<ScannerPlugInVersion> newUpdates = new List<ScannerPlugInVersion>();
            newUpdates.AddRange(updates.NewPlugins);
            newUpdates.AddRange(updates.PluginUpdates);
            // Plug-ins are counted three times their total size. For example, with an application
            // total of 100 and a plug-in total of 50, this gives 100 + 150 = 250.
            long requiredSize = GetTotalAppUpdatesSize(updates.ApplicationUpdates) + (GetTotalPlugInsSize(newUpdates) * 3);
            if (newUpdates.Count > 0)
            {
                // When there is at least one plug-in, the first plug-in's size is added twice
                // more. With a first plug-in of 20, the example above rises to 250 + 40 = 290.
                requiredSize += newUpdates.First().Size * 2; //need space to upgrade plugins
            }
            // A 10% margin is added using integer division, so 290 becomes 290 + 2900 / 100 = 319.
            // A required size of 0 stays 0.
            requiredSize += requiredSize != 0 ? Math.Abs(requiredSize * 10 / 100) : 0;
            // The comparison is strict, so a required size exactly equal to the free space counts
            // as not enough.
            if (requiredSize < hardDiskAvailableSpc)
            {
                isAvailFreeSpc = true;
            }
            return isAvailFreeSpc;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Configures the WebServiceManager singleton's temp folder, URL and credentials, then
        /// wraps each handler method in a delegate of the manager's matching event-handler type and
        /// keeps it in a field.
        /// </summary>
        private void InitWebService(string url, string userName, string password, string tempFolder)
        {

            // The manager is a shared singleton, so these settings affect every other caller of
            // GetWebServiceManager.
            WebServiceManager webManager = WebServiceManager.GetWebServiceManager();
            webManager.TempDownloadFolder = tempFolder;
            webManager.SetServiceUrl(url);

            // Authentication runs after the URL is set, so it targets the newly set service.
            webManager.AuthenticateServer(userName, password);

            //initialize event handlers
            ws_WebServiceQueryStartedEvent = new WebServiceManager.WebServiceQueryStartedEventHandler(webServiceManager_WebServiceQueryStartedEvent);
            // Several plug-in list handlers share the PluginListAvailableEventHandler type, and
            // the two download handlers share DownLoadListEventHandler. Each is kept in its own
            // field so every query kind reaches its own handler.
            ws_AppUpdateManifestURLAvailableEvent = new WebServiceManager.URLAvailableEventHandler(webServiceManager_AppUpdateManifestURLAvailableEvent);
            ws_AllPluginsListAvailableEvent = new WebServiceManager.PluginListAvailableEventHandler(webServiceManager_AllPluginsListAvailableEvent);
            ws_PluginListByFamilyAvailableEvent = new WebServiceManager.PluginListAvailableEventHandler(webServiceManager_PluginListByFamilyAvailableEvent);
            ws_PluginListByModelAvailableEvent = new WebServiceManager.PluginListAvailableEventHandler(webServiceManager_PluginListByModelAvailableEvent);
            ws_PluginListByModelandFirmwareVersionAvailableEvent = new WebServiceManager.PluginListAvailableEventHandler(webServiceManager_PluginListByModelandFirmwareVersionAvailableEvent);
            ws_DownLoadListEvent = new WebServiceManager.DownLoadListEventHandler(webServiceManager_DownLoadListEvent);
            ws_AppUpdateManifestDownLoadEvent = new WebServiceManager.DownLoadListEventHandler(webServiceManager_AppUpdateManifestDownLoadEvent);
            ws_DownloadListProgressEvent = new WebServiceManager.DownloadListProgressEventHandler(webServiceManager_DownloadListProgressEvent);
            ws_LanguageListAvailableEvent = new WebServiceManager.LanguageListAvailableEventHandler(webServiceManager_LanguageListAvailableEvent);
            ws_ErrorEvent = new WebServiceManager.OnErrorEventHandler(webServiceManager_ErrorEvent);
        }

        /// <summary>
        /// Returns the service manager's availability answer, passing an empty first argument and
        /// the desktop system type from vendor info.
        /// </summary>
        public bool CheckWebServiceHealth()
        {
            return WebServiceManager.GetWebServiceManager().CheckServiceAvailability(string.Empty, VendorInfo.GetString(VendorInfo.StringKey.DesktopSystemType));
        }
        /// <summary>
        /// This function initiates the Updates Checking algorithm with the update type enumeration value 
        /// </summary>
        /// <param name="updateType">This is value of the UpdateType enum that has to be passed to CheckForUpdates (Manifest/Application/Plugin)</param>
        private void CheckForUpdatesForAsyncCalls(object updateType)
        {
            // The argument must be a boxed WebUpdateFileTypes value, as the async starters pass;
            // the cast throws if it is anything else.
            CheckForUpdates((GlobalEnumerations.WebUpdateFileTypes)updateType);
        }
        #endregion

    }//end of ApplicationManager class
}//end of DorriLia namespace
