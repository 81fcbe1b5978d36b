using System;
using System.IO;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

using MeltaLor;

namespace EvraLin
{
	/// <summary>
	/// INVENTORY TRACKING: ScannerListReport
	/// </summary>
	public class StagingScannerListReport : Report
	{
		/// <summary>
		/// StagingReportInfo
		/// </summary>
		private StagingReportInfo stagingRptInfo = new StagingReportInfo ();

		/// <summary>
		/// ResourceInfo
		/// </summary>
		private ResourceInfo resourceInfoObj = new ResourceInfo();

		/// <summary>
		/// true if more pages need to be printed, false otherwise.
		/// </summary>
		private bool MorePages = true;

		private const int MAX_PAGE_WIDTH = 850; //decimal wide

		private const int MAX_PAGE_HEIGHT = 850; //decimal high

		/// <summary>
		/// variable to keep track of total pages.
		/// </summary>
		int TotalPages;

		private const int PAGE_COLUMN0_POS = 50;
		private const int PAGE_COLUMN1_POS = 300;
		private const int PAGE_COLUMN2_POS = 450;
		private const int PAGE_COLUMN3_POS = 520;

		private const int TEXT_INDENT = 20;

		/// <summary>
		/// number of lines to be printed on each page.
		/// </summary>
		private const int NUM_LINES_PER_PAGE = 12;

		/// <summary>
		/// Keeps track of barcode for each page.
		/// </summary>
		private Hashtable tblBarcodesPerPage = new Hashtable();

		/// <summary>
		/// Keeps track of barcode for each config paramenter.
		/// </summary>
		private Hashtable ConfigParamBarcodes = new Hashtable();	
		

		BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

		/// <summary>
		/// Scanner object 
		/// </summary>
		Scanner scannerObj;

		/// <summary>
		/// Scanner Info object 
		/// </summary>
		ScannerInfo scannerInfoObj = new ScannerInfo();

		/// <summary>
		/// Summary Report Info object 
		/// </summary>
		SummaryReportInfo summaryRptInfo = new SummaryReportInfo();

		/// <summary>
		/// holds position of column for each page.
		/// </summary>
		private int[] PageColumn = new int[10];

		/// <summary>
		/// keeps track of page count.
		/// </summary>
		int count = 0;
		int totPages=0;

		/// <summary>
		/// print font.
		/// </summary>
		private System.Drawing.Font printFont;

		/// <summary>
		/// Number of Lines for each page.
		/// </summary>
		private int LinesPerPage;

		/// <summary>
		///  Scanner object.
		/// </summary>
		IEnumerator queryScanners;

		/// <summary>
		/// Scanner count.
		/// </summary>
		int scannerCount;

		/// <summary>
		/// Mfg date as string
		/// </summary>
		private string MfgDateString= "";	

		/// <summary>
		/// Show or hide the first title row in the CSV.
		/// </summary>
		private bool csvTitleRowVisable = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public StagingScannerListReport()
		{
			// set report resources to target report.
			LoadReportResources (GlobalEnumerations.ReportTypes.INVENTORY_CSVIMP_STG, ref resourceInfoObj, ref stagingRptInfo);   
		}


		/// <summary>
		/// Initialize
		/// </summary>
		public void InitScannerListReport ()
		{
			// Resets shared report state through the base class, ahead of DocInitPage and
			// CreatePage.
			InitReport ();
		}


		/// <summary>
		/// Sets StagingReport Info.
		/// </summary>
		/// <param name="StagingRptInfo">Staging Report Info</param>
		/// <returns>success or fail</returns>
		public int SetStagingReportInfo (StagingReportInfo StagingRptInfo)
		{
			stagingRptInfo = StagingRptInfo ;	
			return ReporterUtil.RESULT_SUCCESS ;
		}

		/// <summary>
		/// Gets StagingReportInfo 
		/// </summary>
		/// <returns>StagingReportInfo</returns>
		public StagingReportInfo GetStagingReportInfo ()
		{
			return stagingRptInfo ;
		}

