/*
 * Builds the print-dialog model (NGPrint) for several single-barcode reports and prints the report
 * chosen in it. An Initialize method runs first. It records the report kind in
 * SingleBarcodeReportType, sets up that kind's report object, and fills the dialog's size lists
 * and its orientation, margins and paper index from stored preferences. A Refresh method then
 * copies the dialog's edited values back onto the report object, or loads a ready-made document
 * sequence, for preview. PrintSingleBarcodeReport reads the shared SingleBarcodeReportType to pick
 * which report object to print. Preferences and report objects hold margins in hundredths, while
 * the dialog holds them divided by 100.
 */
namespace DorriLia
{
	using MeltaLor;
	using EvraLin;
	using RentaNex;
	using NGWebServiceManager;
	using System;
	using System.ServiceProcess;
	using System.Collections;
	using System.Collections.Generic;
	using NLog;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Threading;
	using Microsoft.Win32;
	using System.Security.Cryptography;
	using System.Windows.Ink;

	public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
	{
		#region FW PAIRING BARCODES

		/// <summary>
		/// Prepares the dialog for the troubleshoot barcode, which is built and printed through
		/// DefaultsBarcodeReportObj. Returns false after logging if any step throws; by then
		/// PrintObject may already be partly filled.
		/// </summary>
		public bool InitializeBluetoothTroubleshootBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
		{
			try
			{
				// This type is what PrintSingleBarcodeReport later switches on, so printing after
				// this call goes through DefaultsBarcodeReportObj.
				SingleBarcodeReportType = BarcodeTypes.BARCODE_SET_DEFAULTS_SCANNER;
				DefaultsBarcodeReportObj.InitSingleBarcodeReport();

				ResourceInfo res_info = new ResourceInfo();
				// res_info is passed by ref to the loader. The hyperlink and logo are assigned
				// after the load, so these two values are the ones handed to SetResourceInfo,
				// whatever the load put in those fields.
				DefaultsBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.PAIR_TROUBLESHOOT_BARCODE, ref res_info);
				res_info.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");

				res_info.LogoBitmap = NGVendor.VendorInfo.GetImage("PrintLogo");
				DefaultsBarcodeReportObj.SetResourceInfo(res_info);

				//Initialize UI
				PrintObject.BarcodeLayoutCaptions = DefaultsBarcodeReportObj.IncludeCaptions;

				// The barcode shown in the dialog comes from the configured barcode-data setting
				// for the defaults report.
				barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-set-defaults/barcode-data");
				PrintObject.PairingBarcode = barcodeData;

				BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

				//For barcode sizes
				Dictionary<string, object> formatList = DefaultsBarcodeReportObj.GetBarcodeFormats();
		
				// Format entries are looked up by the string keys "0", "1", … up to Count-1. If a
				// key is missing or an entry is not a milSizeInfo, the lookup or cast throws and
				// the method returns false. For example, three formats give keys "0", "1" and "2"
				// and three descriptions.
				for (int mi = 0; mi < formatList.Count; mi++)
				{
					// Descriptions are appended to whatever MilSizeList already holds; the list is
					// not cleared first.
					PrintObject.MilSizeList.Add(((milSizeInfo)formatList[mi.ToString()]).desc);
				}
				// The first size is always preselected, whatever the report last used.
				PrintObject.MilSizeListIndex = 0;
			

				//For papers
				IEnumerator iEnum = DefaultsBarcodeReportObj.GetPaperSizeList().GetEnumerator();

				// Paper names are added in the dictionary's enumeration order. PageSizeListIndex,
				// set below from a preference, indexes into this order.
				while (iEnum.MoveNext())
				{
					KeyValuePair<string, PaperType> pair = (KeyValuePair<string, PaperType>)iEnum.Current;
					PrintObject.PageSizeList.Add(pair.Value.PaperName);
				}

			
			
				//Initialize OS Printing SystemSettings
				//Printer Portrait/Landscape
				int printOrientationSelection = 0;
				// If the preference is missing or unparsable, TryParse leaves 0, which lands in
				// the portrait branch.
				Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out printOrientationSelection);
				// Only a stored value of exactly 1 means landscape; 0, 2, -1 and anything else
				// give portrait.
				if (printOrientationSelection == 1)
				{
					PrintObject.Landscape = true;
				}
				else
				{
					PrintObject.Landscape = false;
				}

				//Printer Margins
				double valLeftMargin = 100;
				double valRightMargin = 100;
				double valBottomMargin = 100;
				double valTopMargin = 100;
				// TryParse overwrites the out variable with 0 on failure, so an unparsable
				// preference yields a 0 margin rather than the initial 100.
				Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out valLeftMargin);
				// The stored value is in hundredths and the dialog holds the quotient. A stored
				// "75" becomes 0.75, and the Refresh and Print paths multiply by 100 again to get
				// back 75.
				PrintObject.LeftMargin = valLeftMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out valRightMargin);
				PrintObject.RightMargin = valRightMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out valTopMargin);
				PrintObject.TopMargin = valTopMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out valBottomMargin);
				PrintObject.BottomMargin = valBottomMargin/100;

				//Printer Sheet Sizes

				byte valPrintPageSizePaperIdx = (byte)(0);
				// Byte parsing accepts only 0 to 255. A negative, larger or non-numeric value
				// fails and leaves index 0, the first paper in the list.
				Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out valPrintPageSizePaperIdx);
				PrintObject.PageSizeListIndex = valPrintPageSizePaperIdx;

				logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeBluetoothTroubleshootBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.InitializesBluetoothPairingTroubleshootBarcodeReportPrintDialog);
			}
			catch (Exception ex)
			{
				// The exception is logged through both the NLog logger and ReporterUtil before the
				// false result tells the caller that the dialog is not ready.
				logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeBluetoothTroubleshootBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
				ReporterUtil.LogError(ex.ToString(), ex);
				return false;
			}
			return true;
		}

        #endregion

        #region STANDARD and SMSIMAGERPRO

        /// <summary>
        /// Runs the same setup as the troubleshoot initializer, but loads the SMS_INSTRUCTIONS
        /// report resources into DefaultsBarcodeReportObj.
        /// </summary>
        public bool InitializeSMSLoadingInstructionsPrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            try
            {
                // Because the type is set to the defaults-scanner value, PrintSingleBarcodeReport
                // prints this report through DefaultsBarcodeReportObj.
                SingleBarcodeReportType = BarcodeTypes.BARCODE_SET_DEFAULTS_SCANNER;
                DefaultsBarcodeReportObj.InitSingleBarcodeReport();

                ResourceInfo res_info = new ResourceInfo();
                // Only the report type passed here differs from the troubleshoot path. Both share
                // one report object, so the most recent initializer's resources win.
                DefaultsBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.SMS_INSTRUCTIONS, ref res_info);
                
                res_info.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");

                res_info.LogoBitmap = NGVendor.VendorInfo.GetImage("PrintLogo");
                DefaultsBarcodeReportObj.SetResourceInfo(res_info);

                //Initialize UI
                PrintObject.BarcodeLayoutCaptions = DefaultsBarcodeReportObj.IncludeCaptions;

                barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-set-defaults/barcode-data");
                PrintObject.PairingBarcode = barcodeData;

                BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

                //For barcode sizes
                Dictionary<string, object> formatList = DefaultsBarcodeReportObj.GetBarcodeFormats();
		
                // The same "0".."Count-1" key lookup as above applies; a gap in the keys throws
                // and makes the method return false.
                for (int mi = 0; mi < formatList.Count; mi++)
                {
                    PrintObject.MilSizeList.Add(((milSizeInfo)formatList[mi.ToString()]).desc);
                }
                PrintObject.MilSizeListIndex = 0;
			

                //For papers
                IEnumerator iEnum = DefaultsBarcodeReportObj.GetPaperSizeList().GetEnumerator();

                while (iEnum.MoveNext())
                {
                    KeyValuePair<string, PaperType> pair = (KeyValuePair<string, PaperType>)iEnum.Current;
                    PrintObject.PageSizeList.Add(pair.Value.PaperName);
                }

			
			
                //Initialize OS Printing SystemSettings
                //Printer Portrait/Landscape
                int printOrientationSelection = 0;
                // A value of 1 selects landscape. Any other value, or a failed parse (0), selects
                // portrait.
                Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out printOrientationSelection);
                if (printOrientationSelection == 1)
                {
                    PrintObject.Landscape = true;
                }
                else
                {
                    PrintObject.Landscape = false;
                }

                //Printer Margins
                double valLeftMargin = 100;
                double valRightMargin = 100;
                double valBottomMargin = 100;
                double valTopMargin = 100;
                // A failed parse sets the margin to 0, not 100; a stored "50" becomes 0.5 in the
                // dialog.
                Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out valLeftMargin);
                PrintObject.LeftMargin = valLeftMargin / 100;
                Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out valRightMargin);
                PrintObject.RightMargin = valRightMargin / 100;
                Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out valTopMargin);
                PrintObject.TopMargin = valTopMargin / 100;
                Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out valBottomMargin);
                PrintObject.BottomMargin = valBottomMargin / 100;

                //Printer Sheet Sizes

                byte valPrintPageSizePaperIdx = (byte)(0);
                // The stored index is used as is, with no check against the number of paper names
                // added above.
                Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out valPrintPageSizePaperIdx);
                PrintObject.PageSizeListIndex = valPrintPageSizePaperIdx;

                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSMSLoadingInstructionsPrintDialog) + DorriLia.Properties.DorriLiaRes.InitializesDeafultsBarcodeReportPrintDialog);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSMSLoadingInstructionsPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        #endregion

        #region iOS Barcodes
        /// <summary>
        /// Pushes the dialog's current choices into RebootScannerBarcodeReportObj and regenerates
        /// the preview document. It expects the reboot-scanner initializer to have set up the
        /// report object and the dialog lists first. Returns false, after logging, if anything
        /// throws.
        /// </summary>
        public bool RefreshRebootScannerBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
        {
            try
            {
                //Do the UI settings here
                //Printer Portrait/Landscape
                RebootScannerBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                // Dialog margins are fractions, so they are scaled back to hundredths and
                // truncated. For example, 0.5 gives 50 and 0.255 gives 25, because 25.5 truncates.
                RebootScannerBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                RebootScannerBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                RebootScannerBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                RebootScannerBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
                // Copies the dialog's paper selection straight into the report object as its paper
                // index.
                RebootScannerBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;

                // Captions are copied from the dialog's check state, which the initializer first
                // took from the report object.
                RebootScannerBarcodeReportObj.IncludeCaptions = PrintObject.BarcodeLayoutCaptions;
				
                string barcodeData_appres = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-reboot-scanner/barcode-data");
                // The caption is read from the report's own loaded resources under the
                // reboot-scanner caption key.
                string barcodeCaption = RebootScannerBarcodeReportObj.GetReportResource("single-barcode-report-reboot-scanner/barcode-caption");
				
                // The barcode content printed here is the caller's barcodeData argument.
                RebootScannerBarcodeReportObj.BarcodeData = barcodeData;
                RebootScannerBarcodeReportObj.BarcodeTypeSelection = BarcodeTypes.BARCODE_SYSTEM_REBOOT_SCANNER;
                RebootScannerBarcodeReportObj.Caption = barcodeCaption;
                // MilSizeListIndex is the position in the size list built from GetBarcodeFormats,
                // which matches the "0".."n-1" keys used to fill it.
                RebootScannerBarcodeReportObj.SetMilSize(PrintObject.MilSizeListIndex);
                


                // The document is cleared before regeneration. If GenerateFixedDocumentReport
                // throws, the dialog is left with no document instead of the previous preview, and
                // the method returns false.
                PrintObject.Document = null;
                PrintObject.Document = RebootScannerBarcodeReportObj.GenerateFixedDocumentReport();

                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshRebootScannerBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.GenerateSetRebootScannerBarcodeReportBasedOnUISettings);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshRebootScannerBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }
        
	#endregion
	#region Other Barcodes
		/// <summary>
		/// Sets up the reboot-scanner barcode dialog, following the same steps as the defaults
		/// initializers but with RebootScannerBarcodeReportObj and the REBOOT_BARCODE resources.
		/// This type selection makes PrintSingleBarcodeReport use the reboot-scanner branch.
		/// </summary>
		public bool InitializeRebootScannerBarcodePrintDialog(string barcodeData, ref NGPrint PrintObject)
		{
			try
			{
				//Initialize UI
				SingleBarcodeReportType = BarcodeTypes.BARCODE_SYSTEM_REBOOT_SCANNER;
				// Initialization comes before LoadReportResources and SetResourceInfo, as in the
				// other initializers.
				RebootScannerBarcodeReportObj.InitSingleBarcodeReport();

				ResourceInfo res_info = new ResourceInfo();
				RebootScannerBarcodeReportObj.LoadReportResources(GlobalEnumerations.ReportTypes.REBOOT_BARCODE, ref res_info);
				res_info.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");

				res_info.LogoBitmap = NGVendor.VendorInfo.GetImage("PrintLogo");
				RebootScannerBarcodeReportObj.SetResourceInfo(res_info);

				//Initialize UI
				PrintObject.BarcodeLayoutCaptions = RebootScannerBarcodeReportObj.IncludeCaptions;

				// The dialog's barcode text comes from the reboot-scanner barcode-data setting.
				barcodeData = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/single-barcode-report-reboot-scanner/barcode-data");
				PrintObject.PairingBarcode = barcodeData;

				BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

				//For barcode sizes
				Dictionary<string, object> formatList = RebootScannerBarcodeReportObj.GetBarcodeFormats();
		
				for (int mi = 0; mi < formatList.Count; mi++)
				{
					PrintObject.MilSizeList.Add(((milSizeInfo)formatList[mi.ToString()]).desc);
				}
				PrintObject.MilSizeListIndex = 0;
			

				//For papers
				IEnumerator iEnum = DefaultsBarcodeReportObj.GetPaperSizeList().GetEnumerator();

				// Paper names here are read from DefaultsBarcodeReportObj, unlike the size list,
				// which is read from the reboot-scanner object.
				while (iEnum.MoveNext())
				{
					KeyValuePair<string, PaperType> pair = (KeyValuePair<string, PaperType>)iEnum.Current;
					PrintObject.PageSizeList.Add(pair.Value.PaperName);
				}
			
			
				//Initialize OS Printing SystemSettings
				//Printer Portrait/Landscape
				int printOrientationSelection = 0;
				// Missing or non-numeric preference values parse to 0 and give portrait; only 1
				// gives landscape.
				Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out printOrientationSelection);
				if (printOrientationSelection == 1)
				{
					PrintObject.Landscape = true;
				}
				else
				{
					PrintObject.Landscape = false;
				}

				//Printer Margins
				double valLeftMargin = 100;
				double valRightMargin = 100;
				double valBottomMargin = 100;
				double valTopMargin = 100;
				// Each margin preference is divided by 100. A stored "100" becomes 1.0, and a
				// failed parse becomes 0.
				Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out valLeftMargin);
				PrintObject.LeftMargin = valLeftMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out valRightMargin);
				PrintObject.RightMargin = valRightMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out valTopMargin);
				PrintObject.TopMargin = valTopMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out valBottomMargin);
				PrintObject.BottomMargin = valBottomMargin/100;

				//Printer Sheet Sizes
				
				byte valPrintPageSizePaperIdx = (byte)(0);
				// An out-of-range byte text such as "300" fails to parse and selects paper index
				// 0.
				Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out valPrintPageSizePaperIdx);
				PrintObject.PageSizeListIndex = valPrintPageSizePaperIdx;

				logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeRebootScannerBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.InitializesRebootScannerBarcodeReportPrintDialog);
			}
			catch (Exception ex)
			{
				logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeRebootScannerBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
				ReporterUtil.LogError(ex.ToString(), ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Replaces the dialog's document sequence with the sample barcodes report from
		/// SingleBarcodeReportObj. Returns false after logging if loading throws; the previous
		/// sequence is then left in place.
		/// </summary>
		public bool RefreshSampleBarcodePrintDialog(string caption, ref NGPrint PrintObject)
		{
			
			try
			{
				// This is assigned only after LoadSampleBarcodesReport returns, so a failed load
				// never overwrites the current sequence.
				PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadSampleBarcodesReport();
								
				logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSampleBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.RefreshTheSampleBarcodePrintDialog);
			}
			catch (Exception ex)
			{
				ReporterUtil.LogError(ex.ToString(), ex);
				logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshSampleBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Loads the report named by ReportName from SingleBarcodeReportObj as the dialog's
		/// document sequence.
		/// </summary>
		public bool RefreshADFTrainingPrintDialog(string ReportName, ref NGPrint PrintObject)
		{
			try
			{
				// The info entry is written before the load, so it appears in the log even when
				// the load then fails and the error entry follows it.
				logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshADFTrainingPrintDialog) + DorriLia.Properties.DorriLiaRes.Refresh_ADFTrainingPrintDialog);
				PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadADFTrainingReport(ReportName);
			}
			catch (Exception ex)
			{
				ReporterUtil.LogError(ex.ToString(), ex);
				logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshADFTrainingPrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Loads the mode-change barcodes report, with the snapi flag passed through to choose its
		/// variant, and returns false if loading throws.
		/// </summary>
		public bool RefreshModeChangeBarcodePrintDialog(bool snapi, string caption, ref NGPrint PrintObject)
		{

			try
			{
				// The previous DocumentSequence stays in place if LoadModeChangeBarcodesReport
				// throws.
				PrintObject.DocumentSequence = SingleBarcodeReportObj.LoadModeChangeBarcodesReport(snapi);

				logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshModeChangeBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.RefreshesTheModeChangeBarcodePrintDialog);
			}
			catch (Exception ex)
			{
				ReporterUtil.LogError(ex.ToString(), ex);
				logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.RefreshModeChangeBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills only the orientation, margins and paper index from preferences; no report object
		/// is touched. SingleBarcodeReportType is left unchanged here, so a later
		/// PrintSingleBarcodeReport prints whichever type an earlier initializer set.
		/// </summary>
		public bool InitializeSampleBarcodePrintDialog(string caption, ref NGPrint PrintObject)
		{
			try
			{
				//Do the UI settings here
				//Initialize OS Printing SystemSettings
				//Printer Portrait/Landscape
				int printOrientationSelection = 0;
				// Only a parsed value of 1 gives landscape; a failed parse leaves 0 and gives
				// portrait.
				Int32.TryParse(GetManager().Resources.PreferenceGet("100105"), out printOrientationSelection);
				if (printOrientationSelection == 1)
				{
					PrintObject.Landscape = true;
				}
				else
				{
					PrintObject.Landscape = false;
				}

				//Printer Margins
				double valLeftMargin = 100;
				double valRightMargin = 100;
				double valBottomMargin = 100;
				double valTopMargin = 100;
				// Unparsable margin preferences become 0; valid ones are divided by 100, so "25"
				// gives 0.25.
				Double.TryParse(GetManager().Resources.PreferenceGet("100103"), out valLeftMargin);
				PrintObject.LeftMargin = valLeftMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100104"), out valRightMargin);
				PrintObject.RightMargin = valRightMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100101"), out valTopMargin);
				PrintObject.TopMargin = valTopMargin/100;
				Double.TryParse(GetManager().Resources.PreferenceGet("100102"), out valBottomMargin);
				PrintObject.BottomMargin = valBottomMargin/100;

				//Printer Sheet Sizes
				byte valPrintPageSizePaperIdx = (byte)(0);
				// Values outside 0 to 255 fail to parse and select the first paper.
				Byte.TryParse(GetManager().Resources.PreferenceGet("100100"), out valPrintPageSizePaperIdx);
				PrintObject.PageSizeListIndex = valPrintPageSizePaperIdx;

				logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSampleBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.InitializeSampleBarcodePrintDialog);
			}
			catch (Exception ex)
			{
				ReporterUtil.LogError(ex.ToString(), ex);
				logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.InitializeSampleBarcodePrintDialog) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message);
				return false;
			}
			return true;
		}

		#endregion

		#region Barcode Report Functions
		/// <summary>
		/// Prints through whichever report object matches SingleBarcodeReportType, as set by the
		/// last initializer that ran. Nothing here catches exceptions, so a failure in PrintReport
		/// reaches the caller. The method has no return value to signal which branch ran.
		/// </summary>
		public void PrintSingleBarcodeReport(ref NGPrint PrintObject)
		{
			// Each case follows the same pattern: copy the dialog settings if there is a dialog,
			// then print that case's report object.
			switch (SingleBarcodeReportType)
			{
				case BarcodeTypes.BARCODE_PAIRING_HOST_BARCODE:
					// With a null PrintObject, the report object prints with whatever orientation,
					// margins and paper index it already holds.
					if (PrintObject != null)
					{
						// The dialog's Landscape flag maps to the two PrintOrientation values,
						// cast to int for the report object.
						PairingHostBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						// Margins are converted from dialog fractions back to truncated
						// hundredths, so 0.75 gives 75.
						PairingHostBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						PairingHostBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						PairingHostBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						PairingHostBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						PairingHostBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					// PrintReport runs whether or not the settings were copied above.
					PairingHostBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_PAIRING_CRADLE_BARCODE:
					if (PrintObject != null)
					{
						PairingCradleBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						PairingCradleBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						PairingCradleBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						PairingCradleBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						PairingCradleBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						PairingCradleBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					PairingCradleBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_PAIRING_SPPMASTER_BARCODE:
					if (PrintObject != null)
					{
						PairingSPPMasterBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						PairingSPPMasterBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						PairingSPPMasterBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						PairingSPPMasterBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						PairingSPPMasterBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						PairingSPPMasterBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					PairingSPPMasterBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_PAIRING_SPPSLAVE_BARCODE:
					if (PrintObject != null)
					{
						PairingSPPSlaveBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						PairingSPPSlaveBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						PairingSPPSlaveBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						PairingSPPSlaveBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						PairingSPPSlaveBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						PairingSPPSlaveBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					PairingSPPSlaveBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_PAIRING_HIDPSLAVE_BARCODE:
					if (PrintObject != null)
					{
						PairingHIDPSlaveBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						PairingHIDPSlaveBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						PairingHIDPSlaveBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						PairingHIDPSlaveBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						PairingHIDPSlaveBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						PairingHIDPSlaveBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					PairingHIDPSlaveBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_COMM_USB:
					if (PrintObject != null)
					{
						USBCommBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						USBCommBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						USBCommBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						USBCommBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						USBCommBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						USBCommBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					USBCommBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_SPCI:
					if (PrintObject != null)
					{
						SPCIBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						SPCIBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						SPCIBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						SPCIBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						SPCIBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						SPCIBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					SPCIBarcodeReportObj.PrintReport();
					break;

				// The reboot-scanner branch, selected by
				// InitializeRebootScannerBarcodePrintDialog.
				case BarcodeTypes.BARCODE_SYSTEM_REBOOT_SCANNER:
					if (PrintObject != null)
					{
						RebootScannerBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						RebootScannerBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						RebootScannerBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						RebootScannerBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						RebootScannerBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						RebootScannerBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					RebootScannerBarcodeReportObj.PrintReport();
					break;

				// Both the troubleshoot and SMS-instructions initializers select this branch, so
				// each prints whatever DefaultsBarcodeReportObj last loaded.
				case BarcodeTypes.BARCODE_SET_DEFAULTS_SCANNER:
					if (PrintObject != null)
					{
						DefaultsBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						DefaultsBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						DefaultsBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						DefaultsBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						DefaultsBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						DefaultsBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					DefaultsBarcodeReportObj.PrintReport();
					break;

				case BarcodeTypes.BARCODE_TRIGGER_ASSIGNMENT:
					if (PrintObject != null)
					{
						TriggerBarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PrintOrientation.PRINTER_ORIENTATION_LANDSCAPE : (int)PrintOrientation.PRINTER_ORIENTATION_PORTRAIT;
						TriggerBarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
						TriggerBarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
						TriggerBarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
						TriggerBarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
						TriggerBarcodeReportObj.PaperSizeIndex = (int)PrintObject.PageSizeListIndex;
					}
					TriggerBarcodeReportObj.PrintReport();
					break;

				// An unmatched type, including one never set by an initializer, prints nothing and
				// reports nothing to the caller.
				default:
					break;
			}
		}

		#endregion
	}
}
