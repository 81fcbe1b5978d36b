/*
 * Fills and rebuilds print-dialog state for several single-barcode reports: HID profile master and
 * slave pairing, USB communication, SPCI, set-defaults, Bluetooth troubleshooting and SMS loading
 * instructions. Each Initialize method records the report kind in the shared
 * SingleBarcodeReportType field. It then prepares one report object with resources, hyperlink and
 * logo, and seeds the NGPrint object with the captions flag, the configured barcode text, the
 * mil-size and paper lists, orientation and margins from stored preferences. The matching Refresh
 * method copies the dialog's current values back onto that same report object and rebuilds
 * PrintObject.Document. The defaults, Bluetooth and SMS refreshes instead load a document sequence
 * from SingleBarcodeReportObj. Each method catches any exception, logs it and returns false.
 */
using System;
using System.Collections.Generic;
using EvraLin;
using MeltaLor;
using NGVendor;
using GlobalClass = DorriLia.Properties.DorriLiaRes;


namespace DorriLia
{
    /// <summary>
    /// This is the main application logic class.
    /// </summary>
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>
        /// To initialise Pairing Barcode for HIDP master print dialog box
        /// </summary>
        public bool InitializeHIDProfileMasterPrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
          
            // Every step sits in one try block, so a failure anywhere, such as a missing mil-size
            // key, a bad cast or a resource lookup, stops the rest of the setup and returns false.
            // Fields already written to PrintObject keep the values set before the failure.
            try
            {
                // The shared report-type field is overwritten by each Initialize method in this
                // file, so it holds the kind of the dialog initialised most recently.
                SingleBarcodeReportType = BarcodeTypes.PairingBarcodeHidProfileMaster;
                // The master dialog works on PairingCradleBarcodeReportObj. The object is
                // initialised, its HID_PROFILE_MASTER resources are loaded into a fresh
                // ResourceInfo, the configured hyperlink and the vendor logo are added, and the
                // result is handed back through SetResourceInfo.
                PairingCradleBarcodeReportObj.InitSingleBarcodeReport();
                ResourceInfo ri = new ResourceInfo();
                PairingCradleBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.HID_PROFILE_MASTER, ref ri);
                ri.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
                ri.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                PairingCradleBarcodeReportObj.SetResourceInfo(ri);

                // The captions checkbox starts from the report object's IncludeCaptions value; the
                // Refresh methods copy the user's choice back the other way.
                PrintObject.BarcodeLayoutCaptions = PairingCradleBarcodeReportObj.IncludeCaptions;
                // The barcodeData argument is replaced by the configured pairing-barcode-data
                // setting, so the value the caller passed is not used here. Because the string is
                // passed by value, the caller's own variable is left unchanged.
                barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/pairing-barcode-report-cradle/pairing-barcode-data");
                
                PrintObject.PairingBarcode = barcodeData;

                BarcodeGenerator bcodegen = new BarcodeGenerator();