		/// <summary>
		/// Sets Summary report Info
		/// </summary>
		/// <param name="SummaryRptInfo">Summary Rerport Info</param>
		/// <returns>sucess or fail</returns>
		public int SetSummaryInfo (SummaryReportInfo SummaryRptInfo)
		{
			summaryRptInfo = SummaryRptInfo ;	
			return ReporterUtil.RESULT_SUCCESS ;
		}

		/// <summary>
		/// Gets Summary Report Info.
		/// </summary>
		/// <returns>Summary REport Info</returns>
		public SummaryReportInfo GetSummaryInfo ()
		{
			return summaryRptInfo ;
		}

		/// <summary>
		/// Set Resource Information.
		/// </summary>
		/// <param name="resInfoObj">Resource Information object</param>
		/// <returns>Success or Fail</returns>
		public int SetResourceInfo (ResourceInfo resInfoObj)
		{
			resourceInfoObj = resInfoObj;
			return ReporterUtil.RESULT_SUCCESS ;
		}

		/// <summary>
		/// Gets Resource Information
		/// </summary>
		/// <returns>Resource Information</returns>
		public ResourceInfo GetResourceInfo ()
		{
			return resourceInfoObj ;
		}

		/// <summary>
		/// Generates Fixed Document.
		/// </summary>
		/// <param name="ScannerObj">Scanner Object</param>
		/// <returns>FixedDocument</returns>
		public FixedDocument GenerateFixedDocumentReport (Scanner ScannerObj)
		{
			scannerObj = ScannerObj ;
			return GenerateFixedDocumentReport();
		}

		/// <summary>
		/// Controls whether SaveCSVReport writes the summary lines and the column headings before
		/// the data rows.
		/// </summary>
		public bool CSVTitleRowVisable
		{
			get
			{
				return csvTitleRowVisable;
			}
			set
			{
				csvTitleRowVisable = value;
			}
		}


		/// <summary>
		/// Initialize Page.
		/// </summary>
		public override void DocInitPage ()
		{
			totPages=0;
			PageColumn[0] = TEXT_INDENT;
			// Columns 1, 2, 4 and 5 use literal offsets. Only column 3 takes its value from
			// PAGE_COLUMN2_POS, and all are added to LeftMargin when drawn.
			PageColumn[1] = 180;
			PageColumn[2] = 350;
			PageColumn[3] = PAGE_COLUMN2_POS;
			PageColumn[4] = 600;
			PageColumn[5] = 750;

			count=1;
			LinesPerPage=NUM_LINES_PER_PAGE;

			// A fresh enumerator is taken on every init, so calling DocInitPage again restarts the
			// report from the first scanner.
			queryScanners = stagingRptInfo.StagingScannerList.GetEnumerator();

			scannerCount=stagingRptInfo.StagingScannerList.Count;

			// count is reset to zero after the earlier assignment of 1, so CreatePage counts
			// scanners from zero on each new run.
			count=0;
							
			//build default font for report.
			printFont = new System.Drawing.Font (DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);	

			// Page count is scanners divided by lines per page, rounded up: 25 scanners at 12
			// lines a page gives 3 pages. It uses scannerCnt, not the list's Count used to stop
			// paging, so the two can disagree if they differ.
			TotalPages = (int) Math.Ceiling((double) ( (double)stagingRptInfo.scannerCnt / (double)LinesPerPage));
		}

