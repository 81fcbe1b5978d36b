/*
 * Prepares, previews, prints and saves the summary, migration and SMS configuration reports, plus
 * a staging session report, by copying page setup between a MeltaLor.NGPrint dialog object and the
 * report objects held in this class's fields. The expected order is an Initialize method, which
 * fills the dialog from stored settings and loads report data, then a Refresh method each time
 * dialog values change, which rebuilds PrintObject.Document, then a Print or Save method. Margins
 * travel as hundredths: a stored "75" becomes 0.75 on the dialog and 75 again on the report.
 * Initialize and Refresh methods log any exception and return false, Save methods log and swallow
 * it, and Print methods do not catch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using MeltaLor;
using System.Xml.XPath;
using System.Xml.Serialization;
using NGVendor;
using VendorInfo = NGVendor.VendorInfo;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using EvraLin;
using NLog;
using NGStatistics;
using NGWebServiceManager;
using Microsoft.Win32;
namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, MeltaLor.IScannerDataProvider
    {  
        #region Summary Report Methods

       /// <summary>
       /// This method generates summary report preview during print operation
       /// </summary>
        public bool RefreshSummaryReportPrintDialog(MeltaLor.Scanner ScannerObj, ref MeltaLor.NGPrint PrintObject)
        {
            // Copies the dialog's current page setup onto SummaryReportObj and rebuilds the
            // preview; any exception in these steps is logged and becomes a false return, and the
            // caller keeps the dialog's values as they are.
            try
            {   
                //   Assigning the UI params in the paper setup area to the reports      
                SummaryReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);     
                // Each margin, like the left one above, is multiplied by 100 and cast to Int32,
                // which truncates toward zero: a dialog value of 0.75 gives 75, and 1.257 gives
                // 125.
                SummaryReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                SummaryReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                SummaryReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                // The dialog's Landscape flag is mapped to the integer value of the PaperType
                // orientation enum, which is the form the report object stores.
                SummaryReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                // PageSizeListIndex is a position in the list that
                // InitializeSummaryReportPrintDialog filled from GetPaperSizeList, so it is only
                // meaningful while the report's paper list keeps that same order.
                SummaryReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                //Update OnlyChangedParam to check only params ,
                if (SummaryReportObj.OnlyChangedParams != (PrintObject.BarcodeLayoutDefaultParameters))
                {
                    // The scanner buffers are refreshed and the parameter info rebuilt only when
                    // the dialog's default-parameters choice differs from the one the report last
                    // used. Repeated refreshes with an unchanged choice skip this work and reuse
                    // the existing parameter info.
                    SummaryReportObj.OnlyChangedParams=PrintObject.BarcodeLayoutDefaultParameters;
                    // Reset the HexBuffer Values.
                    GetManager().RefreshScannerHexBuffers(ScannerObj);
                    // SetParamInfo runs after RefreshScannerHexBuffers so that the parameter info
                    // is rebuilt from buffers that were refreshed just before.
                    SummaryReportObj.SetParamInfo(ScannerObj);
                }
                SummaryReportObj.OnlyChangedParams=PrintObject.BarcodeLayoutDefaultParameters;
                //Generate fixed document
                PrintObject.Document = null;
                // Document is cleared first, so if GenerateFixedDocumentReport throws, the dialog
                // is left with no document instead of the previous preview, and the catch below
                // returns false.
                PrintObject.Document = SummaryReportObj.GenerateFixedDocumentReport();

                // Logged only after the new document has been assigned, so this entry marks a
                // completed refresh.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.GenerateUpdatedSummaryReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                // The short message goes to the NLog logger, and the full exception text with
                // stack goes to ReporterUtil.LogError.
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            // Reached only when every step above completed without an exception.
            return true;
        }
        #endregion

        #region Migration Report Methods

        /// <summary>
        /// This method refreshes the migration report according to the print dialog parameters
        /// </summary>
        /// <param name="ScannerObj"></param>
        /// <param name="PrintObject"></param>
        /// <returns></returns>
        public bool RefreshMigrationReportPrintDialog(MeltaLor.Scanner ScannerObj, ref MeltaLor.NGPrint PrintObject)
        {
            // Runs the same steps as RefreshSummaryReportPrintDialog against migrationReportObj.
            // The migration report keeps its own margins, orientation, paper index and
            // OnlyChangedParams, separate from the summary report's.
            try
            {
                //   Assigning the UI params in the paper setup area to the reports      
                //Update OnlyChangedParam to check only params ,
                migrationReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);
                // Margins are truncated to whole hundredths exactly as in the summary refresh,
                // e.g. 0.5 gives 50.
                migrationReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                migrationReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                migrationReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                migrationReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                migrationReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                // As in the summary refresh, buffers and parameter info are rebuilt only when the
                // default-parameters choice changed since the last refresh of this report.
                if (migrationReportObj.OnlyChangedParams != (PrintObject.BarcodeLayoutDefaultParameters))
                {
                    migrationReportObj.OnlyChangedParams = PrintObject.BarcodeLayoutDefaultParameters;
                    // Reset the HexBuffer Values.
                    GetManager().RefreshScannerHexBuffers(ScannerObj);
                    // Parameter info is rebuilt after the buffer refresh so it reflects the
                    // refreshed values.
                    migrationReportObj.SetParamInfo(ScannerObj);
                }
                migrationReportObj.OnlyChangedParams = PrintObject.BarcodeLayoutDefaultParameters;
                //Generate fixed document
                PrintObject.Document = null;
                // The cleared Document stays null if generation throws.
                PrintObject.Document = migrationReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.GenerateUpdatedSummaryReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            // True means the preview document was regenerated from the current dialog values.
            return true;
        }

        #endregion

        #region SMS Report methods

        /// <summary>
        /// This method generates SMS report preview during print operation
        /// </summary>
        public bool RefreshSMSReportPrintDialog(MeltaLor.Scanner ScannerObj, ref MeltaLor.NGPrint PrintObject)
        {
            // Unlike the summary and migration refresh, no OnlyChangedParams comparison or scanner
            // buffer refresh happens here; only page setup is copied before the preview is
            // regenerated, and ScannerObj is not used.
            try
            {
                // Dialog margins are scaled by 100 and truncated to Int32, e.g. 0.25 gives 25.
                SMSReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);
                SMSReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                SMSReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                SMSReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                SMSReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                SMSReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                //Generate fixed document
                PrintObject.Document = null;
                // Clearing Document first means a failed generation leaves the dialog without a
                // stale preview.
                PrintObject.Document = SMSReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSMSReportPrintDialog) + DorriLia.Properties.DorriLiaRes.GenerateUpdatedSummaryReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSMSReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            // True means the SMS preview document was regenerated.
            return true;
        }
        #endregion

        #region SummaryPrinting Tools    
        /// <summary>
        /// This method lets us set up all parameters for setting up and showing the print dialog box
        /// </summary>
        /// <param name="ScannerObj"></param>
        /// <param name="PrintObject"></param>
        /// <param name="AddAsAttachment"></param>
        public bool InitializeSummaryReportPrintDialog(MeltaLor.Scanner ScannerObj, ref MeltaLor.NGPrint PrintObject, bool AddAsAttachment)
        {
            // Loads scanner-derived data into SummaryReportObj and fills PrintObject's paper list,
            // orientation, margins, paper size and parameter-layout choice from the scanner's
            // config options. Any failure outside the inner Synapse block, such as a missing
            // config option key or a null scanner member, is caught by the outer handler and
            // returns false.
            try
            {
                // Update the hexbuffer values based on the firmware values on the scanner
                // this is required in case the user read the firmware
                GetManager().RefreshScannerHexBuffers(ScannerObj);

                // A failure to load the Synapse metadata is logged here and does not stop the rest
                // of the report setup.
                try
                {
                    string SynapseMetaFilePath = NGVendor.Paths.ResourceFilePath + @"\Synapse\SynapseBufferMeta.xml";
                    // SynapseBufferData and SynapseMetaFileVersion are set through the
                    // EvraLin.ParamBarcodes type rather than a report instance, so the migration
                    // initializer writes the same shared values.
                    EvraLin.ParamBarcodes.SynapseBufferData = new NGSynapseCodec.SynapseCodec(SynapseMetaFilePath).MetaObject;
                    EvraLin.ParamBarcodes.SynapseMetaFileVersion = "1.0";
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSummaryReportPrintDialog) + SynapseMetaFilePath);
                }
                catch (Exception SynEx)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + DorriLia.Properties.DorriLiaRes.SynapseLoadError + SynEx.Message);
                    EvraLin.ReporterUtil.LogError("Synapse Load Error", SynEx);
                }

                // The report is initialized before its resource info is read and modified below,
                // so the changes apply to the freshly initialized report.
                SummaryReportObj.InitSummaryReport();
                #region Set Resource Info

                // set local resource info
                EvraLin.ResourceInfo ReportResourcesInfo = SummaryReportObj.GetResourceInfo();
                // set the address of custom support page to generated shortcut in the summary report
                ReportResourcesInfo.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");

                #endregion

                // The paper names are appended in the order GetPaperSizeList enumerates them, and
                // that order defines the index later stored in PageSizeListIndex.
                foreach (KeyValuePair<string, EvraLin.PaperType> item in SummaryReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(item.Value.PaperName);
                }

                //Set Landscape Value
                int printOrientation = 0;
                // Only a value that parses to 1 selects landscape; "0", any other number, empty or
                // non-numeric text all give portrait.
                int.TryParse(ScannerObj.ConfigOptionsDictionary["100105"].CurrentValue.Value, out printOrientation);
                if (printOrientation == 1)
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                // Set the Margins for the report
                double LeftMargin = 100;
                // Each stored margin is in hundredths of the dialog's unit.
                double RightMargin = 100;
                double BottomMargin = 100;
                double TopMargin = 100;

                // A stored "75" parses to 75 and becomes 0.75 on the dialog. When the text does
                // not parse, double.TryParse writes 0 into the out variable, so that margin
                // becomes 0.
                double.TryParse(ScannerObj.ConfigOptionsDictionary["100103"].CurrentValue.Value, out LeftMargin);          
                PrintObject.LeftMargin = (double)LeftMargin / 100;

                // Same conversion for the right margin, e.g. "50" becomes 0.5.
                double.TryParse(ScannerObj.ConfigOptionsDictionary["100104"].CurrentValue.Value,out RightMargin);            
                PrintObject.RightMargin = (double)RightMargin / 100;

                // Top margin uses config option "100101", converted the same way.
                double.TryParse(ScannerObj.ConfigOptionsDictionary["100101"].CurrentValue.Value, out TopMargin);            
                PrintObject.TopMargin = (double)TopMargin / 100;

                // Bottom margin uses config option "100102", converted the same way.
                double.TryParse(ScannerObj.ConfigOptionsDictionary["100102"].CurrentValue.Value, out BottomMargin);
                PrintObject.BottomMargin = (double)BottomMargin / 100;

                //Set the PageSize 
                
                byte paperSize;
                // byte.TryParse accepts only 0 to 255; text such as "300" or "abc" fails and
                // yields 0, which selects the first entry of the paper list.
                byte.TryParse(ScannerObj.ConfigOptionsDictionary["100100"].CurrentValue.Value, out paperSize);
                PrintObject.PageSizeListIndex = paperSize;
                //if not add as attachment and if we are using default settings then load back all changed parameters
                if (!AddAsAttachment)
                {
                    // This is an exact string comparison, so only "0" sets
                    // BarcodeLayoutAllParameters to true and any other value sets it false. When
                    // AddAsAttachment is true, the dialog's existing value is left untouched.
                    PrintObject.BarcodeLayoutAllParameters = ScannerObj.ConfigOptionsDictionary["100304"].CurrentValue.Value == "0" ? true : false;
                }
                // The logo is placed on the resource info before SetResourceInfo, so the report
                // receives it in the same call as the hyperlink.
                ReportResourcesInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");

                //Set the Resource Info
                SummaryReportObj.SetResourceInfo(ReportResourcesInfo);

                //Create the  Report data object
                EvraLin.SummaryReportInfo objSummaryReportInfo = new EvraLin.SummaryReportInfo();
                // The report header data is taken from the scanner object at this moment, so later
                // changes to the scanner need another initialization to appear.
                objSummaryReportInfo.ScannerName = ScannerObj.Family;
                objSummaryReportInfo.SerialNumber = ScannerObj.Plugin.FullName;
                objSummaryReportInfo.ConfigFileName = ScannerObj.ConfigName;
                objSummaryReportInfo.FileVersion = ScannerObj.ConfigFileVersion;
                // The print date uses DateTime's default string form for the current culture.
                objSummaryReportInfo.FilePrintDate = DateTime.Now.ToString();
                // "dd-MMM-yy" gives a two-digit day, the current culture's abbreviated month name
                // and a two-digit year, separated by hyphens.
                objSummaryReportInfo.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                objSummaryReportInfo.ScannerBitmap = ScannerObj.Plugin.Picture;
                objSummaryReportInfo.FirmwareVersion = ScannerObj.Plugin.Revision;
                // Path.GetFileName drops the directory part, so "dir\a.cfg" becomes "a.cfg".
                objSummaryReportInfo.WindowsFileName = Path.GetFileName(ScannerObj.ConfigFileName);
                objSummaryReportInfo.PlugInName = ScannerObj.Plugin.FullName;
                objSummaryReportInfo.Notes = ScannerObj.Notes;
                // The footer image comes from the same vendor image source as the print logo.
                objSummaryReportInfo.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                // Set it in the report object
                SummaryReportObj.SetSummaryInfo(objSummaryReportInfo);

                //Set the Param Info
                SummaryReportObj.SetParamInfo(ScannerObj);
                // SetParamInfo runs last, after the resource and summary info are in place, and
                // the success log follows it.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.InitializesSummaryReportPrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            // True means the dialog and SummaryReportObj were both filled; the Synapse load may
            // still have failed and been logged.
            return true;
        }


        /// <summary>
        /// This method lets us set up all parameters for setting up and showing the Migration print dialog box
        /// </summary>
        /// <param name="ScannerObj"></param>
        /// <param name="PrintObject"></param>
        /// <param name="AddAsAttachment"></param>
        /// <returns></returns>
        public bool InitializeMigrationReportPrintDialog(MeltaLor.Scanner ScannerObj, ref MeltaLor.NGPrint PrintObject, bool AddAsAttachment)
        {
            // Mirrors InitializeSummaryReportPrintDialog step for step, but fills
            // migrationReportObj and passes the header data to SetMigrationInfo. The same scanner
            // config option keys drive page setup, so both reports open with the same paper
            // settings.
            try
            {
                // Update the hexbuffer values based on the firmware values on the scanner
                // this is required in case the user read the firmware
                GetManager().RefreshScannerHexBuffers(ScannerObj);

                // A Synapse metadata load failure is logged and the migration report setup
                // continues.
                try
                {
                    string SynapseMetaFilePath = NGVendor.Paths.ResourceFilePath + @"\Synapse\SynapseBufferMeta.xml";
                    // Writes the same shared EvraLin.ParamBarcodes values as the summary
                    // initializer, so whichever runs last sets them.
                    EvraLin.ParamBarcodes.SynapseBufferData = new NGSynapseCodec.SynapseCodec(SynapseMetaFilePath).MetaObject;
                    EvraLin.ParamBarcodes.SynapseMetaFileVersion = "1.0";
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSummaryReportPrintDialog) + SynapseMetaFilePath);
                }
                catch (Exception SynEx)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSummaryReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + DorriLia.Properties.DorriLiaRes.SynapseLoadError + SynEx.Message);
                    EvraLin.ReporterUtil.LogError("Synapse Load Error", SynEx);
                }

                // Initializes the migration report before its resource info is read and changed.
                migrationReportObj.InitMigrationReport();
                #region Set Resource Info

                // set local resource info
                EvraLin.ResourceInfo ReportResourcesInfo = migrationReportObj.GetResourceInfo();
                // set the address of custom support page to generated shortcut in the reportSummary report
                ReportResourcesInfo.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");


                #endregion

                // Paper names are appended in enumeration order; that order gives meaning to
                // PageSizeListIndex.
                foreach (KeyValuePair<string, EvraLin.PaperType> item in migrationReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(item.Value.PaperName);
                }

                //Set Landscape Value
                int printOrientation = 0;
                // Only a parsed value of 1 gives landscape; anything else, including unparseable
                // text, gives portrait.
                int.TryParse(ScannerObj.ConfigOptionsDictionary["100105"].CurrentValue.Value, out printOrientation);
                if (printOrientation == 1)
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                // Set the Margins for the report
                double LeftMargin = 100;
                double RightMargin = 100;
                double BottomMargin = 100;
                double TopMargin = 100;

                // A stored "75" becomes 0.75; unparseable text makes TryParse write 0.
                double.TryParse(ScannerObj.ConfigOptionsDictionary["100103"].CurrentValue.Value, out LeftMargin);
                PrintObject.LeftMargin = (double)LeftMargin / 100;

                double.TryParse(ScannerObj.ConfigOptionsDictionary["100104"].CurrentValue.Value, out RightMargin);
                PrintObject.RightMargin = (double)RightMargin / 100;

                double.TryParse(ScannerObj.ConfigOptionsDictionary["100101"].CurrentValue.Value, out TopMargin);
                PrintObject.TopMargin = (double)TopMargin / 100;

                double.TryParse(ScannerObj.ConfigOptionsDictionary["100102"].CurrentValue.Value, out BottomMargin);
                PrintObject.BottomMargin = (double)BottomMargin / 100;

                //Set the PageSize 

                byte paperSize;
                // Values outside 0 to 255 or non-numeric text fail to parse and yield index 0.
                byte.TryParse(ScannerObj.ConfigOptionsDictionary["100100"].CurrentValue.Value, out paperSize);
                PrintObject.PageSizeListIndex = paperSize;
                //if not add as attachment and if we are using default settings then load back all changed parameters
                if (!AddAsAttachment)
                {
                    // Only the exact string "0" yields true; with AddAsAttachment true, the
                    // dialog's current value is kept.
                    PrintObject.BarcodeLayoutAllParameters = ScannerObj.ConfigOptionsDictionary["100304"].CurrentValue.Value == "0" ? true : false;
                }
                ReportResourcesInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");

                //Set the Resource Info
                migrationReportObj.SetResourceInfo(ReportResourcesInfo);

                //Create the  Report data object
                EvraLin.SummaryReportInfo objMigrationReportInfo = new EvraLin.SummaryReportInfo();
                // The migration report's header data uses the same SummaryReportInfo type and the
                // same scanner fields as the summary report.
                objMigrationReportInfo.ScannerName = ScannerObj.Family;
                objMigrationReportInfo.SerialNumber = ScannerObj.Plugin.FullName;
                objMigrationReportInfo.ConfigFileName = ScannerObj.ConfigName;
                objMigrationReportInfo.FileVersion = ScannerObj.ConfigFileVersion;
                objMigrationReportInfo.FilePrintDate = DateTime.Now.ToString();
                // Formatted as a two-digit day, the culture's abbreviated month name and a
                // two-digit year.
                objMigrationReportInfo.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                objMigrationReportInfo.ScannerBitmap = ScannerObj.Plugin.Picture;
                objMigrationReportInfo.FirmwareVersion = ScannerObj.Plugin.Revision;
                // Only the file name with its extension is kept, without the directory.
                objMigrationReportInfo.WindowsFileName = Path.GetFileName(ScannerObj.ConfigFileName);
                objMigrationReportInfo.PlugInName = ScannerObj.Plugin.FullName;
                objMigrationReportInfo.Notes = ScannerObj.Notes;
                objMigrationReportInfo.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                //Set it in the report object
                migrationReportObj.SetMigrationInfo(objMigrationReportInfo);

                //Set the Param Info
                migrationReportObj.SetParamInfo(ScannerObj);
                // Logged after parameter info is set, so it marks a completed initialization.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeMigrationReportPrintDialog) + DorriLia.Properties.DorriLiaRes.InitializeMigrationReportPrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeMigrationReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method initializes SMS reports print dialog
        /// </summary>
        public bool InitializeSMSReportPrintDialog(MeltaLor.Scanner ScannerObj, ref MeltaLor.NGPrint PrintObject)
        {
            // Reads page setup from the application preferences through PreferenceGet, using the
            // same keys as the other initializers, instead of the scanner's config options. It
            // does not refresh scanner buffers, load Synapse metadata or set
            // BarcodeLayoutAllParameters.
            try
            {
                // The SMS report is initialized before its resource info is fetched and changed.
                SMSReportObj.InitSMSReport();

                #region Set Resource Info
                EvraLin.ResourceInfo ReportResourcesInfo = SMSReportObj.GetResourceInfo();
                ReportResourcesInfo.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
                #endregion
                // Paper names are appended in the order GetPaperSizeList returns them, which
                // defines PageSizeListIndex.
                foreach (KeyValuePair<string, EvraLin.PaperType> item in SMSReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(item.Value.PaperName);
                }

                //Set Landscape Value
                int printOrientation = 0;
                // A preference that parses to 1 gives landscape; any other value, including a
                // missing or unparseable one, gives portrait.
                int.TryParse(GetManager().Resources.PreferenceGet("100105"), out printOrientation);
                if (printOrientation == 1)
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                // Set the Margins for the report
                double LeftMargin = 100;
                double RightMargin = 100;
                double BottomMargin = 100;
                double TopMargin = 100;

                // A preference of "75" becomes 0.75 on the dialog; text that fails to parse leaves
                // the margin at 0.
                double.TryParse(GetManager().Resources.PreferenceGet("100103"), out LeftMargin);
                PrintObject.LeftMargin = (double)LeftMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100104"), out RightMargin);
                PrintObject.RightMargin = (double)RightMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100101"), out TopMargin);
                PrintObject.TopMargin = (double)TopMargin / 100;

                double.TryParse(GetManager().Resources.PreferenceGet("100102"), out BottomMargin);
                PrintObject.BottomMargin = (double)BottomMargin / 100;

                //Set the PageSize 

                byte paperSize;
                // Preference text outside 0 to 255 or non-numeric fails to parse and selects index
                // 0.
                byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out paperSize);
                PrintObject.PageSizeListIndex = paperSize;
                ReportResourcesInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                //Set the Resource Info
                SMSReportObj.SetResourceInfo(ReportResourcesInfo);

                //Create the  Report data object
                EvraLin.SMSReportInfo SMSreportObj = new EvraLin.SMSReportInfo();
                // An SMSReportInfo is filled with the same scanner fields as the other reports and
                // then handed to SetSummaryInfo.
                SMSreportObj.ScannerName = ScannerObj.Family;
                SMSreportObj.SerialNumber = ScannerObj.Plugin.FullName;
                SMSreportObj.ConfigFileName = ScannerObj.ConfigName;
                SMSreportObj.FileVersion = ScannerObj.ConfigFileVersion;
                SMSreportObj.FilePrintDate = DateTime.Now.ToString();
                // Uses the same day, abbreviated month and two-digit year format as the other
                // reports.
                SMSreportObj.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                SMSreportObj.ScannerBitmap = ScannerObj.Plugin.Picture;
                SMSreportObj.FirmwareVersion = ScannerObj.Plugin.Revision;
                SMSreportObj.WindowsFileName = Path.GetFileName(ScannerObj.ConfigFileName);
                SMSreportObj.PlugInName = ScannerObj.Plugin.FullName;
                SMSreportObj.Notes = ScannerObj.Notes;
                SMSreportObj.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");
                // Set it in the report object
                SMSReportObj.SetSummaryInfo(SMSreportObj);

                //Set the Param Info
                SMSReportObj.SetParamInfo(ScannerObj);
                // Logged after parameter info is set, so it marks a completed SMS initialization.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSMSReportPrintDialog) + DorriLia.Properties.DorriLiaRes.InitializesSMSReportPrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSMSReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Print Method for Summary Report
        /// </summary>
        /// <param name="PrintObject"></param>
        public void PrintSummaryBarcodeReport(ref MeltaLor.NGPrint PrintObject)
        {
            // With a null PrintObject, printing still happens using whatever page setup the report
            // object kept from its last refresh or print.
            if (PrintObject != null)
            {
                SummaryReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                // Margins are scaled by 100 and truncated, so 0.75 prints as 75.
                SummaryReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);
                SummaryReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                SummaryReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                SummaryReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                SummaryReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            // Called whether or not PrintObject was supplied, and not inside a try, so any
            // exception from printing reaches the caller.
            SummaryReportObj.PrintReport();
        }
        /// <summary>
        /// Print Migration Report
        /// </summary>
        /// <param name="PrintObject"></param>
        public void PrintMigrationBarcodeReport(ref MeltaLor.NGPrint PrintObject)
        {
            // With a null PrintObject, the migration report prints with its previously stored page
            // setup.
            if (PrintObject != null)
            {
                migrationReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                migrationReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);
                migrationReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                migrationReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                migrationReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                migrationReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            // Any exception from printing is not caught here and propagates to the caller.
            migrationReportObj.PrintReport();
        }
       
        /// <summary>
        /// Execute the print command for SMS report.
        /// </summary>
        /// <param name="PrintObject"></param>
        public void PrintSMSBarcodeReport(ref MeltaLor.NGPrint PrintObject)
        {
            // With a null PrintObject, the SMS report prints with its previously stored page
            // setup.
            if (PrintObject != null)
            {
                SMSReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                SMSReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);
                SMSReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                SMSReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                SMSReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                SMSReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
            }
            // Called unconditionally and without a try, so printing errors propagate.
            SMSReportObj.PrintReport();
        }

        /// <summary>
        /// Writes the SMS report as RTF to fileName; an exception is logged and swallowed, so the
        /// caller gets no signal that the save failed.
        /// </summary>
        public void SaveSMSReport(string fileName)
        {
            try
            {
                // The log entry is written before saving, so it appears even when SaveRTFReport
                // then throws.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveSMSReport) + DorriLia.Properties.DorriLiaRes.SavesSMSReport);
                SMSReportObj.SaveRTFReport(fileName);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveSMSReport) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// SaveSummaryReport
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveSummaryReport(string fileName)
        {
            try
            {
                // Logged before the save runs, so its presence does not show the file was written.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveSummaryReport) + DorriLia.Properties.DorriLiaRes.SavesSummaryReport);
                SummaryReportObj.SaveRTFReport(fileName);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveSummaryReport) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// Save Migration report
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveMigrationReport(string fileName)
        {
            try
            {
                // Logged before saving, so a failed save still leaves this info entry in the log.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveMigrationReport) + DorriLia.Properties.DorriLiaRes.SavesMigrationReport);
                migrationReportObj.SaveRTFReport(fileName);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveMigrationReport) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Sets OnlyChangedParams on SummaryReportObj before writing RTF, and the value stays set
        /// afterwards. A later RefreshSummaryReportPrintDialog compares the dialog's choice against
        /// this value, so a mismatch there triggers a buffer refresh.
        /// </summary>
        public void SaveSummaryReport(string fileName, bool IsOnlyChangedFromDef)
        {
            try
            {
                SummaryReportObj.OnlyChangedParams = IsOnlyChangedFromDef;
                SummaryReportObj.SaveRTFReport(fileName);
                // Unlike the single-argument overload, the log entry comes after SaveRTFReport, so
                // it appears only when the save did not throw.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveSummaryReport) + DorriLia.Properties.DorriLiaRes.SavesSummaryReport);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveSummaryReport) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
            }
        }
        #endregion

        /// <summary>
        /// This method generates StagingReportReport for export operation
        /// </summary>
        public bool RefreshStagingReportPrintDialog(MeltaLor.ReportConfigData ReportData, ref MeltaLor.NGPrint PrintObject)
        {
            // Rebuilds the staging report's scanner list and session data from ReportData, applies
            // the dialog's margins and paper size, and regenerates the preview; any exception,
            // including an invalid cast of a scan item, returns false.
            try
            {
                // This header object carries only the print date and footer image; no other
                // summary fields are set for the staging report.
                EvraLin.SummaryReportInfo SummaryReportInfo = new EvraLin.SummaryReportInfo();
                // "d" is the current culture's short date and "t" its short time, joined by one
                // space.
                SummaryReportInfo.FilePrintDate = DateTime.Now.ToString("d", DateTimeFormatInfo.CurrentInfo) +" " + DateTime.Now.ToString("t", DateTimeFormatInfo.CurrentInfo);
                EvraLin.StagingReportInfo info = StagingReportObj.GetStagingReportInfo();
                
                // Clearing here means the list holds only this call's scanners, even if the object
                // from GetStagingReportInfo still carries entries from an earlier refresh.
                info.StagingScannerList.Clear();
                // Each scan item becomes one ScannerStagingInfo, added in the same order as
                // ReportData.ReportScanItem.
                for (int scannerCount = 0; scannerCount < ReportData.ReportScanItem.Count; scannerCount++)
                {
                    EvraLin.ScannerStagingInfo stagingInfo = new EvraLin.ScannerStagingInfo();
                    // SPCIScanner entries get empty strings for family, host name, serial number
                    // and model, and the rest of their fields are copied.
                    if(ReportData.ReportScanItem[scannerCount] is MeltaLor.SPCIScanner)
                    {
                        MeltaLor.SPCIScanner SPCIScanner = (MeltaLor.SPCIScanner)ReportData.ReportScanItem[scannerCount];
                        stagingInfo.scannerFamily = "";
                        stagingInfo.HostName = "";
                        stagingInfo.serialNumber = "";
                        stagingInfo.modelNumber = "";
                        stagingInfo.DateTimeStamp = SPCIScanner.DateTimeStamp;
                        stagingInfo.DateofManufacture = SPCIScanner.DateOfManufacture;
                        stagingInfo.DateofEProg = SPCIScanner.DateofEProgramming;
                        stagingInfo.FirmwareVersion = SPCIScanner.Firmware;
                        stagingInfo.ConfigFileName = SPCIScanner.ConfigName;
                        stagingInfo.ConfigFileVersion = SPCIScanner.ConfigFileVersion;
                        stagingInfo.Activity = SPCIScanner.Activity;
                        stagingInfo.Status = SPCIScanner.Status;

                        info.StagingScannerList.Add(stagingInfo);
                    }
                    else
                    {
                        // Any item that is not an SPCIScanner is cast to RSMScanner; an item of
                        // another type throws InvalidCastException, which the outer catch turns
                        // into a false return.
                        MeltaLor.RSMScanner RSMScanner = (MeltaLor.RSMScanner)ReportData.ReportScanItem[scannerCount];
                        
                        stagingInfo.scannerFamily = RSMScanner.PlugIn.Family.ToString();
                        
                        // A null HostIPAddress gives an empty host name instead of throwing on
                        // ToString.
                        if (RSMScanner.HostIPAddress != null)
                             stagingInfo.HostName = RSMScanner.HostIPAddress.ToString();
                        else   
                            stagingInfo.HostName = "";
                        
                        stagingInfo.serialNumber = RSMScanner.SerialNumber;
                        stagingInfo.modelNumber = RSMScanner.Model;
                        stagingInfo.DateTimeStamp = RSMScanner.DateTimeStamp;
                        stagingInfo.DateofManufacture = RSMScanner.DateOfManufacture;
                        stagingInfo.DateofEProg = RSMScanner.DateofEProgramming;
                        stagingInfo.FirmwareVersion = RSMScanner.Firmware;
                        stagingInfo.ConfigFileName = RSMScanner.ConfigName;
                        stagingInfo.ConfigFileVersion = RSMScanner.ConfigFileVersion;
                        stagingInfo.Activity = RSMScanner.Activity;
                        stagingInfo.Status = RSMScanner.Status;

                        info.StagingScannerList.Add(stagingInfo);
                    }
               
                }


                // The count comes from ReportData.ScannerTotal, not from the number of entries
                // just added, so the two are independent values.
                info.scannerCnt = ReportData.ScannerTotal;
                info.SessionStart = ReportData.SessionStart;
                info.SessionStartDate = ReportData.SessionStartDate;
                info.SessionEndDate =  ReportData.SessionEndDate;
                info.SessionEnd = ReportData.SessionEnd;
                // Session times and the error data are copied as given, with no formatting applied
                // here.
                info.errors = ReportData.Errors;

                SummaryReportInfo.FooterBitmap = VendorInfo.GetImage("PrintFooterLogo");

                //   Assigning the UI params in the paper setup area to the reports
                StagingReportObj.LeftMargin = (Int32)(PrintObject.LeftMargin * 100);
                StagingReportObj.RightMargin = (Int32)(PrintObject.RightMargin * 100);
                StagingReportObj.TopMargin = (Int32)(PrintObject.TopMargin * 100);
                StagingReportObj.BottomMargin = (Int32)(PrintObject.BottomMargin * 100);
                // The staging report is always landscape, whatever the dialog's Landscape flag
                // holds, while its margins and paper size still come from the dialog.
                StagingReportObj.PageOrientation = (int)PaperType.orientationType.Landscape;
                // Staging and summary info are both set before generation so the new document
                // includes the list built above.
                StagingReportObj.SetStagingReportInfo(info);
                StagingReportObj.SetSummaryInfo(SummaryReportInfo);
                StagingReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;

                //Generate fixed document
                PrintObject.Document = null;
                // Document is cleared first, so a generation failure leaves no stale staging
                // preview in the dialog.
                PrintObject.Document = StagingReportObj.GenerateFixedDocumentReport();
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshStagingReportPrintDialog) + DorriLia.Properties.DorriLiaRes.GenerateUpdatedStagingReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshStagingReportPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                EvraLin.ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }

            // True means the staging preview was rebuilt from ReportData and the dialog's page
            // setup.
            return true;
        }
    }
}