                //to populate sizes
                Dictionary<string, object> milSizes = PairingCradleBarcodeReportObj.GetBarcodeFormats();
                // Formats are looked up by the string keys "0", "1", and so on up to Count-1, so
                // list position i always matches key i. A gap in the keys throws
                // KeyNotFoundException, and the method returns false. For example, three formats
                // keyed "0", "1" and "2" give three entries, in that order.
                for (int i = 0; i < milSizes.Count; i++)
                {

                    // Each value is cast to milSizeInfo and only its desc text is shown. A value
                    // of any other type throws InvalidCastException, which the catch below
                    // handles.
                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[(i.ToString())]).desc);
                }
                // The first format is preselected. Refresh passes this index straight to
                // SetMilSize, so it stays a position in MilSizeList, not a dictionary key.
                PrintObject.MilSizeListIndex = 0;

            
                // Paper names are added in the dictionary's enumeration order, and
                // PageSizeListIndex below is a position in this list.
                foreach (KeyValuePair<string, PaperType> kvp in PairingCradleBarcodeReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(kvp.Value.PaperName);
                }

                int prefLandscape = 0;
                // Only a stored value that parses to exactly 1 selects landscape. A missing or
                // non-numeric value, or any other number, leaves portrait.
                Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out prefLandscape);
                if (prefLandscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                // These starting values of 100 do not survive a failed parse. Double.TryParse
                // always assigns its out parameter and writes 0 when the preference is missing or
                // not a number, so that margin then becomes 0.
                double doubleLeft = 100;
                double doubleRight = 100;
                double doubleBottom = 100;
                double doubleTop = 100;

                // Margins are stored in hundredths and shown as fractions. A preference of "75"
                // gives 0.75, and "125" gives 1.25; Refresh multiplies by 100 again to get back to
                // the stored scale.
                Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out doubleLeft);
                PrintObject.LeftMargin = (double)doubleLeft / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out doubleRight);
                PrintObject.RightMargin = (double)doubleRight / (double)100;

                // Each margin reads its own preference key, so one unparsable entry sets only that
                // margin to 0.
                Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out doubleTop);
                PrintObject.TopMargin = (double)doubleTop / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out doubleBottom);
                PrintObject.BottomMargin = (double)doubleBottom / (double)100;

                byte bytePagesize = 0;
                // Byte.TryParse rejects negative numbers and anything above 255 and then writes 0,
                // so a bad preference selects the first paper size. A number in range but beyond
                // the end of PageSizeList is passed on as it is.
                Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out bytePagesize);
                PrintObject.PageSizeListIndex = bytePagesize;
                
                // The info entry is written only after every dialog field has been set.
                logger.Info(GetFunctionName(GetType().Name, GlobalClass.InitializeHIDProfileMasterPrintDialog) + GlobalClass.InitializesPairingBarcodeReportPrintDialog);

            }
            catch (Exception x)
            {
                // The short message goes to the class logger, and the full exception text with its
                // stack trace goes to ReporterUtil.LogError. The caller sees only the false
                // result.
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.InitializeHIDProfileMasterPrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                ReporterUtil.LogError(x.ToString(), x);
                return false;
            }
            // True is returned only when no step threw.
            return true;
        }

        /// <summary>
        /// Method to Refresh HIDP Slave barcode Print Report
        /// </summary>
        public bool RefreshHIDProfileSlavePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Pushes the dialog's current choices onto PairingHIDPSlaveBarcodeReportObj and
            // regenerates the preview. The PrintObject values read here are those
            // InitializeHIDProfileSlavePrintDialog seeded, possibly changed since by the user.
            try
            {
                // Fractions go back to hundredths through a truncating int cast. 0.75 becomes 75,
                // while 0.759 becomes 75.9 and then 75, so any part below one hundredth is
                // dropped.
                PairingHIDPSlaveBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                PairingHIDPSlaveBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                PairingHIDPSlaveBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                PairingHIDPSlaveBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                // Orientation is encoded as 1 for landscape and 0 for portrait, the same values
                // Initialize checks when it reads the landscape preference.
                PairingHIDPSlaveBarcodeReportObj.PageOrientation = PrintObject.Landscape == true ? 1 : 0;
                PairingHIDPSlaveBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                PairingHIDPSlaveBarcodeReportObj.IncludeCaptions = PrintObject.BarcodeLayoutCaptions;

                GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/pairing-barcode-report-cradle/pairing-barcode-prefix");
                // The caption text is looked up in the report resources under a path specific to
                // the HID slave report.
                string barcodeCaption = PairingHIDPSlaveBarcodeReportObj.GetReportResource("pairing-barcode-report-hidp-slave/pairing-barcode-caption");

                // Unlike Initialize, this method encodes the barcodeData argument, so the caller
                // decides what the printed barcode contains.
                PairingHIDPSlaveBarcodeReportObj.BarcodeData = barcodeData;
                PairingHIDPSlaveBarcodeReportObj.BarcodeTypeSelection = BarcodeTypes.PairingBarcodeHidProfileSlave;
                PairingHIDPSlaveBarcodeReportObj.Caption = barcodeCaption;

                // The selected dialog index is passed straight to SetMilSize. This relies on the
                // positional order in which Initialize filled MilSizeList from keys "0", "1" and
                // so on.
                PairingHIDPSlaveBarcodeReportObj.SetMilSize(PrintObject.MilSizeListIndex);
                // Document is cleared before generating. If GenerateFixedDocumentReport throws,
                // the dialog is left with no document rather than the previous preview.
                PrintObject.Document = null;
                PrintObject.Document = PairingHIDPSlaveBarcodeReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.RefreshHIDProfileSlavePrintDialog) + GlobalClass.GenerateUpdatedPairingBarcodeReportBasedOnUISettings);
                
            }

            catch (Exception x)
            {
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.RefreshHIDProfileSlavePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                ReporterUtil.LogError(x.ToString(), x);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method to Initialize Dialog box for Pairing HIDP Slave Barcode
        /// </summary>
        public bool InitializeHIDProfileSlavePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Follows the same sequence as the master dialog but prepares
            // PairingHIDPSlaveBarcodeReportObj with HID_PROFILE_SLAVE resources, the object
            // RefreshHIDProfileSlavePrintDialog later reads from.
            try
            {
                SingleBarcodeReportType = BarcodeTypes.PairingBarcodeHidProfileSlave;
                PairingHIDPSlaveBarcodeReportObj.InitSingleBarcodeReport();
                ResourceInfo ri = new ResourceInfo();
                PairingHIDPSlaveBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.HID_PROFILE_SLAVE, ref ri);
                ri.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
              
                ri.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                PairingHIDPSlaveBarcodeReportObj.SetResourceInfo(ri);

                PrintObject.BarcodeLayoutCaptions = PairingHIDPSlaveBarcodeReportObj.IncludeCaptions;
                // The barcode text comes from the same cradle pairing-barcode-data setting path
                // the master dialog reads, and it replaces the incoming argument.
                barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/pairing-barcode-report-cradle/pairing-barcode-data");
                PrintObject.PairingBarcode = barcodeData;

                BarcodeGenerator bcodegen = new BarcodeGenerator();

                //to populate sizes
                Dictionary<string, object> milSizes = PairingHIDPSlaveBarcodeReportObj.GetBarcodeFormats();
                // Same positional rule as the other dialogs: keys must run "0" to Count-1 with no
                // gap, or the method returns false.
                for (int i = 0; i < milSizes.Count; i++)
                {

                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[(i.ToString())]).desc);
                }
                PrintObject.MilSizeListIndex = 0;

                foreach (KeyValuePair<string, PaperType> kvp in PairingHIDPSlaveBarcodeReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(kvp.Value.PaperName);
                }

                int prefLandscape = 0;
                Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out prefLandscape);
                if (prefLandscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                // As in the other Initialize methods, a failed parse overwrites these starting
                // values with 0.
                double doubleLeft = 100;
                double doubleRight = 100;
                double doubleBottom = 100;
                double doubleTop = 100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out doubleLeft);
                PrintObject.LeftMargin = (double)doubleLeft / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out doubleRight);
                PrintObject.RightMargin = (double)doubleRight / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out doubleTop);
                PrintObject.TopMargin = (double)doubleTop / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out doubleBottom);
                PrintObject.BottomMargin = (double)doubleBottom / (double)100;

                byte bytePagesize = 0;
                // A page-size preference outside 0 to 255, or not numeric, selects index 0.
                Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out bytePagesize);
                PrintObject.PageSizeListIndex = bytePagesize;

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.InitializeHIDProfileSlavePrintDialog) + GlobalClass.InitializesPairingBarcodeReportPrintDialog);

            }
            catch (Exception x)
            {
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.InitializeHIDProfileSlavePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                ReporterUtil.LogError(x.ToString(), x);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method to Refresh Print dialog box for USB communication settings Barcode
        /// </summary>
        public bool RefreshUSBCommBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Applies the same copy-back and regenerate steps to USBCommBarcodeReportObj, tagging
            // the report as SerialUSBConnectivity and using the USB caption resource.
            try
            {
                USBCommBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                USBCommBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                USBCommBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                USBCommBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                USBCommBarcodeReportObj.PageOrientation = PrintObject.Landscape == true ? 1 : 0;
                USBCommBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                USBCommBarcodeReportObj.IncludeCaptions = PrintObject.BarcodeLayoutCaptions;

                string configuredBarcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-USB/barcode-data");
                string barcodeCaption = USBCommBarcodeReportObj.GetReportResource("single-barcode-report-USB/barcode-caption");

                // The barcode content is the caller's barcodeData argument, not the configured USB
                // barcode-data setting read just above.
                USBCommBarcodeReportObj.BarcodeData = barcodeData;
                USBCommBarcodeReportObj.BarcodeTypeSelection = BarcodeTypes.SerialUSBConnectivity;
                USBCommBarcodeReportObj.Caption = barcodeCaption;

                USBCommBarcodeReportObj.SetMilSize(PrintObject.MilSizeListIndex);
                // Cleared first, so a failed generation leaves no document instead of the earlier
                // one.
                PrintObject.Document = null;
                PrintObject.Document = USBCommBarcodeReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.RefreshUSBCommBarcodePrintDialog) + GlobalClass.GenerateUpdatedPairingBarcodeReportBasedOnUISettings);
            }
            catch (Exception x)
            {
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.RefreshUSBCommBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                ReporterUtil.LogError(x.ToString(), x);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method to Initialize Print Dialog box for USB Communication Settings Barcode
        /// </summary>
        public bool InitializeUSBCommBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Prepares USBCommBarcodeReportObj with REPORTER_USB_COMM_SETTINGS resources and the
            // shared hyperlink and logo before the dialog fields are seeded.
            try
            {
                SingleBarcodeReportType = BarcodeTypes.SerialUSBConnectivity;
                USBCommBarcodeReportObj.InitSingleBarcodeReport();
                ResourceInfo ri = new ResourceInfo();
                USBCommBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.REPORTER_USB_COMM_SETTINGS, ref ri);
                ri.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
                ri.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                USBCommBarcodeReportObj.SetResourceInfo(ri);


                PrintObject.BarcodeLayoutCaptions = USBCommBarcodeReportObj.IncludeCaptions;
                // The configured USB barcode text is stored in PairingBarcode, the same field the
                // pairing dialogs fill.
                barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-USB/barcode-data");
                PrintObject.PairingBarcode = barcodeData;

                BarcodeGenerator bcodegen = new BarcodeGenerator();

                //to populate sizes
                Dictionary<string, object> milSizes = USBCommBarcodeReportObj.GetBarcodeFormats();
                // Mil-size descriptions come from this report's own formats, keyed "0" to Count-1,
                // so the later SetMilSize index lines up with them.
                for (int i = 0; i < milSizes.Count; i++)
                {

                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[(i.ToString())]).desc);
                }
                PrintObject.MilSizeListIndex = 0;

                foreach (KeyValuePair<string, PaperType> kvp in USBCommBarcodeReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(kvp.Value.PaperName);
                }

                int prefLandscape = 0;
                Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out prefLandscape);
                if (prefLandscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                // Margin preferences are shared with the other reports in this file, so changing
                // one of these keys affects every dialog that reads it.
                double doubleLeft = 100;
                double doubleRight = 100;
                double doubleBottom = 100;
                double doubleTop = 100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out doubleLeft);
                PrintObject.LeftMargin = (double)doubleLeft / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out doubleRight);
                PrintObject.RightMargin = (double)doubleRight / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out doubleTop);
                PrintObject.TopMargin = (double)doubleTop / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out doubleBottom);
                PrintObject.BottomMargin = (double)doubleBottom / (double)100;

                byte bytePagesize = 0;
                // Out-of-range or non-numeric page-size preferences fall back to index 0.
                Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out bytePagesize);
                PrintObject.PageSizeListIndex = bytePagesize;

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.InitializeUSBCommBarcodePrintDialog) + GlobalClass.InitializesPairingBarcodeReportPrintDialog);

            }
            catch (Exception x)
            {
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.InitializeUSBCommBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                ReporterUtil.LogError(x.ToString(), x);
                return false;
            }
            return true;
        }
    

        /// <summary>
        /// Method to Refresh print dialog barcode for SPCI Barcode
        /// </summary>
        public bool RefreshSPCIBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Repeats the refresh steps for SPCIBarcodeReportObj with the SerialCommunication
            // barcode type and the SPCI caption resource.
            try
            {
                SPCIBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                SPCIBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                SPCIBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                SPCIBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                SPCIBarcodeReportObj.PageOrientation = PrintObject.Landscape == true ? 1 : 0;
                SPCIBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
                SPCIBarcodeReportObj.IncludeCaptions = PrintObject.BarcodeLayoutCaptions;

                string configuredBarcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-SPCI/barcode-data");
                string barcodeCaption = SPCIBarcodeReportObj.GetReportResource("single-barcode-report-SPCI/barcode-caption");

                // As in the other refreshes, the passed barcodeData, not the configured SPCI
                // setting, is what gets encoded.
                SPCIBarcodeReportObj.BarcodeData = barcodeData;
                SPCIBarcodeReportObj.BarcodeTypeSelection = BarcodeTypes.SerialCommunication;
                SPCIBarcodeReportObj.Caption = barcodeCaption;

                SPCIBarcodeReportObj.SetMilSize(PrintObject.MilSizeListIndex);
                // Cleared before generation, so an exception leaves Document null.
                PrintObject.Document = null;
                PrintObject.Document = SPCIBarcodeReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.RefreshSPCIBarcodePrintDialog) + GlobalClass.GenerateUpdatedPairingBarcodeReportBasedOnUISettings);
            }
            catch (Exception x)
            {
                ReporterUtil.LogError(x.ToString(), x);
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.RefreshSPCIBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method to Initialize Print Dialog box for Suppress Command Interface Barcode
        /// </summary>
        public bool InitializeSPCIBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Prepares SPCIBarcodeReportObj with SPCI resources and records SerialCommunication as
            // the current single-barcode report type.
            try
            {
                SingleBarcodeReportType = BarcodeTypes.SerialCommunication;
                SPCIBarcodeReportObj.InitSingleBarcodeReport();
                ResourceInfo ri = new ResourceInfo();
                SPCIBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.SPCI, ref ri);
                ri.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
                ri.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                SPCIBarcodeReportObj.SetResourceInfo(ri);


                PrintObject.BarcodeLayoutCaptions = SPCIBarcodeReportObj.IncludeCaptions;
                // The configured SPCI barcode-data setting replaces the incoming argument and is
                // exposed through PairingBarcode.
                barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-SPCI/barcode-data");
                PrintObject.PairingBarcode = barcodeData;

                BarcodeGenerator bcodegen = new BarcodeGenerator();

                //to populate sizes
                Dictionary<string, object> milSizes = SPCIBarcodeReportObj.GetBarcodeFormats();
                // A missing key or a non-milSizeInfo value here ends setup with false.
                for (int i = 0; i < milSizes.Count; i++)
                {

                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[(i.ToString())]).desc);
                }
                PrintObject.MilSizeListIndex = 0;

                foreach (KeyValuePair<string, PaperType> kvp in SPCIBarcodeReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(kvp.Value.PaperName);
                }

                int prefLandscape = 0;
                Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out prefLandscape);
                if (prefLandscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                // Each margin becomes 0 if its preference fails to parse; a stored "50" becomes
                // 0.5.
                double doubleLeft = 100;
                double doubleRight = 100;
                double doubleBottom = 100;
                double doubleTop = 100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out doubleLeft);
                PrintObject.LeftMargin = (double)doubleLeft / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out doubleRight);
                PrintObject.RightMargin = (double)doubleRight / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out doubleTop);
                PrintObject.TopMargin = (double)doubleTop / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out doubleBottom);
                PrintObject.BottomMargin = (double)doubleBottom / (double)100;

                byte bytePagesize = 0;
                // Byte parsing limits the stored index to 0 to 255, and anything else gives 0.
                Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out bytePagesize);
                PrintObject.PageSizeListIndex = bytePagesize;

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.InitializeSPCIBarcodePrintDialog) + GlobalClass.InitializesPairingBarcodeReportPrintDialog);

            }
            catch (Exception x)
            {
             
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.InitializeSPCIBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                ReporterUtil.LogError(x.ToString(), x);
                return false;
            }
            return true;
        }
    
        /// <summary>
        /// Method to refresh the Defaults Barcode report
        /// </summary>
        public bool RefreshDefaultsBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Builds a whole document sequence through SingleBarcodeReportObj instead of a single
            // fixed document. Neither barcodeData nor the dialog's margin, size or caption fields
            // are read here.
            try
            {

                // The info entry is written before the load, so it appears even when
                // LoadSetDefaultsBarcodesReport then throws.
                logger.Info(GetFunctionName(GetType().Name, GlobalClass.RefreshDefaultsBarcodePrintDialog) + GlobalClass.GenerateSetDefaultsBarcodeReportBasedOnUISettings);
                PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadSetDefaultsBarcodesReport();

            }

           
            catch (Exception x)
            {
                ReporterUtil.LogError(x.ToString(), x);
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.RefreshDefaultsBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Replaces PrintObject.DocumentSequence with the Bluetooth troubleshooting sequence from
        /// SingleBarcodeReportObj. The barcodeData argument and the dialog's layout fields are not
        /// used, and the info entry is logged only after the load succeeds.
        /// </summary>
        public bool RefreshBluetoothTroubleshootBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            try
            {
                PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadBluetoothTroubleshootBarcodesReport();
                logger.Info(GetFunctionName(GetType().Name, GlobalClass.RefreshBluetoothTroubleshootBarcodePrintDialog) + GlobalClass.GenerateBluetoothPairingTroubleshootBarcodeReportBasedOnUISettings);

            }
            catch (Exception x)
            {
                ReporterUtil.LogError(x.ToString(), x);
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.RefreshBluetoothTroubleshootBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Takes only the print object: the SMS loading-instructions sequence is loaded from
        /// SingleBarcodeReportObj into DocumentSequence, with no barcode content or dialog layout
        /// values involved. Failure is logged and reported as false.
        /// </summary>
        public bool RefreshSMSLoadingInstructionsPrintDialog(ref NGPrint PrintObject)
        {
            try
            {
                PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadSMSLoadingInstructionsReport();

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.RefreshSMSLoadingInstructionsPrintDialog) + GlobalClass.RefreshSMSLoadingInstructionsReportBasedOnUISettings);
            }
            catch (Exception x)
            {
                ReporterUtil.LogError(x.ToString(), x);
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.RefreshSMSLoadingInstructionsPrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Method to Initialize Defaults Barcode Print Dialog Box
        /// </summary>
        public bool InitializeDefaultsBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            // Prepares DefaultsBarcodeReportObj with SetDefaults resources and seeds the dialog
            // like the other Initialize methods. RefreshDefaultsBarcodePrintDialog does not read
            // this object, because it builds its output through SingleBarcodeReportObj.
            try
            {
                SingleBarcodeReportType = BarcodeTypes.SetDefaults;
                DefaultsBarcodeReportObj.InitSingleBarcodeReport();
                ResourceInfo ri = new ResourceInfo();
                DefaultsBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.SetDefaults, ref ri);
                ri.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
                ri.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                DefaultsBarcodeReportObj.SetResourceInfo(ri);


                PrintObject.BarcodeLayoutCaptions = DefaultsBarcodeReportObj.IncludeCaptions;
                // The set-defaults barcode-data setting replaces the argument and is stored in
                // PairingBarcode.
                barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-set-defaults/barcode-data");
                PrintObject.PairingBarcode = barcodeData;

                BarcodeGenerator bcodegen = new BarcodeGenerator();

                //to populate sizes
                Dictionary<string, object> milSizes = DefaultsBarcodeReportObj.GetBarcodeFormats();
                // Positional keys "0" to Count-1 fill the size list; a gap ends setup with false.
                for (int i = 0; i < milSizes.Count; i++)
                {

                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[(i.ToString())]).desc);
                }
                PrintObject.MilSizeListIndex = 0;

                foreach (KeyValuePair<string, PaperType> kvp in DefaultsBarcodeReportObj.GetPaperSizeList())
                {
                    PrintObject.PageSizeList.Add(kvp.Value.PaperName);
                }

                int prefLandscape = 0;
                Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out prefLandscape);
                if (prefLandscape == 1)
                    PrintObject.Landscape = true;
                else
                    PrintObject.Landscape = false;

                // These 100 defaults are overwritten with 0 whenever the matching preference fails
                // to parse.
                double doubleLeft = 100;
                double doubleRight = 100;
                double doubleBottom = 100;
                double doubleTop = 100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out doubleLeft);
                PrintObject.LeftMargin = (double)doubleLeft / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out doubleRight);
                PrintObject.RightMargin = (double)doubleRight / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out doubleTop);
                PrintObject.TopMargin = (double)doubleTop / (double)100;

                Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out doubleBottom);
                PrintObject.BottomMargin = (double)doubleBottom / (double)100;

                byte bytePagesize = 0;
                // A preference above 255, negative or non-numeric gives page-size index 0.
                Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out bytePagesize);
                PrintObject.PageSizeListIndex = bytePagesize;

                logger.Info(GetFunctionName(GetType().Name, GlobalClass.InitializeDefaultsBarcodePrintDialog) + GlobalClass.InitializesDeafultsBarcodeReportPrintDialog);

            }
            catch (Exception x)
            {
                ReporterUtil.LogError(x.ToString(), x);
                logger.Error(GetFunctionName(GetType().Name, GlobalClass.InitializeDefaultsBarcodePrintDialog) + GlobalClass.Exception + GlobalClass.Colon + x.Message);
                return false;
            }
            return true;
        }
    }
}