		/// <summary>
		/// Draws Page header.
		/// </summary>
		/// <param name="ReportPage">Report page.</param>
		private void DrawPageHeader(FixedPage ReportPage)
		{
			FontFamily fontFamily = new FontFamily(DEFAULT_FONT_TYPE_2);
			Typeface typeface = new Typeface(fontFamily, 
											 FontStyles.Italic,
											 FontWeights.Normal, 
											 FontStretches.Normal);

			try
			{
				if (DisplayLogo)
				{
					//Draw the Logo 
					Rect picRect = new Rect (ReportPage.Width - ( RightMargin + 50), 
						TopMargin,50,50);

					// The logo stream is read again for every page, so it is rewound first.
					// Otherwise the second and later draws would start at the end of the stream.
					resourceInfoObj.LogoBitmapStream.Seek (0, System.IO.SeekOrigin.Begin);
					DrawPicture(resourceInfoObj.LogoBitmapStream, picRect, ref ReportPage);
				}	
			}
			catch (Exception e) {
				//report logo path error.
				ReporterUtil.LogError (reportResources[RES_ID_ERROR_MSG_LOGO_FILE_DISPLAY], e) ;
			}

			try
			{
				//URL under Summary, added at the header beginning
				ReportText.DrawReportPageText (summaryRptInfo.Hyperlink, 
					LeftMargin + 500,
					TopMargin + 50+2, 10 ,  
					ref ReportPage);

				//Draw the Report Title
				ReportText.DrawReportPageText (resourceInfoObj.title[1], 
					LeftMargin,
					TopMargin, 20,   
					ref ReportPage);

				//Draw the report date
				ReportText.DrawReportPageText (resourceInfoObj.title[2],
					LeftMargin,
					TopMargin + 40, 12, FontWeights.Bold,  
					ref ReportPage);
				
				ReportText.DrawReportPageText (summaryRptInfo.FilePrintDate,
					LeftMargin + 120,
					TopMargin + 40,  12 ,  
					ref ReportPage);


				//Draw the # of Scanners
				ReportText.DrawReportPageText (resourceInfoObj.title[3],
					LeftMargin,
					TopMargin + 55, 12, FontWeights.Bold,  
					ref ReportPage);
				
				ReportText.DrawReportPageText (stagingRptInfo.scannerCnt.ToString() ,
					LeftMargin + 120,
					TopMargin + 55,  12,   
					ref ReportPage);
				
				//Draw the Filter name
				ReportText.DrawReportPageText (resourceInfoObj.title[4],
					LeftMargin,
					TopMargin + 70, 12, FontWeights.Bold,  
					ref ReportPage);
				
				ReportText.DrawReportPageTextBlock (stagingRptInfo.Filter,
					LeftMargin + 120,
					TopMargin + 70,  12 ,  
					ref ReportPage, 650);
			}
			catch (Exception e) {
				//report title display error.
				ReporterUtil.LogError (reportResources[RES_ID_ERROR_MSG_REPORT_TITLE], e) ;
			}			
		}

