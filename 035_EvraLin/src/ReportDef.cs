/*
 * Loads localized report text from an XML resource file and hands it out to the report-building
 * code. LoadReportResourceData must run first. It picks a per-culture ReportResData.xml under the
 * application's Languages folder and keeps the parsed document in doc and _Root. It also fills
 * reportResources from the file's resource-item entries and builds SupportedReportGroups from its
 * parameter categories. The LoadReportResources overloads then copy each report type's titles and
 * group titles into the caller's info objects through GetReportResource, which tries the compiled
 * ReportRes resource table before the XML text. ValidateMargins separately clamps a margin string
 * to a fixed range.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.IO.Packaging;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;

using System.Drawing.Imaging;
using System.Windows.Forms;

using MeltaLor;
using NGVendor;


namespace EvraLin
{
    #region ReportDef

    /// <summary>
    /// Keeps the resource tables and the parsed XML document that its methods share; most members
    /// are protected, so subclasses can read them directly.
    /// </summary>
    public class ReportDef
    {
        /// <summary>
        /// Chooses which upper bound ValidateMargins applies; only Left has a limit of its own, and
        /// the other three sides share MAX_MARGIN.
        /// </summary>
        public enum MarginType
        {
            Left,
            Right,
            Top,
            Bottom
        };

        /// <summary>
        /// Integer keys into reportResources; a lookup finds text only when the res-id value in the
        /// resource XML equals one of these numbers.
        /// </summary>
        protected const int RES_ID_PRINT_REPORT_DESC = 1000;
        protected const int RES_ID_WAIT_MESSAGE = 1001;
        protected const int RES_ID_PAGE_NUMBER_TITLE = 1002;
        protected const int RES_ID_SUPPORTED_SCANNER_MODELS = 1003;
        protected const int RES_ID_DEFAULTS_BARCODE_TITLE = 2000;
        protected const int RES_ID_ENABLE_PARAM_BARCODE_TITLE = 2001;
        protected const int RES_ID_DISABLE_PARAM_BARCODE_TITLE = 2002;
        protected const int RES_ID_SYNAPSE_CABLE_CONNECTIONS = 2003;
        protected const int RES_ID_PAGE_NUMBER_MID_DESC_STR = 2005;
        protected const int RES_ID_STAGING_REPORT_SESSION_START_DESC = 2009;
        protected const int RES_ID_STAGING_REPORT_SESSION_END_DESC = 2010;
        protected const int RES_ID_REPORT_DATA_CONTINUED_TEXT = 2011;
		protected const int RES_ID_REPORT_BLANK_LINE = 2012;
        
        /// <summary>
        /// Error-message keys; LoadReportResourceData reads
        /// RES_ID_ERROR_MSG_RESOURCE_FILE_NOT_FOUND from reportResources to build the exception it
        /// throws when neither resource file exists.
        /// </summary>
        protected const int RES_ID_ERROR_MSG_SUMMARY_DISPLAY = 5000;
        protected const int RES_ID_ERROR_MSG_RESOURCE_DISPLAY = 5001;
        protected const int RES_ID_ERROR_MSG_GEN_FIXED_DOC = 5002;
        protected const int RES_ID_ERROR_MSG_REPORT_TITLE = 5011;
        protected const int RES_ID_ERROR_MSG_HEADER_DISPLAY = 5012;
        protected const int RES_ID_ERROR_MSG_FOOTER_DISPLAY = 5013;
        protected const int RES_ID_ERROR_MSG_LOGO_FILE_DISPLAY = 5014;
        protected const int RES_ID_ERROR_MSG_BITMAP_DISPLAY = 5020;
        protected const int RES_ID_ERROR_MSG_PRINTER_CTRL_CREATION = 5021;
        protected const int RES_ID_ERROR_MSG_RESOURCE_FILE_NOT_FOUND = 5022;

        protected const int RES_ID_DEFAULT_FONT_TYPE_1 = 6000;
        protected const int RES_ID_DEFAULT_FONT_TYPE_2 = 6001;
        protected const int RES_ID_REPORT_BLANKSPACE = 6002;
        protected const int RES_ID_CSV_SEP = 6003;
        protected const int RES_ID_REPORT_DATETIME_FORMAT = 6004;
        protected const int RES_ID_REPORT_DATETIME_FORMAT2 = 6005;

        // Default Paper sizes in report
        protected const int RES_ID_PAPER_SIZE_A4 = 20000;
        protected const int RES_ID_PAPER_SIZE_LETTER = 20010;
        protected const int RES_ID_PAPER_SIZE_LEGAL = 20020;
        protected const int RES_ID_PAPER_SIZE_LEGAL_EXTRA = 20030;
        protected const int RES_ID_PAPER_SIZE_TABLOID  = 20040;
        protected const int RES_ID_PAPER_SIZE_TABLOID_EXTRA = 20050;

		/// <summary>
		/// Literal fallbacks for text that also has a resource key above, such as the fonts, blank
		/// space and CSV separator.
		/// </summary>
		protected const string REPORT_BLANK_LINE = "                          ";
        protected const string DEFAULT_FONT_TYPE_1 = "Arial";
        protected const string DEFAULT_FONT_TYPE_2 = "Times New Roman";
        protected const string DEFAULT_FONT_TYPE_3 = "Courier New";
        protected const string REPORT_BLANKSPACE = " ";
        protected const string CSV_SEP = ",";
        /// <summary>
        /// Barcodes-per-page choices are kept as strings rather than numbers.
        /// </summary>
        protected const string BARCODES_PER_PAGE_1 = "1";
        protected const string BARCODES_PER_PAGE_2 = "2";
        protected const string BARCODES_PER_PAGE_4 = "4";
        protected const string BARCODES_PER_PAGE_6 = "6";
        protected const string BARCODES_PER_PAGE_8 = "8";
        protected const string BARCODES_PER_PAGE_10 = "10";
        protected const string BARCODES_PER_PAGE_12 = "12";
        protected const string BARCODES_PER_PAGE_14 = "14";
        protected const string BARCODES_PER_PAGE_16 = "16";

        /// <summary>
        /// Maps each res-id to its display text; LoadReportResourceData clears it and refills it
        /// from the XML, and AddResourceDataItem adds entries one at a time.
        /// </summary>
        protected Dictionary<int, string> reportResources = new Dictionary<int, string>();
        /// <summary>
        /// Holds the id, description and data triple for each item; LoadReportResourceData only
        /// clears it, so entries appear here only through AddResourceDataItem.
        /// </summary>
        protected Dictionary<int, ReportResourceData> reportResourcesDataTable = new Dictionary<int, ReportResourceData>();

        /// <summary>
        /// Parameter categories keyed by their name element. The map stays null until
        /// LoadReportResourceData has run, and it is also null when GetReportParamGroups fails.
        /// </summary>
        protected Dictionary<string, ReportParamGroup> SupportedReportGroups = null;
		
        /// <summary>
        /// These instance fields are read from the generated resource properties once, when the
        /// object is constructed, so a later culture change does not update an existing ReportDef.
        /// </summary>
        protected string BARCODE_TYPE_1D_DESC = NGReportGen.Properties.NGReportGenRes.K_1DOneSettingPerBar;
        protected string BARCODE_TYPE_1D_CONCAT_DESC = NGReportGen.Properties.NGReportGenRes.K_1DConCatenatedMult;
        protected string BARCODE_TYPE_2D_PDF417_DESC = NGReportGen.Properties.NGReportGenRes.K_2DAllSettingsInOn_Message1;
        protected string BARCODE_TYPE_2D_DATAMATRIX_DESC = NGReportGen.Properties.NGReportGenRes.K_2DAllSettingsInOn_Message2;

        /// <summary>
        /// The default size caption is padded with one space on each side, unlike the other size
        /// captions.
        /// </summary>
        protected string MIL_SIZE_DEFAULT = " " + NGReportGen.Properties.NGReportGenRes.Default + " ";
        protected string MIL_SIZE_SMALL = NGReportGen.Properties.NGReportGenRes.Small;
        protected string MIL_SIZE_MEDIUM = NGReportGen.Properties.NGReportGenRes.Medium;
        protected string MIL_SIZE_LARGE = NGReportGen.Properties.NGReportGenRes.Large;
        protected string PARAMCAT_CABLE_KEY = NGReportGen.Properties.NGReportGenRes.Cable;
        protected string PARAMCAT_ROOT_KEY = NGReportGen.Properties.NGReportGenRes.Root;
        protected string PARAMCAT_GENERAL_KEY = NGReportGen.Properties.NGReportGenRes.General;
        protected string PARAMCAT_SYMBOLOGIES_KEY = NGReportGen.Properties.NGReportGenRes.Symbologies;
        protected string PARAMCAT_IMAGING_KEY = NGReportGen.Properties.NGReportGenRes.Imaging;
        protected string PARAMCAT_ADF_KEY = NGReportGen.Properties.NGReportGenRes.Adf;
        protected string ADF_STRING_MATCH_CAPTION = NGReportGen.Properties.NGReportGenRes.StringToMatchAtPosit;
        protected string ADF_STRING_MATCH_FROM_END_CAPTION = NGReportGen.Properties.NGReportGenRes.StringToMatchFromEndPosit;
        public string PREFERRED_SYMBOL_TITLE = NGReportGen.Properties.NGReportGenRes.PreferredSymbol;

        protected string MDF_CRITERIA = NGReportGen.Properties.NGReportGenRes.MulticodeCriteria;
		
        /// <summary>
        /// Folder name and XPS file names for prebuilt reference documents.
        /// </summary>
        protected const string REFERENCE_DATA_LOCATION = "ReferenceFiles";
        protected const string SAMPLE_REPORT_FILE_NAME = "sampleBarcodes.xps";
        protected const string MODE_CHANGE_REPORT_FILE_NAME = "protocolBarcodes.xps" ;
        protected const string MODE_CHANGE_SNAPI_REPORT_FILE_NAME = "protocolBarcodes_snapi.xps";
        protected const string SET_DEFAULTS_REPORT_FILE_NAME = "setDefaultBarcodes.xps" ;
        protected const string BLUETOOTH_PAIRING_TROUBLESHOOT_FILE_NAME ="TroubleshootingBluetoothPairingProblems.xps";
        protected const string SET_SMS_LOADING_INSTRUCTION_FILE_NAME = "smsLoadingInstructions.xps";
        protected const string STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST = "stagingFlashDriveDeploymentChecklist.xps";

        /// <summary>
        /// Static, so every ReportDef instance and subclass shares one value, and a change made
        /// through any instance is seen by all of them.
        /// </summary>
        static protected double scaleFactor = 1.0;

        /// <summary>
        /// Margin limits are in hundredths: ValidateMargins multiplies the parsed value by 100
        /// before comparing, so 40 corresponds to an input of 0.40.
        /// </summary>
        protected const int MIN_MARGIN = 40;
        /// <summary>
        /// ValidateMargins uses MAX_LEFT_MARGIN for Left and MAX_MARGIN for the other sides, so the
        /// separate top, bottom and right limits do not affect its result.
        /// </summary>
        protected const int MAX_MARGIN = 100;
        protected const int MAX_BOTTOM_MARGIN = 100;
        protected const int MAX_TOP_MARGIN = 100;
        protected const int MAX_LEFT_MARGIN = 110;
        protected const int MAX_RIGHT_MARGIN = 100;

        /// <summary>
        /// Static scale factors for the different barcode kinds, all starting at 1.0 and shared
        /// across instances like scaleFactor.
        /// </summary>
        static protected double scaleFactor1D = 1.0;
        static protected double scaleFactor1DConcat = 1.0;
        static protected double scaleFlowFactor1DConcat = 1.0;
        static protected double PDF417scaleFactor = 1.0;
        static protected double dataMatrixScaleFactor = 1.0;
        /// <summary>
        /// Matches the folder name written directly into the fallback path of
        /// LoadReportResourceData.
        /// </summary>
        private const string DEFAULT_REPORT_CULTURE = "en-us";
        /// <summary>
        /// Folder, relative to the application's startup path, that holds one subfolder per
        /// culture, each containing RESOURCE_DATA_INFO_FILE.
        /// </summary>
        private string RESOURCE_DATA_INFO_FILE_LOCATION = "Languages";
        private string RESOURCE_DATA_INFO_FILE = "ReportResData.xml";

        /// <summary>
        /// Set by LoadReportResourceData. GetReportParamGroups and GetReportResource read these,
        /// and they are null until that load has run.
        /// </summary>
        private XmlDocument doc;
        private XmlElement _Root;

        /// <summary>
        /// Fills reportResources from the resource-item entries of the culture's XML file, then
        /// rebuilds SupportedReportGroups from the same document. A missing file, a res-id that is
        /// absent or not an integer, or a duplicate res-id throws out of this method, because only
        /// the text lookup is guarded.
        /// </summary>
        public void LoadReportResourceData(Dictionary<int, string> reportResData) 
        {
            // Both tables are cleared first, so calling this again replaces the earlier contents
            // instead of failing on duplicate keys.
            reportResources.Clear();
            reportResourcesDataTable.Clear();

            //Read the Localization file
            string filePath = System.Windows.Forms.Application.StartupPath + "\\" + RESOURCE_DATA_INFO_FILE_LOCATION
                              + "\\" + System.Windows.Forms.Application.CurrentCulture.ToString() + "\\" + RESOURCE_DATA_INFO_FILE;

            // The per-culture file sits in a subfolder named after the culture, for example
            // "Languages\fr-FR\ReportResData.xml"; when that is missing, the code falls back to
            // "Languages\en-us\ReportResData.xml", which sits in a
            // subfolder.
            if (!File.Exists(filePath))
            {
                filePath = System.Windows.Forms.Application.StartupPath + "\\" + RESOURCE_DATA_INFO_FILE_LOCATION + "\\en-us\\" + RESOURCE_DATA_INFO_FILE;

                if (!File.Exists(filePath))
                {
                    throw new Exception(reportResources[RES_ID_ERROR_MSG_RESOURCE_FILE_NOT_FOUND]);
                }
            }

            // The whole file is read into a string and parsed with LoadXml. With XmlResolver set
            // to null, external references in the document are not fetched.
            string documentString = File.ReadAllText(filePath);
            doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(documentString);
            _Root = doc.DocumentElement;

            // Expects a reporter root with a report-resource-data child; if that element is
            // missing, SelectSingleNode returns null and the chained call throws.
            XmlNodeList renodeList = doc.SelectSingleNode("/reporter/report-resource-data").SelectNodes("resource-item");
            
            foreach (XmlNode renode in renodeList)
            {
                XmlNode residNode = renode.SelectSingleNode("res-id");
                XmlNode resDescNode = renode.SelectSingleNode("res-desc");
                XmlNode resDataNode = renode.SelectSingleNode("res-data");
                
                // An item with no res-data element keeps this empty string, yet is still added
                // under its id.
                string resDataString = "";

                try
                {
                    if (resDataNode != null)
                    {
                        // Reads the text-id attribute of res-data. If the attribute is missing,
                        // the InnerText access throws, and the outer catch falls back to the
                        // element's own text.
                        string resTextid = ((XmlElement)resDataNode).SelectSingleNode("attribute::text-id").InnerText;

						// Builds the compiled resource name from the text-id, so text-id "Abc" is
						// looked up as "K_Abc" in ReportRes.
						string resTextResID = "K_"+resTextid; 

                        try
                        {
                            resDataString = NGReportGen.Properties.ReportRes.ResourceManager.GetString(resTextResID);
                            // A missing or empty compiled resource falls back to the text written
                            // inside res-data, so the XML doubles as the default-language text.
                            if (string.IsNullOrEmpty(resDataString))
                            {
                                resDataString = resDataNode.InnerText.ToString();
                            }
                        }
                        catch (Exception)
                        {
                            resDataString = resDataNode.InnerText.ToString();
                        }
                    }
                }
                catch (Exception)
                {
                    if (resDataNode != null)
                    {
                        resDataString = resDataNode.InnerText.ToString();
                    }
                }

                // Dictionary.Add throws on a repeated res-id, and int.Parse throws on a
                // non-numeric one; neither is caught here, so one bad item stops the whole load.
                reportResources.Add(int.Parse(residNode.InnerText.ToString()), resDataString);
            }

            // Needs doc already parsed above; calling GetReportParamGroups before any load makes
            // it return null.
            SupportedReportGroups = GetReportParamGroups();
        }

        /// <summary>
        /// Convenience overload for callers that need no output: it passes fresh throwaway info
        /// objects, so the loaded titles are discarded, and any exception is logged rather than
        /// rethrown.
        /// </summary>
        public void LoadReportResources(GlobalEnumerations.ReportTypes rtpType)
        {
            try
            {
                ResourceInfo resObj = new ResourceInfo();
                StagingReportInfo stagingInfo = new StagingReportInfo();
                SummaryReportInfo sumInfo = new SummaryReportInfo();
                DataViewReportInfo dataViewInfo = new DataViewReportInfo();
                SMSReportInfo smsInfo = new SMSReportInfo();
                LoadReportResources(rtpType,ref resObj, ref sumInfo, ref stagingInfo, ref dataViewInfo, ref smsInfo);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        /// <summary>
        /// Fills only the caller's ResourceInfo; the staging, summary, data-view and SMS objects
        /// are fresh locals, so group titles written to them are lost.
        /// </summary>
        public void LoadReportResources(GlobalEnumerations.ReportTypes rtpType, ref ResourceInfo ResourceObj)
        {
            try
            {
                StagingReportInfo stagingInfo = new StagingReportInfo();
                SummaryReportInfo sumInfo = new SummaryReportInfo();
                DataViewReportInfo dataViewInfo = new DataViewReportInfo();
                SMSReportInfo smsInfo = new SMSReportInfo();
                LoadReportResources(rtpType, ref ResourceObj, ref sumInfo, ref stagingInfo, ref dataViewInfo, ref smsInfo);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }

        }

        /// <summary>
        /// Used when the caller also needs staging group titles, which the staging and scanner-list
        /// report types write into sInfo.
        /// </summary>
        public void LoadReportResources(GlobalEnumerations.ReportTypes rtpType, ref ResourceInfo ResourceObj, ref StagingReportInfo sInfo)
        {
            try
            {
                SummaryReportInfo sumInfo = new SummaryReportInfo();
                DataViewReportInfo dataViewInfo = new DataViewReportInfo();
                SMSReportInfo smsInfo = new SMSReportInfo();
                LoadReportResources(rtpType, ref ResourceObj, ref sumInfo, ref sInfo, ref dataViewInfo, ref smsInfo);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }

        }

        /// <summary>
        /// Used when the caller also needs data-view group titles, which only the DataView report
        /// type writes.
        /// </summary>
        public void LoadReportResources(GlobalEnumerations.ReportTypes rtpType, ref ResourceInfo ResourceObj, ref DataViewReportInfo rptInfo)
        {
            try
            {
                StagingReportInfo stagingInfo = new StagingReportInfo();
                SummaryReportInfo sumInfo = new SummaryReportInfo();
                SMSReportInfo smsInfo = new SMSReportInfo();
                LoadReportResources(rtpType, ref ResourceObj, ref sumInfo, ref stagingInfo, ref rptInfo, ref smsInfo);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        /// <summary>
        /// Builds a map from each Param-cat's name element to a ReportParamGroup made from its id,
        /// name and desc. Any failure, such as a missing element, a non-integer id, a repeated
        /// name, or doc not yet loaded, is logged and returns null instead of a partial map.
        /// </summary>
        public Dictionary<string, ReportParamGroup> GetReportParamGroups()
        {

            Dictionary<string, ReportParamGroup> paramCatgoriesNodeMap = new Dictionary<string, ReportParamGroup>();
            try
            {
                // Clears the resolver again on the already-loaded document.
                doc.XmlResolver = null;

                XmlNodeList paramCatgoriesNodeList = doc.SelectSingleNode("/reporter/report-paramcat-desc").SelectNodes("Param-cat");
                
                foreach (XmlNode ParamCat in paramCatgoriesNodeList)
                {

                    XmlNode pnameNode = ParamCat.SelectSingleNode("name");
                    XmlNode pdescNode = ParamCat.SelectSingleNode("desc");

                    // The id element is parsed as an integer here; a non-numeric id throws into
                    // the catch below.
                    ReportParamGroup p = new ReportParamGroup(int.Parse(ParamCat.SelectSingleNode("id").InnerText.ToString()), 
                                                                pnameNode.InnerText.ToString(),
                                                                pdescNode.InnerText.ToString());

                    // Keyed by name, so two categories with the same name make Add throw, and the
                    // whole method then returns null.
                    paramCatgoriesNodeMap.Add(pnameNode.InnerText.ToString(), p);   
                }
                
                return paramCatgoriesNodeMap;
            }
            catch (Exception ue)
            {
				// Logs the caught exception's text but passes a new empty Exception as the second
				// argument.
				ReporterUtil.LogError(ue.ToString(), new Exception());
                // Callers receive null rather than an empty map on failure, and
                // SupportedReportGroups is set to that null.
                return null;
            }
        }

        /// <summary>
        /// Copies the localized strings for one report type into the objects passed by reference.
        /// Titles are written from index 1 upward, leaving title[0] untouched, while GroupTitle
        /// arrays start at 0. GetReportResource returns "" for a missing XPath, so missing entries
        /// become empty strings. An index past an array's end throws, is logged, and skips every
        /// assignment after it, including the footer.
        /// </summary>
        public void LoadReportResources(GlobalEnumerations.ReportTypes rtpType, 
                                        ref ResourceInfo ResourceObj, 
                                        ref SummaryReportInfo sumInfo,
                                        ref StagingReportInfo stagingInfo,
                                        ref DataViewReportInfo dataViewInfo,
                                        ref SMSReportInfo smsInfo)
        {
            try
            {
                // A report type with no case here leaves ResourceObj.title unchanged but still
                // gets the footer format set below.
                switch (rtpType)
                {
                    case GlobalEnumerations.ReportTypes.Configuration:
                        //Configuration Report
                        ResourceObj.title[1] = GetReportResource("barcode-report/title1");
                        ResourceObj.title[2] = GetReportResource("barcode-report/title2");
                        ResourceObj.title[3] = GetReportResource("barcode-report/title3");
                        ResourceObj.title[4] = GetReportResource("barcode-report/title4");
                        ResourceObj.title[5] = GetReportResource("barcode-report/title5");
                        ResourceObj.title[6] = GetReportResource("barcode-report/title6");
                        ResourceObj.title[7] = GetReportResource("barcode-report/title7");
                        ResourceObj.title[8] = GetReportResource("barcode-report/title8");
                        ResourceObj.title[9] = GetReportResource("barcode-report/title9");
                        ResourceObj.title[10] = GetReportResource("barcode-report/title10");
                        ResourceObj.title[11] = GetReportResource("barcode-report/title11");
                        ResourceObj.title[12] = GetReportResource("barcode-report/title12");
                        break;
                    case GlobalEnumerations.ReportTypes.Summary:
                        ResourceObj.title[1] = GetReportResource("summary-report/title1");
                        ResourceObj.title[2] = GetReportResource("summary-report/title2");
                        ResourceObj.title[3] = GetReportResource("summary-report/title3");
                        ResourceObj.title[4] = GetReportResource("summary-report/title4");
                        ResourceObj.title[5] = GetReportResource("summary-report/title5");
                        ResourceObj.title[6] = GetReportResource("summary-report/title6");
                        ResourceObj.title[7] = GetReportResource("summary-report/title7");
                        ResourceObj.title[8] = GetReportResource("summary-report/title8");
                        ResourceObj.title[9] = GetReportResource("summary-report/title9");
                        ResourceObj.title[10] = GetReportResource("summary-report/title10");
                        ResourceObj.title[11] = GetReportResource("summary-report/title11");
                        break;
                    case GlobalEnumerations.ReportTypes.Migration:
                        ResourceObj.title[1] = GetReportResource("migration-report/title1");
                        ResourceObj.title[2] = GetReportResource("migration-report/title2");
                        ResourceObj.title[3] = GetReportResource("migration-report/title3");
                        ResourceObj.title[4] = GetReportResource("migration-report/title4");
                        ResourceObj.title[5] = GetReportResource("migration-report/title5");
                        ResourceObj.title[6] = GetReportResource("migration-report/title6");
                        ResourceObj.title[7] = GetReportResource("migration-report/title7");
                        ResourceObj.title[8] = GetReportResource("migration-report/title8");
                        ResourceObj.title[9] = GetReportResource("migration-report/title9");
                        ResourceObj.title[10] = GetReportResource("migration-report/title10");
                        ResourceObj.title[11] = GetReportResource("migration-report/title11");
                        break;
                    case GlobalEnumerations.ReportTypes.StagingData:
                        ResourceObj.title[1] = GetReportResource("staging-report/title1");
                        ResourceObj.title[2] = GetReportResource("staging-report/title2");
                        ResourceObj.title[3] = GetReportResource("staging-report/title3");
                        ResourceObj.title[4] = GetReportResource("staging-report/title4");
                        ResourceObj.title[5] = GetReportResource("staging-report/title5");

                        // The staging report type writes seven group titles, indexes 0 to 6, so
                        // stagingInfo.GroupTitle needs at least seven slots.
                        stagingInfo.GroupTitle[0] = GetReportResource("staging-report/group-titles/group-title1");
                        stagingInfo.GroupTitle[1] = GetReportResource("staging-report/group-titles/group-title2");
                        stagingInfo.GroupTitle[2] = GetReportResource("staging-report/group-titles/group-title3");
                        stagingInfo.GroupTitle[3] = GetReportResource("staging-report/group-titles/group-title4");
                        stagingInfo.GroupTitle[4] = GetReportResource("staging-report/group-titles/group-title5");
                        stagingInfo.GroupTitle[5] = GetReportResource("staging-report/group-titles/group-title6");
                        stagingInfo.GroupTitle[6] = GetReportResource("staging-report/group-titles/group-title7");
                        break;
                    case GlobalEnumerations.ReportTypes.StagingDataScannerList:
                    {
                        ResourceObj.title[1] = GetReportResource("staging-scannerlist-report/title1");
                        ResourceObj.title[2] = GetReportResource("staging-scannerlist-report/title2");
                        ResourceObj.title[3] = GetReportResource("staging-scannerlist-report/title3");
                        ResourceObj.title[4] = GetReportResource("staging-scannerlist-report/title4");

                        // The three scanner-list variants share one layout, four titles and six
                        // group titles, and differ only in the XML section they read.
                        stagingInfo.GroupTitle[0] = GetReportResource("staging-scannerlist-report/group-titles/group-title1");
                        stagingInfo.GroupTitle[1] = GetReportResource("staging-scannerlist-report/group-titles/group-title2");
                        stagingInfo.GroupTitle[2] = GetReportResource("staging-scannerlist-report/group-titles/group-title3");
                        stagingInfo.GroupTitle[3] = GetReportResource("staging-scannerlist-report/group-titles/group-title4");
                        stagingInfo.GroupTitle[4] = GetReportResource("staging-scannerlist-report/group-titles/group-title5");
                        stagingInfo.GroupTitle[5] = GetReportResource("staging-scannerlist-report/group-titles/group-title6");

                        break;
                    }
                    case GlobalEnumerations.ReportTypes.StagingDataScannerListOnline:
                        {
                            ResourceObj.title[1] = GetReportResource("staging-scannerlist-report-online/title1");
                            ResourceObj.title[2] = GetReportResource("staging-scannerlist-report-online/title2");
                            ResourceObj.title[3] = GetReportResource("staging-scannerlist-report-online/title3");
                            ResourceObj.title[4] = GetReportResource("staging-scannerlist-report-online/title4");

                            stagingInfo.GroupTitle[0] = GetReportResource("staging-scannerlist-report-online/group-titles/group-title1");
                            stagingInfo.GroupTitle[1] = GetReportResource("staging-scannerlist-report-online/group-titles/group-title2");
                            stagingInfo.GroupTitle[2] = GetReportResource("staging-scannerlist-report-online/group-titles/group-title3");
                            stagingInfo.GroupTitle[3] = GetReportResource("staging-scannerlist-report-online/group-titles/group-title4");
                            stagingInfo.GroupTitle[4] = GetReportResource("staging-scannerlist-report-online/group-titles/group-title5");
                            stagingInfo.GroupTitle[5] = GetReportResource("staging-scannerlist-report-online/group-titles/group-title6");

                            break;
                        }
                    case GlobalEnumerations.ReportTypes.StagingDataScannerListOffline:
                        {
                            ResourceObj.title[1] = GetReportResource("staging-scannerlist-report-offline/title1");
                            ResourceObj.title[2] = GetReportResource("staging-scannerlist-report-offline/title2");
                            ResourceObj.title[3] = GetReportResource("staging-scannerlist-report-offline/title3");
                            ResourceObj.title[4] = GetReportResource("staging-scannerlist-report-offline/title4");

                            stagingInfo.GroupTitle[0] = GetReportResource("staging-scannerlist-report-offline/group-titles/group-title1");
                            stagingInfo.GroupTitle[1] = GetReportResource("staging-scannerlist-report-offline/group-titles/group-title2");
                            stagingInfo.GroupTitle[2] = GetReportResource("staging-scannerlist-report-offline/group-titles/group-title3");
                            stagingInfo.GroupTitle[3] = GetReportResource("staging-scannerlist-report-offline/group-titles/group-title4");
                            stagingInfo.GroupTitle[4] = GetReportResource("staging-scannerlist-report-offline/group-titles/group-title5");
                            stagingInfo.GroupTitle[5] = GetReportResource("staging-scannerlist-report-offline/group-titles/group-title6");

                            break;
                        }
                    case GlobalEnumerations.ReportTypes.PairingBarcodeHost:
                        ResourceObj.title[1] = GetReportResource("pairing-barcode-report-host/title1"); 
                        ResourceObj.title[2] = GetReportResource("pairing-barcode-report-host/title2");
                        ResourceObj.title[3] = GetReportResource("pairing-barcode-report-host/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.PairingBarcodeSppCradle:
                        ResourceObj.title[1] = GetReportResource("pairing-barcode-report-cradle/title1");
                        ResourceObj.title[2] = GetReportResource("pairing-barcode-report-cradle/title2");
                        ResourceObj.title[3] = GetReportResource("pairing-barcode-report-cradle/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.PairingBarcodeSppMaster:
                        ResourceObj.title[1] = GetReportResource("pairing-barcode-report-spp-master/title1"); 
                        ResourceObj.title[2] = GetReportResource("pairing-barcode-report-spp-master/title2");
                        ResourceObj.title[3] = GetReportResource("pairing-barcode-report-spp-master/title3");
                        break;
                     case GlobalEnumerations.ReportTypes.PairingBarcodeSppSlave:
                         ResourceObj.title[1] = GetReportResource("pairing-barcode-report-spp-slave/title1");
                         ResourceObj.title[2] = GetReportResource("pairing-barcode-report-spp-slave/title2");
                         ResourceObj.title[3] = GetReportResource("pairing-barcode-report-spp-slave/title3");
                         break;
                    case GlobalEnumerations.ReportTypes.PairingBarcodeHidpSlave:
                        ResourceObj.title[1] = GetReportResource("pairing-barcode-report-hidp-slave/title1"); 
                        ResourceObj.title[2] = GetReportResource("pairing-barcode-report-hidp-slave/title2");
                        ResourceObj.title[3] = GetReportResource("pairing-barcode-report-hidp-slave/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.ModeChangeUsb:
                        ResourceObj.title[1] = GetReportResource("single-barcode-report-USB/title1");
                        ResourceObj.title[2] = GetReportResource("single-barcode-report-USB/title2");
                        ResourceObj.title[3] = GetReportResource("single-barcode-report-USB/title3");
                        ResourceObj.title[4] = GetReportResource("single-barcode-report-USB/title4");
                        ResourceObj.title[5] = GetReportResource("single-barcode-report-USB/title5");
                        break;
                    case GlobalEnumerations.ReportTypes.ModeChangeSppCradle:
                        ResourceObj.title[1] = GetReportResource("single-barcode-report-SPCI/title1");
                        ResourceObj.title[2] = GetReportResource("single-barcode-report-SPCI/title2");
                        ResourceObj.title[3] = GetReportResource("single-barcode-report-SPCI/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.ModeChangeRebootScanner:
                        ResourceObj.title[1] = GetReportResource("single-barcode-report-reboot-scanner/title1");
                        ResourceObj.title[2] = GetReportResource("single-barcode-report-reboot-scanner/title2");
                        ResourceObj.title[3] = GetReportResource("single-barcode-report-reboot-scanner/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.SetDefaults:
                        ResourceObj.title[1] = GetReportResource("single-barcode-report-set-defaults/title1");
                        ResourceObj.title[2] = GetReportResource("single-barcode-report-set-defaults/title2");
                        ResourceObj.title[3] = GetReportResource("single-barcode-report-set-defaults/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.DataView:
                        ResourceObj.title[1] = GetReportResource("data-view-report/title1");
                        ResourceObj.title[2] = GetReportResource("data-view-report/title2");
                        ResourceObj.title[3] = GetReportResource("data-view-report/title3");
                        ResourceObj.title[4] = GetReportResource("data-view-report/title4");
                        ResourceObj.title[5] = GetReportResource("data-view-report/title5");
                        ResourceObj.title[6] = GetReportResource("data-view-report/title6");
                        ResourceObj.title[7] = GetReportResource("data-view-report/title7");
                        ResourceObj.title[8] = GetReportResource("data-view-report/title8");
                        ResourceObj.title[9] = GetReportResource("data-view-report/title9");

                        // Slots 3 and 4 read group-title5 and group-title4 respectively, so the
                        // array order differs from the XML numbering for these two.
                        dataViewInfo.GroupTitle[0] = GetReportResource("data-view-report/group-titles/group-title1");
                        dataViewInfo.GroupTitle[1] = GetReportResource("data-view-report/group-titles/group-title2");
                        dataViewInfo.GroupTitle[2] = GetReportResource("data-view-report/group-titles/group-title3");
                        dataViewInfo.GroupTitle[3] = GetReportResource("data-view-report/group-titles/group-title5");
                        dataViewInfo.GroupTitle[4] = GetReportResource("data-view-report/group-titles/group-title4");

                        break;
                    case GlobalEnumerations.ReportTypes.SMS:
                        ResourceObj.title[1] = GetReportResource("sms-report/title1");
                        ResourceObj.title[2] = GetReportResource("sms-report/title2");
                        ResourceObj.title[3] = GetReportResource("sms-report/title3");
                        ResourceObj.title[4] = GetReportResource("sms-report/title4");
                        ResourceObj.title[5] = GetReportResource("sms-report/title5");
                        ResourceObj.title[6] = GetReportResource("sms-report/title6");
                        ResourceObj.title[7] = GetReportResource("sms-report/title7");
                        ResourceObj.title[8] = GetReportResource("sms-report/title8");
                        ResourceObj.title[9] = GetReportResource("sms-report/title9");
                        ResourceObj.title[10] = GetReportResource("sms-report/title10");
                        break;
                    case GlobalEnumerations.ReportTypes.DLParsing:
                        ResourceObj.title[1] = GetReportResource("dl-parsing-report/title1");
                        ResourceObj.title[2] = GetReportResource("dl-parsing-report/title2");
                        ResourceObj.title[3] = GetReportResource("dl-parsing-report/title3");
                        ResourceObj.title[4] = GetReportResource("dl-parsing-report/title4");
                        ResourceObj.title[5] = GetReportResource("dl-parsing-report/title5");
                        ResourceObj.title[6] = GetReportResource("dl-parsing-report/title6");
                        ResourceObj.title[7] = GetReportResource("dl-parsing-report/title7");
                        break;
                    // The AustraliaPost report type reads its titles from the bioptic-report
                    // section of the XML.
                    case GlobalEnumerations.ReportTypes.AustraliaPost:
                        ResourceObj.title[1] = GetReportResource("bioptic-report/title1");
                        ResourceObj.title[2] = GetReportResource("bioptic-report/title2");
                        ResourceObj.title[3] = GetReportResource("bioptic-report/title3");
                        ResourceObj.title[4] = GetReportResource("bioptic-report/title4");
                        ResourceObj.title[5] = GetReportResource("bioptic-report/title5");
                        ResourceObj.title[6] = GetReportResource("bioptic-report/title6");
                        ResourceObj.title[7] = GetReportResource("bioptic-report/title7");
                        ResourceObj.title[8] = GetReportResource("bioptic-report/title8");
                        ResourceObj.title[9] = GetReportResource("bioptic-report/title9");
                        break;
                    case GlobalEnumerations.ReportTypes.Statistics:
                        //Statistics Report
                        ResourceObj.title[1] = GetReportResource("statistics-report/title1");
                        ResourceObj.title[2] = GetReportResource("statistics-report/title2");
                        ResourceObj.title[3] = GetReportResource("statistics-report/title3");
                        ResourceObj.title[4] = GetReportResource("statistics-report/title4");
                        ResourceObj.title[5] = GetReportResource("statistics-report/title5");
                        ResourceObj.title[6] = GetReportResource("statistics-report/title6");
                        ResourceObj.title[7] = GetReportResource("statistics-report/title7");
                        ResourceObj.title[8] = GetReportResource("statistics-report/title8");
                        ResourceObj.title[9] = GetReportResource("statistics-report/title9");
                        ResourceObj.title[10] = GetReportResource("statistics-report/title10");
                        ResourceObj.title[11] = GetReportResource("statistics-report/title11");
                        ResourceObj.title[12] = GetReportResource("statistics-report/title12");
                        break;

                    case GlobalEnumerations.ReportTypes.TriggerBarcodeCBA:
                        ResourceObj.title[1] = GetReportResource("single-barcode-report-trigger-barcode/title1");
                        ResourceObj.title[2] = GetReportResource("single-barcode-report-trigger-barcode/title2");
                        ResourceObj.title[3] = GetReportResource("single-barcode-report-trigger-barcode/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.TriggerBarcodeMDF:
                        ResourceObj.title[1] = GetReportResource("single-barcode-report-trigger-barcode-MDF/title1");
                        ResourceObj.title[2] = GetReportResource("single-barcode-report-trigger-barcode-MDF/title2");
                        ResourceObj.title[3] = GetReportResource("single-barcode-report-trigger-barcode-MDF/title3");
                        break;
                    case GlobalEnumerations.ReportTypes.UDI:
                        ResourceObj.title[1] = GetReportResource("udi-report/title1");
                        ResourceObj.title[2] = GetReportResource("udi-report/title2");
                        ResourceObj.title[3] = GetReportResource("udi-report/title3");
                        ResourceObj.title[4] = GetReportResource("udi-report/title4");
                        ResourceObj.title[5] = GetReportResource("udi-report/title5");
                        ResourceObj.title[6] = GetReportResource("udi-report/title6");
                        ResourceObj.title[7] = GetReportResource("udi-report/title7");
                        break;
                }

                // Set for every report type after the switch, provided no exception happened
                // first.
                ResourceObj.FooterPageNumFormat = GetReportResource("footer-pagenumber-format");

                // WaitMessage is read from the same footer-pagenumber-format path as the line
                // above, so both hold the same text.
                ResourceObj.WaitMessage = GetReportResource("footer-pagenumber-format");
            }
            catch (Exception re)
            {
                ReporterUtil.LogError(re.ToString(), re);
            }
        }

        /// <summary>
        /// Resolves an XPath relative to the XML root to a localized string. It reads the node's
        /// text-id, prefixes it with the vendor key indicator, and asks ReportRes for that name.
        /// When the resource is missing or empty, it returns the node's first child value instead.
        /// A missing node or missing text-id returns "" rather than throwing.
        /// </summary>
        public string GetReportResource(string XPath)
        {
            string r = "";
            try
            {
                // Casting a null SelectSingleNode result still gives null, so a missing node fails
                // on the next member access and lands in the outer catch, which returns "".
                string xid = ((XmlElement)_Root.SelectSingleNode(XPath)).SelectSingleNode("attribute::text-id").InnerText;

				// The prefix comes from VendorInfo here, while LoadReportResourceData writes its
				// "K_" prefix directly.
				string resTextResID = VendorInfo.GetString(VendorInfo.StringKey.K_KEY_INDICATOR) + xid;

				try
				{
					r = NGReportGen.Properties.ReportRes.ResourceManager.GetString(resTextResID);
					if (string.IsNullOrEmpty(r))
					{
						// FirstChild?.Value returns the first child's text, or null when the
						// element has no children, so an empty element can make this method return
						// null instead of "".
						r = _Root.SelectSingleNode(XPath).FirstChild?.Value;
					}
				}
				catch (Exception)
				{
					r = _Root.SelectSingleNode(XPath).FirstChild?.Value;
				}
			}
			catch
			{
                return "";
			}

            return r;
        }

        /// <summary>
        /// Returns a relative path "Languages\&lt;locale&gt;\" with a trailing backslash. It uses
        /// GlobalUtilities.GetAppLocale, not Application.CurrentCulture, and is not prefixed with
        /// the startup path the way the resource loader's path is.
        /// </summary>
        public string GetLocaleBasedRefPath()
        {
            return (("Languages" + "\\") 
                   + (GlobalUtilities.GetAppLocale() + "\\"));
        }
        
        /// <summary>
        /// Adds one item to both resource tables. A duplicate id already in reportResources throws
        /// before anything changes. A duplicate found only in reportResourcesDataTable throws after
        /// reportResources has been updated, leaving the two tables holding different keys.
        /// </summary>
        public void AddResourceDataItem(int resID, string desc, string resData)
        {
            reportResources.Add(resID, resData);
            reportResourcesDataTable.Add(resID, new ReportResourceData(resID, desc, resData));
        }

        /// <summary>
        /// Returns either the caller's string, a clamped replacement, or PrevValue. Input is parsed
        /// with en-US rules and compared in hundredths. Left with "1.5" gives 150, above 110, so
        /// "1.1" comes back. Any side with "0.3" gives 30, below 40, so "0.4" comes back. "0.75" is
        /// within range and is returned unchanged. Unparseable text returns PrevValue.
        /// </summary>
        public static string ValidateMargins(string marginValStr, string PrevValue, MarginType marginType)
        {
            int MINMargin = MIN_MARGIN;
            int MAXMargin = MAX_MARGIN;
            // Starting from PrevValue means a failed parse or an exception hands back the last
            // accepted value.
            string ValidatedValue = PrevValue;
            double parsedVal = 0D;

            try
            {
                switch (marginType) {
                case MarginType.Left:
                    MINMargin = MIN_MARGIN;
                    MAXMargin = MAX_LEFT_MARGIN;
                    break;
                case MarginType.Right:
                    MINMargin = MIN_MARGIN;
                    MAXMargin = MAX_MARGIN;
                    break;
                case MarginType.Top:
                    MINMargin = MIN_MARGIN;
                    MAXMargin = MAX_MARGIN;
                    break;
                case MarginType.Bottom:
                    MINMargin = MIN_MARGIN;
                    MAXMargin = MAX_MARGIN;
                    break;
                default:
                    MINMargin = MIN_MARGIN;
                    MAXMargin = MAX_MARGIN;
                    break;
                }

                // The culture is fixed to en-US so a dot is always the decimal separator, whatever
                // the machine's locale.
                if (double.TryParse(marginValStr, System.Globalization.NumberStyles.Float,
                                    new System.Globalization.CultureInfo("en-US", false), out parsedVal) == true)
                {
                    // An in-range value is returned exactly as typed, so "0.50" stays "0.50"
                    // rather than being normalized.
                    ValidatedValue = marginValStr;
                    parsedVal *= 100;

                    if (parsedVal < MINMargin) {
                        parsedVal = MINMargin;
                        // The clamped replacement is formatted with the current culture's
                        // ToString, unlike the en-US parse above, and is built from the limit
                        // divided by 100.
                        ValidatedValue = (MINMargin/100.0).ToString();
                    }
                    else if (parsedVal > MAXMargin) {
                        parsedVal = MAXMargin;
                        ValidatedValue = (MAXMargin/100.0).ToString();
                    }
                }

                // parsedVal is clamped alongside the string, but only ValidatedValue is returned.
                return ValidatedValue;
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
                // Any exception is logged and the best value so far is returned, so this method
                // does not throw to its caller.
                return ValidatedValue;
            }
        }

    }

    #endregion
}
