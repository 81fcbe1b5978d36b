/*
 * Builds a printable statistics report for a scanner as WPF fixed pages, with the Report base
 * class calling DocInitPage and then CreatePage, whose return value says whether another page is
 * needed. Callers supply a StatisticsReportInfo through SetStatisticsInfo before generating,
 * because both DrawPageHeader and CreatePage read it without a null check. Each page starts with
 * DrawPageHeader, which shows the full device details only while totPages is still 0. The body is
 * either the visible expanders of an on-screen grid or a copy of a summary WrapPanel. For the
 * grid, blockID carries over between CreatePage calls so each page resumes at the next group.
 * Controls are copied through XAML serialization, so the on-screen elements are not changed or
 * re-parented.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using MeltaLor;
using NGReportGen.Properties;

namespace EvraLin
{
    public class StatisticsReport : Report
    {
        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;
        private const int NUM_PAGE_COLS = 1;
        /// <summary>
        /// Sizes the PageColumn array, which holds the two x offsets used for the label and value
        /// columns of the header details.
        /// </summary>
        private const int MAX_PAGE_COLS = 2;
        /// <summary>
        /// Column offsets are added to LeftMargin plus 20, so labels start at LeftMargin + 30 and
        /// values at LeftMargin + 170.
        /// </summary>
        private const int PAGE_COLUMN0_POS = 10;
        private const int PAGE_COLUMN1_POS = 150;


        StatScanner scannerObj = null;
        StatisticsReportInfo statisticsRptInfo;
        /// <summary>
        /// Pages finished so far in the current generation; DrawPageHeader treats 0 as the first
        /// page, and DocInitPage resets it.
        /// </summary>
        private int totPages = 0;
        private System.Drawing.Font printFont;
        private string titleText = "";
        /// <summary>
        /// Holds the value CreatePage returns: true asks for another page, false ends the document.
        /// </summary>
        bool MorePages = true;
        private ResourceInfo resourceInfoObj = new ResourceInfo();        //Holds the resource string contents.
        private int[] PageColumn = new int[MAX_PAGE_COLS];
        /// <summary>
        /// Reset to 1 in DocInitPage and incremented once per expander group placed on a page.
        /// </summary>
        private int StatGroupNum = 1;
        const int HEADING_COLUMN2_LOCATION = 300;
        const int TEXTBOX_COLLAPSED_HEIGHT = 27;
        const int LINE_GAP = 5;
        /// <summary>
        /// Together with BottomMargin this sets the page-full limit: a page is full once Ypos
        /// reaches Height - (BottomMargin + 80).
        /// </summary>
        const int FOOTER_HEIGHT = 80;
        private Dictionary<string, string> selectedBorderNames = new Dictionary<string, string>();

        /// <summary>
        /// Index into the expander grid's children that survives between CreatePage calls, so a new
        /// page resumes with the first group not yet placed; reset to 0 in DocInitPage.
        /// </summary>
        int blockID = 0;

        public StatisticsReport()
        {
            // Loads the statistics report strings and logo into resourceInfoObj; SetResourceInfo
            // can replace them later.
            LoadReportResources(GlobalEnumerations.ReportTypes.StatisticsReport, ref this.resourceInfoObj);
        }

        /// <summary>
        ///     Set any message that should be displayed.
        /// </summary>
        public int SetStatisticsInfo(StatisticsReportInfo statisticsReportInfo)
        {
            // Stored as is; the header and page methods read its fields and may write back to
            // WindowsFileName.
            this.statisticsRptInfo = statisticsReportInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }

        /// <summary>
        ///     Set any resource for any controls, messages that need to be translated.
        /// </summary>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            resourceInfoObj = resInfoObj;
            return ReporterUtil.RESULT_SUCCESS;
        }

        public ResourceInfo GetResourceInfo()
        {
            return this.resourceInfoObj;
        }

        public void SetParamInfo(StatScanner ScannerObj)
        {
            this.scannerObj = ScannerObj;
        }

        public FixedDocument GenerateStatFixedDocumentReport(StatScanner ScannerObj)
        {
            this.scannerObj = ScannerObj;
            return base.GenerateFixedDocumentReport();
        }

        public void InitStatisticsReport()
        {
            // Resets the base report state first, then drops the scanner reference.
            base.InitReport();
            scannerObj = null;
        }

        /// <summary>
        //  Initialize this inherited function called by the base class for Document generation.
        /// </summary>
        public override void DocInitPage()
        {
            try
            {
                // Resetting these counters lets one instance generate again: blockID 0 restarts at
                // the first group, and totPages 0 makes the next header the full first-page
                // header.
                this.blockID = 0;
                this.StatGroupNum = 1;
                this.totPages = 0;

                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);

                // Becomes the HeaderText that CreatePage passes to DrawPageHeader for every page.
                titleText = resourceInfoObj.title[2];
                this.PageColumn[0] = PAGE_COLUMN0_POS;
                this.PageColumn[1] = PAGE_COLUMN1_POS;
            }
            catch (Exception Ex)
            {
                ReporterUtil.LogError(Ex.ToString(), Ex);
            }
        }

        /// <summary>
        /// Draws the title, images, header text and separator, plus the device details on the first
        /// page, and advances Ypos by ref so the caller knows where the body starts.
        /// </summary>
        public void DrawPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            try
            {
                //Draw the title..  
                ReportText.DrawReportPageText(this.resourceInfoObj.title[1] + " - " + this.statisticsRptInfo.ScannerName, LeftMargin, Ypos, 20, ref ReportPage);


                //Start drawing the images..
                Ypos = Ypos + 40;
                // draw logo on the result page..
                Rect rc;
                // A 50 by 50 box flush against the right margin.
                rc = new Rect(ReportPage.Width - (RightMargin + 50), Ypos, 50, 50);
                if (DisplayLogo == true)
                {
                    // Rewinds the shared logo stream so every page's header reads the image from
                    // the start.
                    this.resourceInfoObj.LogoBitmapStream.Seek(0, SeekOrigin.Begin);
                    DrawPicture(this.resourceInfoObj.LogoBitmapStream, rc, ref ReportPage);
                }
                // With the logo shown, the report image moves 55 units left (50 width plus a 5
                // gap) to sit beside it; for example, a 816 wide page with RightMargin 40 puts the
                // logo at x 726 and the image at x 671. Without the logo, the image takes the
                // logo's place.
                rc = DisplayLogo == true ? new Rect(ReportPage.Width - (RightMargin + 100 + 5), Ypos, 50, 50) : rc;
                DrawPicture(this.statisticsRptInfo.BitmapStream, rc, ref ReportPage);

                Ypos = Ypos + 30;
                // On later pages the header text is blanked, but Ypos still advances, so the body
                // starts at the same offset as before.
                if (totPages != 0)
                {
                    HeaderText = "";
                }
                ReportText.DrawReportPageText(HeaderText, LeftMargin, Ypos, 12, System.Windows.FontWeights.Bold, ref ReportPage);
                Ypos = Ypos + 20;
                //Draw a line 
                ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);

                //Draw more info..
                Ypos = Ypos + LINE_GAP;
                // Device details (file, model and serial, plug-in, firmware, date, time stamp,
                // notes) are drawn only on the first page.
                if (totPages == 0)
                {
                    // if no model number and filename then assume this is called from scanner main menu 
                    // In this case fill the fields with "connected scanner" label
                    if (this.statisticsRptInfo.WindowsFileName == "")
                    {
                        // Writes into the shared info object, so the substituted label persists
                        // for the rest of the run; only an empty string triggers it, not null.
                        this.statisticsRptInfo.WindowsFileName = NGReportGenRes.ConnectedScanner + " ";
                    }
                    ReportText.DrawReportPageText(this.resourceInfoObj.title[3], LeftMargin + (this.PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                    // The value is passed through TrimString with a limit of 92.
                    ReportText.DrawReportPageText(ReportText.TrimString(this.statisticsRptInfo.WindowsFileName, 92), LeftMargin + (this.PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(this.resourceInfoObj.title[4], LeftMargin + (this.PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(statisticsRptInfo.ModelNumber + "       S/N:" + this.statisticsRptInfo.SerialNumber, LeftMargin + (this.PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(this.resourceInfoObj.title[5], LeftMargin + (this.PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(this.statisticsRptInfo.PlugInName, LeftMargin + (this.PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(this.resourceInfoObj.title[6], LeftMargin + (this.PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(this.statisticsRptInfo.Firmware, LeftMargin + (this.PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;
                    // The manufacture date row appears only when a date is present; its label is
                    // two lines, so Ypos advances 30 instead of 20.
                    if (!string.IsNullOrEmpty(statisticsRptInfo.DateOfManu))
                    {
                        ReportText.DrawReportPageText(resourceInfoObj.title[11] + Environment.NewLine + resourceInfoObj.title[12], LeftMargin + (PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                        ReportText.DrawReportPageText(this.statisticsRptInfo.DateOfManu, LeftMargin + (PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                        Ypos = Ypos + 30;
                    }
                    ReportText.DrawReportPageText(this.resourceInfoObj.title[7], LeftMargin + (this.PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                    
                    ReportText.DrawReportPageText(this.statisticsRptInfo.TimeStamp, LeftMargin + (this.PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;
                    // Notes are skipped when empty or when they still hold the TypeHere
                    // placeholder text.
                    if (statisticsRptInfo.Notes != NGReportGenRes.TypeHere && statisticsRptInfo.Notes != "")
                    {
                        int linecount;

                        ReportText.DrawReportPageText(this.resourceInfoObj.title[10], LeftMargin + (this.PageColumn[0] + 20), Ypos, 12, ref ReportPage);
                        linecount = ReportText.GetLineCount(statisticsRptInfo.Notes, 24);
                        string Text = this.statisticsRptInfo.Notes;
                        // Notes of 25 or more lines are cut to 25 lines, and the count is capped
                        // so the space reserved matches.
                        if (linecount >= 25)
                        {
                            Text = ReportText.GetTextLines(this.statisticsRptInfo.Notes, 25);
                            linecount = 25;
                        }
                        ReportText.DrawReportPageNotesTextBlock(Text, LeftMargin + (this.PageColumn[1] + 20), Ypos, 12, ref ReportPage);
                         
                        // Reserves 14 units per line plus one extra line, for example 3 lines
                        // advance Ypos by 56, and the 25-line cap advances it by 364.
                        Ypos = Ypos + 14*(linecount + 1);
                    }
                    //Draw a line 
                    ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                    Ypos = Ypos + 20;
                }
            }
            catch (Exception Ex)
            {
                // A failure is logged with the header-display prefix, and the page continues from
                // whatever Ypos had been reached.
                ReporterUtil.LogError(this.reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + Ex.ToString(), Ex);
            }

        }

        #region overriden base class functions
        /// <summary>
        //  DeInitialize function called by the base class for Document generation after each page. 
        /// </summary>
        public override void DocDeinitPage()
        {
        }

        //This function returns a list of child controls of given type
        public static IEnumerable<T> FindLogicalChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // Walks the logical tree depth first and lazily, yielding each match before searching
            // inside it, so nested matches are returned too; children that are not
            // DependencyObjects, such as plain strings, are checked but not searched.
            if (depObj != null)
                foreach (var rawChild in LogicalTreeHelper.GetChildren(depObj))
                {
                    if (rawChild != null && rawChild is T)
                        yield return (T)rawChild;

                    if (rawChild is DependencyObject)
                        foreach (var child in FindLogicalChildren<T>((DependencyObject)rawChild))
                            yield return child;
                }
        }

        //This function returns the list of visual child controls of given type
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Same depth-first walk as FindLogicalChildren, but over the visual tree through
                // VisualTreeHelper, yielding each matching child before its descendants.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                        yield return (T)child;
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                        yield return childOfChild;
                }
            }
        }

        /// <summary>
        //  Create each page of the Statistics Report..
        /// </summary>
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            int Ypos;
            StackPanel stckPanelPage = null;
            Grid gridStatList = null;

            try
            {
                // Body placement starts at the top margin; DrawPageHeader moves Ypos below the
                // header.
                Ypos = TopMargin;
                DrawPageHeader(LeftMargin, ref Ypos, ref ReportPage, this.titleText);
                stckPanelPage = new StackPanel();
                stckPanelPage.Width = ReportPage.Width - (LeftMargin + RightMargin);

                // position the page
                FixedPage.SetLeft(stckPanelPage, LeftMargin);
                // The panel is pinned at the post-header Ypos; after this, Ypos only estimates the
                // space used for page-break checks, because the panel stacks its children itself.
                FixedPage.SetTop(stckPanelPage, Ypos);
                if (statisticsRptInfo.IsFullReport == true)
                {
                    // The full report prints the groups laid out in the grid named
                    // gdStatsExpandersLayout inside StatData.
                    gridStatList = LogicalTreeHelper.FindLogicalNode((Grid)statisticsRptInfo.StatData, "gdStatsExpandersLayout") as Grid;
                    // Continues from the blockID left by the previous page.
                    while (blockID < gridStatList.Children.Count)
                    {

                        UIElement uiElem = gridStatList.Children[blockID];
                        System.Collections.Generic.List<Expander> exList = new System.Collections.Generic.List<Expander>();

                        if (uiElem is Expander)
                        {
                            Expander ex = uiElem as Expander;
                            // Expanders that are hidden or collapsed on screen are skipped and
                            // take no space.
                            if (ex.Visibility != Visibility.Visible)
                            {
                                blockID++;
                                continue;
                            }
                            // The height estimate uses the on-screen expander's ActualHeight plus
                            // 10, then adds the measured height of a spacer line.
                            Ypos += (int)ex.ActualHeight + 10;
                            // A blank bold line that is added as a spacer before each group.
                            TextBlock textBlock = new TextBlock();
                            Expander expCopy = new Expander();
                            textBlock.Text = " ";
                            textBlock.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
                            textBlock.FontSize = 12;
                            Ypos += ReportText.MeasureText((int)textBlock.FontSize);
                            // The page breaks only when it already holds at least one spacer and
                            // group (more than one child). blockID is not advanced, so the next
                            // page starts with this group; a group that overflows an empty page is
                            // placed anyway below.
                            if (Ypos >= (ReportPage.Height - (BottomMargin + FOOTER_HEIGHT)))
                            {
                                // Die if exceeds and if atleast one control is present on the page 
                                if (stckPanelPage.Children.Count > 1)
                                {
                                    ReportPage.Children.Add(stckPanelPage);
                                    totPages++;
                                    MorePages = true;
                                    return MorePages;
                                }
                            }
                            expCopy = GetExpCopy(ex);
                            // For groups tagged PrintMultiple, inner expanders tagged subExpander
                            // are collapsed and made fully transparent, and every check box is
                            // hidden; Hidden and Opacity 0 still keep their layout space.
                            if (ex.Tag != null && ex.Tag.ToString() == "PrintMultiple")
                            {
                                // collapse and hide the inner expanders and hide the check boxes
                                List<Expander> exp_inner = FindLogicalChildren<Expander>(expCopy).ToList().Where(s => s.Tag != null && s.Tag.ToString() == "subExpander").ToList();
                                foreach (Expander inner_ex in exp_inner)
                                {
                                    inner_ex.IsExpanded = false;
                                    inner_ex.Opacity = 0;
                                }

                                List<CheckBox> lightChkBox = FindLogicalChildren<CheckBox>(expCopy).ToList();
                                foreach (CheckBox inner_Checkbox in lightChkBox)
                                {
                                    inner_Checkbox.Visibility = Visibility.Hidden;
                                }
                            }
                            stckPanelPage.Children.Add(textBlock);

                            // Still over the limit here means the group is first on its page and
                            // will not fit, so it is wrapped in a Viewbox set to Fill, sized to
                            // the page width and to the page height minus twice (BottomMargin +
                            // FOOTER_HEIGHT), which squeezes it on and may distort its aspect
                            // ratio.
                            if (Ypos >= (ReportPage.Height - (BottomMargin + FOOTER_HEIGHT)))
                            {
                                Viewbox vbox = new Viewbox();
                                StackPanel stckPanel = new StackPanel();
                                stckPanel.Width = ReportPage.Width - LeftMargin - RightMargin;
                                stckPanel.Children.Add(expCopy);
                                vbox.Height = ReportPage.Height - (2 * (BottomMargin + FOOTER_HEIGHT));
                                vbox.Width = ReportPage.Width - LeftMargin - RightMargin;
                                vbox.Stretch = Stretch.Fill; 
                                vbox.Child = stckPanel;
                                stckPanelPage.Children.Add(vbox);
                            }
                            else
                            {
                               stckPanelPage.Children.Add(expCopy);
                            }
                            StatGroupNum++;
                            blockID++;
                        }
                        else
                        {
                            // Grid children that are not expanders are stepped over.
                            blockID++;
                        }
                    }
                }
                else
                {
                    // In the short report, a header that already reaches the limit produces a page
                    // with an empty body and asks for another; the next header is shorter because
                    // totPages is then non-zero.
                    if (Ypos >= (ReportPage.Height - (BottomMargin + FOOTER_HEIGHT)))
                    {
                        // Stop if the page is exceeded
                        ReportPage.Children.Add(stckPanelPage);
                        totPages++;
                        MorePages = true;
                        return MorePages;
                    }
                    // A XAML round trip produces a detached copy of the summary panel, which can
                    // be edited and placed on the page without touching the on-screen panel.
                    WrapPanel shortPanel = XamlReader.Parse(XamlWriter.Save((WrapPanel)statisticsRptInfo.StatData)) as WrapPanel;
                    if (shortPanel != null)
                    {
                        List<TextBlock> expCopy = FindLogicalChildren<TextBlock>(shortPanel).ToList();
                        foreach (TextBlock slowestDevData in expCopy)
                        {
                            if (slowestDevData.Tag != null)
                            {
                                // TextBlocks tagged SDD get the print version of the
                                // slowest-device text instead of the on-screen text.
                                if (slowestDevData.Tag.ToString().Equals("SDD"))
                                {
                                    slowestDevData.Text = statisticsRptInfo.SlowestDecDataforPrint;
                                }
                            }

                        }
                        List<ScrollViewer> reduceHeight = new List<ScrollViewer>();
                        // Scroll bars are hidden on every ScrollViewer in the copy.
                        foreach (var scrollViewer in FindLogicalChildren<ScrollViewer>(shortPanel).ToList())
                        {
                            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                        }
                        shortPanel.Orientation = Orientation.Horizontal;
                        stckPanelPage.Children.Add(shortPanel);
                    }
                }

                // Reaching here means all content was placed, so MorePages becomes false and
                // generation ends.
                totPages++;
                ReportPage.Children.Add(stckPanelPage);
                MorePages = false;
                // Freezing the elements on the page because in multiple pages, this control
                // seems to clash with the wrappanel on the next page
                stckPanelPage.IsEnabled = false;
            }
            catch (Exception e)
            {
                // The failing block is skipped so the next call starts past it. The groups already
                // placed are kept, and another page is requested only while groups remain.
                ReporterUtil.LogError(e.ToString(), e);
                blockID++;
                // The panel is attached only if it is not already on a page, which avoids adding
                // it twice when the failure came after it was added.
                if (stckPanelPage != null && stckPanelPage.Parent == null)
                {
                    ReportPage.Children.Add(stckPanelPage);
                    totPages++;
                }
                // In the short report gridStatList is still null, so a failure there ends the
                // document.
                MorePages = gridStatList != null && blockID < gridStatList.Children.Count;
            }
            return MorePages;
        }

        /// <summary>
        /// This function returns a copy of the given Expander for printing. 
        /// The properties of the copy expander are altered as required for printing.
        /// </summary>
        /// <param name="exp">original expander</param>
        /// <returns>copy of the expander</returns>
        private Expander GetExpCopy(Expander exp)
        {
            // The catch below swallows all errors and returns whatever expCopy holds at that
            // point: this empty Expander if serialization failed, or the partly prepared copy.
            Expander expCopy = new Expander();
            try
            {
                // Serializes the on-screen expander to XAML, fills empty Setter.Value elements
                // with the text Blank, removes the button command element that holds a
                // CommandHandler, and parses the result back into a new Expander.
                expCopy = XamlReader.Parse(XamlWriter.Save(exp).Replace("<Setter.Value />", "<Setter.Value>Blank</Setter.Value>").Replace("<Button.Command><ngsg:CommandHandler /></Button.Command>", "")) as Expander;
                // The copy gets the same DataContext as the on-screen expander, so its data
                // resolves against the same object.
                expCopy.DataContext = exp.DataContext;

                // The image and style dictionaries from the NGRDVault assembly are merged into the
                // copy, so FindResource below can resolve StatsPrintExpander and the images it
                // uses.
                ResourceDictionary imageResources = new ResourceDictionary();
                Uri imageUri = new Uri("pack://application:,,,/NGRDVault;Component/RDImageResources.xaml", UriKind.Absolute);
                imageResources.Source = imageUri;
                ResourceDictionary stylesResource = new ResourceDictionary();
                Uri styleUri = new Uri("pack://application:,,,/NGRDVault;Component/StatsExpanderResources.xaml", UriKind.Absolute);
                stylesResource.Source = styleUri;

                expCopy.Resources.MergedDictionaries.Add(imageResources);
                expCopy.Resources.MergedDictionaries.Add(stylesResource);

                // FindResource throws when the key is absent, which ends in the catch with the
                // copy not yet styled.
                expCopy.Style = expCopy.FindResource("StatsPrintExpander") as Style;

                // The reset control's name is tbkReset plus the expander name minus its last 8
                // characters; for example, ScanStatsExpander becomes tbkResetScanStats. Names
                // shorter than 8 characters throw and end in the catch.
                string controlName = "tbkReset" + exp.Name.Substring(0, exp.Name.Length - 8);
                TextBlock resetButton = LogicalTreeHelper.FindLogicalNode(expCopy, controlName) as TextBlock;
                if(resetButton != null)
                {
                    // The reset text block is removed from its parent panel; Grid and StackPanel
                    // are Panels, so the last branch covers other panel types, and a parent that
                    // is not a Panel leaves it in place.
                    if (LogicalTreeHelper.GetParent(resetButton) is StackPanel)
                    {
                        ((StackPanel)LogicalTreeHelper.GetParent(resetButton)).Children.Remove(resetButton);
                    }
                    else if (LogicalTreeHelper.GetParent(resetButton) is Grid)
                    {
                        ((Grid)LogicalTreeHelper.GetParent(resetButton)).Children.Remove(resetButton);
                    }
                    else if (LogicalTreeHelper.GetParent(resetButton) is Panel)
                    {
                        ((Panel)LogicalTreeHelper.GetParent(resetButton)).Children.Remove(resetButton);
                    }
                }
            }
            catch (Exception)
            {
                
            }
            return expCopy;
        }
        #endregion overriden base class functions
    }
}