		public void DrawFlowPageHeader ()
		{
			//Draw the Report Title
			ReportText.DrawFlowTextLine (resourceInfoObj.title[1] + summaryRptInfo.ScannerName,20);
			ContentHeight += ReportText.MeasureText(14);

			// create a table for the header.
			flowTable = new Table();
			flowTable.BorderBrush = System.Windows.Media.Brushes.White;
			flowTable.BorderThickness = new Thickness(1);

			flowTable.RowGroups.Add(new TableRowGroup()); 
			// The row group is indexed by curPage, while exactly one group was just added, so this
			// works only while curPage is 0.
			flowTable.RowGroups[curPage].Rows.Add(new TableRow());

			TableColumn c0 = new TableColumn();
			c0.Width = new GridLength(200);
			flowTable.Columns.Add(c0);
			flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

			TableColumn c1 = new TableColumn();
			c1.Width = new GridLength(600);
			flowTable.Columns.Add(c1);
			flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

			TableColumn c2 = new TableColumn();
			c2.Width = new GridLength(200);
			flowTable.Columns.Add(c2);
			flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

			ReportText.FlowTable = flowTable;

			Rect picRect = new Rect (LeftMargin + 500, 
				TopMargin,50,50);

			if (DisplayLogo)
			{
				//Draw the Logo 
				resourceInfoObj.LogoBitmapStream.Seek (0, System.IO.SeekOrigin.Begin);
				DrawPicture(resourceInfoObj.LogoBitmapStream, picRect, 0, 2, flowTable);
			}
			// Logo height is added even when no logo is drawn, so the header keeps the same height
			// either way.
			ContentHeight += Convert.ToInt32(picRect.Height);

			try
			{
				ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 0);
				ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 1);
				ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 2);
				ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);

				//Draw the log date
				ReportText.DrawFlowTextLine (resourceInfoObj.title[2],
												 NUM_LINES_PER_PAGE,
												 FontWeights.Bold, 0, 0);
				// The flow header prints the current time, while the fixed page prints
				// summaryRptInfo.FilePrintDate.
				ReportText.DrawFlowTextLine (System.DateTime.Now.ToString(),
												 NUM_LINES_PER_PAGE, 0, 1);


				//Draw the # of Scanners
				ReportText.DrawFlowTextLine (resourceInfoObj.title[3],
												 NUM_LINES_PER_PAGE,
												 FontWeights.Bold, 0, 0);
				
				ReportText.DrawFlowTextLine (stagingRptInfo.scannerCnt.ToString() ,
												 NUM_LINES_PER_PAGE, 0, 1);
				
				//Draw the Filter name
				ReportText.DrawFlowTextLine (resourceInfoObj.title[4],
												 NUM_LINES_PER_PAGE, 
												 FontWeights.Bold, 0, 0);
				
				ReportText.DrawFlowTextLine (stagingRptInfo.Filter,
											NUM_LINES_PER_PAGE, 0, 1);

				// add table to flow document.
				flowDocument.Blocks.Add(flowTable);

				ReportText.DrawFlowTextLine (REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
				ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);
				ReportText.DrawFlowTextLine (REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
				ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);

			}
			catch (Exception e) {
				//report title display error.
				ReporterUtil.LogError (reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
			}
		}


		/// <summary>
		/// Creates Report Page.
		/// </summary>
		/// <returns>true if there are more pages to print, false if not.</returns>
		public override bool CreatePage (ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
		{
			isEmpty = false;

			FontFamily fontFamily = new FontFamily(DEFAULT_FONT_TYPE_2);
			Typeface typeface = new Typeface(fontFamily, 
											 FontStyles.Italic,
											 FontWeights.Normal, 
											 FontStretches.Normal);

			try
			{
 				//variables to keep track of positions of display items on page.
				float posY = TopMargin + 120;

				int flowRow=0;

				int h = barcodeGenerator.BarcodeHeight;

				// default barcode top margin
				int barcode_t = barcodeGenerator.TopMargin;

				// default barcode bottom margin
				int barcode_b = barcodeGenerator.BottomMargin;

				
				System.Windows.Media.Pen myPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black,1);

				int i=0;
				if (FlowDocType == true)
				{
					// Flow mode rebuilds the header and both tables on each call, restarting the
					// height tally from zero.
					ContentHeight =0;
					DrawFlowPageHeader ();
					ReportText.DrawFlowTextLine (REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
					ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);
					ReportText.DrawFlowTextLine (REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
					ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);
					ReportText.DrawFlowTextLine (REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
					ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);

					// create a table for column header row.
					Table flowHeaderTable = new Table();
					flowHeaderTable.BorderBrush = System.Windows.Media.Brushes.White;
					flowHeaderTable.BorderThickness = new Thickness(1);

					flowHeaderTable.RowGroups.Add(new TableRowGroup()); 
					// One cell is added per column, six in all, so GroupTitle must hold at least
					// six entries.
					flowHeaderTable.RowGroups[curPage].Rows.Add(new TableRow());

					TableColumn c0 = new TableColumn();
					c0.Width = new GridLength(150);
					flowHeaderTable.Columns.Add(c0);

					TableColumn c1 = new TableColumn();
					c1.Width = new GridLength(200);
					flowHeaderTable.Columns.Add(c1);

					TableColumn c2 = new TableColumn();
					c2.Width = new GridLength(80);
					flowHeaderTable.Columns.Add(c2);

					TableColumn c3 = new TableColumn();
					c3.Width = new GridLength(200);
					flowHeaderTable.Columns.Add(c3);

					TableColumn c4 = new TableColumn();
					c4.Width = new GridLength(200);
					flowHeaderTable.Columns.Add(c4);

					TableColumn c5 = new TableColumn();
					c5.Width = new GridLength(80);
					flowHeaderTable.Columns.Add(c5);

					// add table cells ( number of cells = number of columns)
					flowHeaderTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
					flowHeaderTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
					flowHeaderTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
					flowHeaderTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
					flowHeaderTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
					flowHeaderTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

					ReportText.FlowTable = flowHeaderTable;
					ReportText.DrawHorizLine(910);
					ReportText.DrawFlowTextLine (stagingRptInfo.GroupTitle[0], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
					ReportText.DrawFlowTextLine (stagingRptInfo.GroupTitle[1], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 1);
					ReportText.DrawFlowTextLine (stagingRptInfo.GroupTitle[2], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 2);
					ReportText.DrawFlowTextLine (stagingRptInfo.GroupTitle[3], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 3);
					ReportText.DrawFlowTextLine (stagingRptInfo.GroupTitle[4], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 4);
					ReportText.DrawFlowTextLine (stagingRptInfo.GroupTitle[5], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 5);

					// add the column header row table to flow document.
					flowDocument.Blocks.Add(flowHeaderTable);
					ReportText.DrawHorizLine(910);

					//create a table for the body of the staging list report.
					flowTable = new Table();
					flowTable.BorderBrush = System.Windows.Media.Brushes.White;
					flowTable.BorderThickness = new Thickness(1);

					flowTable.RowGroups.Add(new TableRowGroup()); 
					flowTable.RowGroups[curPage].Rows.Add(new TableRow());

					TableColumn f0 = new TableColumn();
					f0.Width = new GridLength(150);
					flowTable.Columns.Add(f0);

					TableColumn f1 = new TableColumn();
					f1.Width = new GridLength(200);
					flowTable.Columns.Add(f1);

					TableColumn f2 = new TableColumn();
					f2.Width = new GridLength(80);
					flowTable.Columns.Add(f2);

					TableColumn f3 = new TableColumn();
					f3.Width = new GridLength(200);
					flowTable.Columns.Add(f3);

					TableColumn f4 = new TableColumn();
					f4.Width = new GridLength(200);
					flowTable.Columns.Add(f4);

					TableColumn f5 = new TableColumn();
					f5.Width = new GridLength(80);
					flowTable.Columns.Add(f5);

					ReportText.FlowTable = flowTable;

					ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);

					flowRow++;
				}	
				else
				{
					DrawPageHeader(ReportPage);

					//ln1
					ReportText.DrawReportLine(LeftMargin, (int)posY, (int)(ReportPage.Width - RightMargin), (int)posY, ref ReportPage);
					posY += 15;
					
					//column header.
					ReportText.DrawReportPageText (stagingRptInfo.GroupTitle[0], 
						LeftMargin + PageColumn[0],
						(int)posY, 12, FontWeights.Bold,  
						ref ReportPage);

					ReportText.DrawReportPageText (stagingRptInfo.GroupTitle[1], 
						LeftMargin + PageColumn[1],
						(int)posY, 12, FontWeights.Bold,  
						ref ReportPage);

					ReportText.DrawReportPageText (stagingRptInfo.GroupTitle[2], 
						LeftMargin + PageColumn[2],
						(int)posY, 12, FontWeights.Bold,  
						ref ReportPage);

					ReportText.DrawReportPageText (stagingRptInfo.GroupTitle[3], 
						LeftMargin + PageColumn[3],
						(int)posY, 12, FontWeights.Bold,  
						ref ReportPage);
						
					ReportText.DrawReportPageText (stagingRptInfo.GroupTitle[4], 
						LeftMargin + PageColumn[4],
						(int)posY, 12, FontWeights.Bold,  
						ref ReportPage);

					ReportText.DrawReportPageText (stagingRptInfo.GroupTitle[5], 
						LeftMargin + PageColumn[5],
						(int)posY, 12, FontWeights.Bold,  
						ref ReportPage);

					// compute ln3 coordinates	
					posY+=20;
					//ln3
					ReportText.DrawReportLine(LeftMargin, (int)posY, (int)(ReportPage.Width - RightMargin), (int)posY, ref ReportPage);
						
				}


				// The enumerator is shared across calls, so each page picks up where the last page
				// stopped. Checking i first keeps MoveNext from being called, and a scanner
				// skipped, once the page is full.
				while ((i < LinesPerPage) && queryScanners.MoveNext())
				{
					ScannerStagingInfo scannerInfo = (ScannerStagingInfo) queryScanners.Current;

					MfgDateString = "";
					DateTime dt;
					// A manufacture date that won't parse is shown blank on the page, whereas the
					// CSV writes the raw text instead.
					if (DateTime.TryParse(scannerInfo.DateofManufacture, out dt))
					{
						MfgDateString = dt.ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT2]);
					} 
					else 
					{
						MfgDateString = "";
					}


					if (FlowDocType == true)
					{

						//create row within flow table.
						flowTable.RowGroups[curPage].Rows.Add(new TableRow());

						// Row flowRow was added just above. flowRow starts at 1 in flow mode because row 0 of
						// the body table was created empty when the table was built, so the
						// indices line up only if that first row stays.
						flowTable.RowGroups[curPage].Rows[flowRow].Cells.Add(new TableCell());
						flowTable.RowGroups[curPage].Rows[flowRow].Cells.Add(new TableCell());
						flowTable.RowGroups[curPage].Rows[flowRow].Cells.Add(new TableCell());
						flowTable.RowGroups[curPage].Rows[flowRow].Cells.Add(new TableCell());
						flowTable.RowGroups[curPage].Rows[flowRow].Cells.Add(new TableCell());
						flowTable.RowGroups[curPage].Rows[flowRow].Cells.Add(new TableCell());

						// draw a blank space
						ReportText.DrawFlowTextLine ( " " , NUM_LINES_PER_PAGE, flowRow, 0);
						ReportText.DrawFlowTextLine ( " " , NUM_LINES_PER_PAGE, flowRow, 1);
						ReportText.DrawFlowTextLine ( " " , NUM_LINES_PER_PAGE, flowRow, 2);
						ReportText.DrawFlowTextLine ( " " , NUM_LINES_PER_PAGE, flowRow, 3);
						ReportText.DrawFlowTextLine ( " " , NUM_LINES_PER_PAGE, flowRow, 4);
						ReportText.DrawFlowTextLine ( " " , NUM_LINES_PER_PAGE, flowRow, 5);
						// Flow content height is kept as a running total of measured text heights.
						// Each scanner adds one blank row plus the data row measured twice.
						ContentHeight += ReportText.MeasureText(NUM_LINES_PER_PAGE);

						ReportText.DrawFlowTextLine ( ReportText.TrimString( scannerInfo.serialNumber,23 ), 10, flowRow, 0);
						ReportText.DrawFlowTextLine ( ReportText.TrimString( scannerInfo.modelNumber,25 ), 10, flowRow, 1);
						ReportText.DrawFlowTextLine ( ReportText.TrimString( MfgDateString,15 ), 10, flowRow, 2);
						ReportText.DrawFlowTextLine ( ReportText.TrimString( scannerInfo.FirmwareVersion,18 ), 10, flowRow, 3);
						ReportText.DrawFlowTextLine ( ReportText.TrimString( scannerInfo.ConfigFileName,28 ), 10, flowRow, 4);
						ReportText.DrawFlowTextLine ( ReportText.TrimString( scannerInfo.Status,25 ), 10, flowRow, 5);
						ContentHeight += ReportText.MeasureText(10);

						ContentHeight += ReportText.MeasureText(10);

						flowRow++;
					}
					else
					{
						// Each scanner takes 30 units vertically, 15 before and 15 after, so
						// twelve rows add 360 below the column header line.
						posY+=15;
					
						ReportText.DrawReportPageText (ReportText.TrimString( scannerInfo.serialNumber,23 ),
							LeftMargin + PageColumn[0],
							(int)posY, 10,  
							ref ReportPage);

						ReportText.DrawReportPageText (ReportText.TrimString( scannerInfo.modelNumber,25 ),
							LeftMargin + PageColumn[1],
							(int)posY, 10,  
							ref ReportPage);

						ReportText.DrawReportPageText (ReportText.TrimString( MfgDateString,15 ),
							LeftMargin + PageColumn[2],
							(int)posY, 10,  
							ref ReportPage);

						ReportText.DrawReportPageText (ReportText.TrimString( scannerInfo.FirmwareVersion,18 ),
							LeftMargin + PageColumn[3],
							(int)posY, 10,  
							ref ReportPage);
						
						ReportText.DrawReportPageText (ReportText.TrimString( scannerInfo.ConfigFileName,28 ),
							LeftMargin + PageColumn[4],
							(int)posY, 10,  
							ref ReportPage);
					
						ReportText.DrawReportPageText (ReportText.TrimString( scannerInfo.Status,25 ),
							LeftMargin + PageColumn[5],
							(int)posY, 10,  
							ref ReportPage);
					
						posY+=15;
					}

					count++;
					i++;
				}

				// More pages are reported only while fewer scanners have been drawn than the list
				// holds. An empty list draws just the header and returns false on the first page.
				if (count < scannerCount)
				{
					MorePages = true;
				}
				else
				{
					MorePages = false;
				}

				totPages++;

				if (FlowDocType == true)
				{
					// add table to flow document.
					flowDocument.Blocks.Add(flowTable);
				}
			}
			catch (Exception e) {
				ReporterUtil.LogError (e.ToString (), e) ;
				MorePages = false;
			}

			return MorePages;
		}


		public int SaveCSVReport (String filename)
		{
			try
			{
				queryScanners = stagingRptInfo.StagingScannerList.GetEnumerator();

				scannerCount = stagingRptInfo.StagingScannerList.Count;

				// The StreamWriter overwrites an existing file. Values are joined with bare commas
				// and not quoted, so a field that contains a comma shifts the columns after it.
				using (StreamWriter DocumentSW = new StreamWriter (filename))
				{
					// With the title row hidden, the heading row is left out too, and the file
					// holds only data rows.
					if (csvTitleRowVisable)
					{	
						//Write out summary title.
						DocumentSW.WriteLine(resourceInfoObj.title[1]);
						DocumentSW.WriteLine(resourceInfoObj.title[2] + "," + 
											 summaryRptInfo.FilePrintDate);
						DocumentSW.WriteLine(resourceInfoObj.title[3] + "," + stagingRptInfo.scannerCnt.ToString());
						DocumentSW.WriteLine(resourceInfoObj.title[4] + "," + stagingRptInfo.Filter);

						//set headings.
						DocumentSW.WriteLine(stagingRptInfo.GroupTitle[0] + "," +
											stagingRptInfo.GroupTitle[1] + "," +
											stagingRptInfo.GroupTitle[2] + "," +
											stagingRptInfo.GroupTitle[3] + "," +
											stagingRptInfo.GroupTitle[4] + "," +
											stagingRptInfo.GroupTitle[5]);
					}
						
					int cnt =0;	

					//while still scanners to be printed.
					while (queryScanners.MoveNext())
					{					
						ScannerStagingInfo scannerInfo = (ScannerStagingInfo) queryScanners.Current;
						
						MfgDateString = "";
						DateTime dt;
						if (DateTime.TryParse(scannerInfo.DateofManufacture, out dt))
						{
							MfgDateString = dt.ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT]);
						} 
						else 
						{
							MfgDateString = scannerInfo.DateofManufacture;
						}

						DocumentSW.WriteLine (scannerInfo.serialNumber + "," +
											  scannerInfo.modelNumber + "," +
											  MfgDateString + "," +
											  scannerInfo.FirmwareVersion + "," +
											  scannerInfo.ConfigFileName + "," +
											  scannerInfo.Status);
						cnt++;
					}

					DocumentSW.Close();
				}
			}
			catch (Exception e) {
				ReporterUtil.LogError(e.ToString(), e) ;
				return ReporterUtil.RESULT_FAIL ;
			}						   

			return ReporterUtil.RESULT_SUCCESS ;
		}
	}
}
