using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace EvraLin
{
    /// <summary>
    /// Text and table drawing for the reports: fixed-page text (placed at x/y on a FixedPage)
    /// and flow text (paragraphs added to the report's FlowDocument, or to the cells of FlowTable).
    /// </summary>
    public class ReportText
    {
        public enum COLUMNS { FIELD, UPDATE_RESULT, MODEL_NUMBER, MFG_DATE, FIRMWARE_VERSION, CONFIG_VERSION, ACTIVITY }
        public enum FONT_SIZES { SMALL = 10, NORMAL = 12, HEADER = 20 }
        public enum HEADER_ROWS { FIRST_HEADER = 0, FIRST_ROW = 1 }

        public const int PARAM_FONT_SIZE_TEXT = 12;
        public const int PARAM_FONT_SIZE_FORMAT = 10;
        public const int PARAM_FONT_SIZE_TITLE = 20;
        public const int PARAM_TEXT_INDENT = 20;
        public const int PARAM_HEIGHT = 20;
        public const int PARAM_SPACE_LINES_TEXT = 5;
        public const int PARAM_COUNT_PORTRAIT = 26;
        public const int PARAM_COUNT_LANDSCAPE = 18;
        public const int ZOOM_LOGO_WIDTH = 50;
        public const int ZOOM_LOGO_HEIGHT = 50;
        private const string FONT_NAME = "Arial";

        /// <summary>Shows table borders, to see the layout grid.</summary>
        public bool showGuides = false;

        /// <summary>Document that flow lines without a cell go to.</summary>
        public FlowDocument FlowDocument { get; set; }

        /// <summary>Table whose last row group receives the cell lines.</summary>
        public Table FlowTable { get; set; }

        #region measures

        /// <summary>Line height for a font size: 1.15 times the size, rounded up.</summary>
        public int MeasureText(int fontSize)
        {
            // Worked example: size 12 gives ceil(13.8) = 14, size 10 gives ceil(11.5) = 12, and
            // size 20 gives 23.
            return (int)Math.Ceiling(fontSize * 1.15);
        }

        public int GetFontHeight(int fontSize)
        {
            return MeasureText(fontSize);
        }

        /// <summary>Average character width of the report font: about half the size.</summary>
        public int GetFontWidth(int fontSize)
        {
            // Integer division, so size 12 gives 6 and size 11 gives 5. Math.Max keeps the result
            // at least 1, even for sizes 0 and 1.
            return Math.Max(1, fontSize / 2);
        }

        public int MeasureTextWidth(string text, int fontSize)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            // Measured with the same font family that NewTextBlock uses. Trailing spaces count
            // toward the width, so "ab " measures wider than "ab".
            FormattedText ft = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(FONT_NAME), fontSize, Brushes.Black);
            // Rounding up means a text that measures as fitting never overflows the column by a
            // fraction of a pixel.
            return (int)Math.Ceiling(ft.WidthIncludingTrailingWhitespace);
        }

        /// <summary>Cuts text to maxLen characters, ending with "..." when cut.</summary>
        public string TrimString(string text, int maxLen)
        {
            if (text == null)
                return "";
            // Below 4 there is no room for one character plus "...", so the text comes back uncut
            // even if it is longer than maxLen. Example: TrimString("abcdefgh", 6) gives "abc...".
            if (text.Length <= maxLen || maxLen < 4)
                return text;
            return text.Substring(0, maxLen - 3) + "...";
        }

        /// <summary>Cuts text so that it fits a column width in pixels at the given font size.</summary>
        public string ColumnWidthTrimString(string text, int fontSize, int columnWidth)
        {
            // Null comes back as an empty string. Text that already fits is returned unchanged,
            // with no "..." added.
            if (string.IsNullOrEmpty(text) || MeasureTextWidth(text, fontSize) <= columnWidth)
                return text ?? "";
            string s = text;
            // Removes one character at a time and measures with "..." appended, so the ellipsis
            // fits too. If even "..." alone is too wide, s ends up empty and "..." is returned on
            // its own. Every step measures again, so the cost grows with the number of characters
            // cut.
            while (s.Length > 0 && MeasureTextWidth(s + "...", fontSize) > columnWidth)
                s = s.Substring(0, s.Length - 1);
            return s + "...";
        }

        /// <summary>Number of lines the text takes with at most charsPerLine characters a line.</summary>
        public int GetLineCount(string text, int charsPerLine)
        {
            // Null or empty text counts as 0 lines. An empty line inside the text still counts as
            // one line.
            return SplitLines(text, charsPerLine).Count;
        }

        /// <summary>The text wrapped at charsPerLine characters, lines joined by new lines.</summary>
        public string GetTextLines(string text, int charsPerLine)
        {
            return string.Join("\n", SplitLines(text, charsPerLine).ToArray());
        }

        /// <summary>
        /// The text is split first at its own line breaks, with CRLF treated as LF. Each piece is
        /// then wrapped at the last space within the limit.
        /// </summary>
        private static List<string> SplitLines(string text, int charsPerLine)
        {
            List<string> lines = new List<string>();
            if (string.IsNullOrEmpty(text))
                return lines;
            // A limit below 1 is treated as 1, so every pass of the wrap loop takes at least one
            // character.
            charsPerLine = Math.Max(1, charsPerLine);
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                string rest = raw;
                while (rest.Length > charsPerLine)
                {
                    // The search runs backwards from index charsPerLine, so a space just after the
                    // limit also counts. Example: "abc def" with limit 3 cuts at 3, giving "abc"
                    // and "def". With no space, or only a space at index 0, the line is cut hard
                    // at the limit, inside a word.
                    int cut = rest.LastIndexOf(' ', charsPerLine);
                    if (cut <= 0)
                        cut = charsPerLine;
                    // Spaces at the break are trimmed on both sides, so a wrapped line can be
                    // shorter than the limit.
                    lines.Add(rest.Substring(0, cut).TrimEnd());
                    rest = rest.Substring(cut).TrimStart();
                }
                // The remainder is always added, even when empty, so each source line gives at
                // least one output line.
                lines.Add(rest);
            }
            return lines;
        }

        #endregion

        #region fixed page drawing

        /// <summary>
        /// Every fixed-page text is built here. Null becomes empty text, and the size is kept at
        /// least 1 because WPF rejects a font size of 0.
        /// </summary>
        private static TextBlock NewTextBlock(string text, int fontSize, FontWeight weight)
        {
            TextBlock tb = new TextBlock();
            tb.Text = text ?? "";
            tb.FontFamily = new FontFamily(FONT_NAME);
            tb.FontSize = Math.Max(1, fontSize);
            tb.FontWeight = weight;
            return tb;
        }

        private static void Place(UIElement e, double x, double y, FixedPage page)
        {
            FixedPage.SetLeft(e, x);
            FixedPage.SetTop(e, y);
            page.Children.Add(e);
        }

        /// <summary>
        /// The page is passed by ref, but only its Children change. The reference itself is never
        /// replaced.
        /// </summary>
        public void DrawReportPageText(string text, int x, int y, int fontSize, ref FixedPage page)
        {
            DrawReportPageText(text, x, y, fontSize, FontWeights.Normal, ref page);
        }

        public void DrawReportPageText(string text, int x, int y, int fontSize, ref FixedPage page, FontStyle style)
        {
            TextBlock tb = NewTextBlock(text, fontSize, FontWeights.Normal);
            tb.FontStyle = style;
            Place(tb, x, y, page);
        }

        public void DrawReportPageText(string text, int x, int y, int fontSize, FontWeight weight, ref FixedPage page)
        {
            Place(NewTextBlock(text, fontSize, weight), x, y, page);
        }

        /// <summary>Text whose centre is at x.</summary>
        public void DrawReportPageTextCentered(string text, int x, int y, int fontSize, ref FixedPage page)
        {
            // Integer halving of the measured width. Example: text 101 wide, centred at x = 300,
            // starts at 250.
            DrawReportPageText(text, x - MeasureTextWidth(text, fontSize) / 2, y, fontSize, ref page);
        }

        /// <summary>Wrapping text block of the given width.</summary>
        public void DrawReportPageTextBlock(string text, int x, int y, int fontSize, ref FixedPage page, int width)
        {
            TextBlock tb = NewTextBlock(text, fontSize, FontWeights.Normal);
            tb.TextWrapping = TextWrapping.Wrap;
            // WPF does not accept a negative Width, so at least 1 is used.
            tb.Width = Math.Max(1, width);
            Place(tb, x, y, page);
        }

        /// <summary>Notes: several lines, kept as given.</summary>
        public void DrawReportPageNotesTextBlock(string text, int x, int y, int fontSize, ref FixedPage page)
        {
            // No width and no wrapping are set, so only the line breaks already in the text start
            // new lines.
            Place(NewTextBlock(text, fontSize, FontWeights.Normal), x, y, page);
        }

        public void DrawReportLine(int x1, int y1, int x2, int y2, ref FixedPage page)
        {
            Line l = new Line();
            l.X1 = x1; l.Y1 = y1; l.X2 = x2; l.Y2 = y2;
            l.Stroke = Brushes.Black;
            l.StrokeThickness = 1;
            page.Children.Add(l);
        }

        public void DrawReportPageSpecialChars(Paragraph text, int x, int y, int fontSize, ref FixedPage page, int width)
        {
            // Only the plain text of the paragraph is kept. Its own run formatting is replaced by
            // the report font at the given size.
            TextBlock tb = NewTextBlock(new TextRange(text.ContentStart, text.ContentEnd).Text, fontSize, FontWeights.Normal);
            tb.TextWrapping = TextWrapping.Wrap;
            tb.Width = Math.Max(1, width);
            Place(tb, x, y, page);
        }

        #endregion

        #region flow drawing

        /// <summary>
        /// A zero margin removes the default paragraph spacing of a FlowDocument, so consecutive
        /// lines sit as close as the line height allows.
        /// </summary>
        private static Paragraph NewParagraph(string text, int fontSize, FontWeight weight)
        {
            Paragraph p = new Paragraph(new Run(text ?? ""));
            p.FontFamily = new FontFamily(FONT_NAME);
            p.FontSize = Math.Max(1, fontSize);
            p.FontWeight = weight;
            p.Margin = new Thickness(0);
            return p;
        }

        /// <summary>Cell (row, col) of the table's last row group; missing rows and cells are added.</summary>
        public TableCell GetCell(int row, int col)
        {
            // FlowTable must already be set. Cells always go to the last row group. Example:
            // writing to (3, 2) on an empty group adds rows 0 to 3 and cells 0 to 2 of row 3, and
            // the earlier cells stay empty.
            if (FlowTable.RowGroups.Count == 0)
                FlowTable.RowGroups.Add(new TableRowGroup());
            TableRowGroup g = FlowTable.RowGroups[FlowTable.RowGroups.Count - 1];
            while (g.Rows.Count <= row)
                g.Rows.Add(new TableRow());
            TableRow r = g.Rows[row];
            while (r.Cells.Count <= col)
                r.Cells.Add(new TableCell());
            return r.Cells[col];
        }

        private void AddBlock(Block b)
        {
            // Without a FlowDocument, document-level lines are dropped. Cell lines do not depend
            // on it.
            if (FlowDocument != null)
                FlowDocument.Blocks.Add(b);
        }

        public void DrawFlowTextLine(string text, int fontSize)
        {
            AddBlock(NewParagraph(text, fontSize, FontWeights.Normal));
        }

        public void DrawFlowTextLine(string text, int fontSize, int lineHeight)
        {
            Paragraph p = NewParagraph(text, fontSize, FontWeights.Normal);
            // Zero or negative keeps the default line height. Any other value is taken in
            // device-independent units.
            if (lineHeight > 0)
                p.LineHeight = lineHeight;
            AddBlock(p);
        }

        public void DrawFlowTextLine(string text, int fontSize, FontWeight weight)
        {
            AddBlock(NewParagraph(text, fontSize, weight));
        }

        public void DrawFlowTextLine(string text, int fontSize, FontWeight weight, int lineHeight)
        {
            Paragraph p = NewParagraph(text, fontSize, weight);
            if (lineHeight > 0)
                p.LineHeight = lineHeight;
            AddBlock(p);
        }

        public void DrawFlowTextLine(string text, int fontSize, int row, int col, FontStyle style)
        {
            Paragraph p = NewParagraph(text, fontSize, FontWeights.Normal);
            p.FontStyle = style;
            GetCell(row, col).Blocks.Add(p);
        }

        public void DrawFlowTextLine(string text, int fontSize, int row, int col)
        {
            DrawFlowTextLine(text, fontSize, FontWeights.Normal, row, col);
        }

        public void DrawFlowTextLine(string text, int fontSize, int row, int col, int lineHeight)
        {
            DrawFlowTextLine(text, fontSize, FontWeights.Normal, row, col, lineHeight);
        }

        public void DrawFlowTextLine(string text, int fontSize, FontWeight weight, int row, int col)
        {
            GetCell(row, col).Blocks.Add(NewParagraph(text, fontSize, weight));
        }

        public void DrawFlowTextLine(string text, int fontSize, FontWeight weight, int row, int col, int lineHeight)
        {
            Paragraph p = NewParagraph(text, fontSize, weight);
            if (lineHeight > 0)
                p.LineHeight = lineHeight;
            GetCell(row, col).Blocks.Add(p);
        }

        public void DrawFlowTextLineStr(string text, int fontSize, FontWeight weight, int row, int col, int lineHeight)
        {
            DrawFlowTextLine(text, fontSize, weight, row, col, lineHeight);
        }

        public void DrawFlowTextLineCentered(string text, int fontSize, FontWeight weight, int row, int col, int lineHeight)
        {
            Paragraph p = NewParagraph(text, fontSize, weight);
            p.TextAlignment = TextAlignment.Center;
            if (lineHeight > 0)
                p.LineHeight = lineHeight;
            GetCell(row, col).Blocks.Add(p);
        }

        public void DrawFlowIndentTextLine(string text, int fontSize, int row, int col)
        {
            DrawFlowIndentTextLine(text, fontSize, row, col, FontStyles.Normal);
        }

        public void DrawFlowIndentTextLine(string text, int fontSize, int row, int col, FontStyle style)
        {
            Paragraph p = NewParagraph(text, fontSize, FontWeights.Normal);
            p.FontStyle = style;
            // This replaces the zero margin from NewParagraph with a left indent of
            // PARAM_TEXT_INDENT (20).
            p.Margin = new Thickness(PARAM_TEXT_INDENT, 0, 0, 0);
            GetCell(row, col).Blocks.Add(p);
        }

        /// <summary>Caption in the first column and value in the given column of one row.</summary>
        public void DrawFlowTextHeaderLine(string caption, string value, int fontSize, FontWeight weight, int row, int col)
        {
            // The caption always goes to column 0 with the given weight, and the value always uses
            // normal weight. With col 0, both land in the same cell, caption first.
            DrawFlowTextLine(caption, fontSize, weight, row, 0);
            DrawFlowTextLine(value, fontSize, FontWeights.Normal, row, col);
        }

        public void DrawFlowSpecialChars(Paragraph text, int fontSize, int row, int col)
        {
            // This changes the caller's paragraph. A WPF block can have only one parent, so a
            // paragraph already placed in a cell or document cannot be added again.
            text.FontSize = fontSize;
            GetCell(row, col).Blocks.Add(text);
        }

        public void DrawHorizLine(int width)
        {
            Paragraph p = new Paragraph();
            p.Margin = new Thickness(0);
            p.BorderBrush = Brushes.Black;
            p.BorderThickness = new Thickness(0, 0, 0, 1);
            // Font size 1 keeps the empty paragraph about one pixel high, so only its bottom
            // border shows, as a line.
            p.FontSize = 1;
            AddBlock(p);
        }

        /// <summary>A new two-column table (column 2 starting at col2Pos) added to the flow document.</summary>
        public Table CreateColumnTable(int curPage, int col2Pos, int pageWidth)
        {
            Table t = new Table();
            // With no spacing between cells, column 2 starts exactly at col2Pos.
            t.CellSpacing = 0;
            // Widths are in pixels and at least 1. Example: col2Pos 200 and pageWidth 600 give
            // columns of 200 and 400.
            t.Columns.Add(new TableColumn() { Width = new GridLength(Math.Max(1, col2Pos)) });
            t.Columns.Add(new TableColumn() { Width = new GridLength(Math.Max(1, pageWidth - col2Pos)) });
            t.RowGroups.Add(new TableRowGroup());
            AddBlock(t);
            // The new table becomes FlowTable, so later cell writes go to it rather than to any
            // earlier table.
            FlowTable = t;
            return t;
        }

        #endregion

        #region flow grid cells with barcodes

        private static Image NewImage(BitmapSource bmp, Rect r, double scaleX, double scaleY, Stretch stretch)
        {
            Image img = new Image();
            img.Source = bmp;
            img.Stretch = stretch;
            // Size is the rect size times the scale. Example: a 100×40 rect with scales 1.5 and 2
            // gives 150×80. Fill stretches the bitmap to exactly this size; Uniform keeps its
            // proportions inside it.
            img.Width = Math.Max(1, r.Width * scaleX);
            img.Height = Math.Max(1, r.Height * scaleY);
            return img;
        }

        private void AddCaptioned(int row, int col, string topText, bool includeCaptions, string caption, UIElement element, TextAlignment align)
        {
            // Order inside the cell is top text, image, caption. An empty top text or caption adds
            // no paragraph, and the caption is added only when includeCaptions is true.
            TableCell cell = GetCell(row, col);
            if (!string.IsNullOrEmpty(topText))
            {
                Paragraph tp = NewParagraph(topText, PARAM_FONT_SIZE_FORMAT, FontWeights.Normal);
                tp.TextAlignment = align;
                cell.Blocks.Add(tp);
            }
            if (element != null)
            {
                BlockUIContainer c = new BlockUIContainer(element);
                c.TextAlignment = align;
                cell.Blocks.Add(c);
            }
            if (includeCaptions && !string.IsNullOrEmpty(caption))
            {
                Paragraph cp = NewParagraph(caption, PARAM_FONT_SIZE_FORMAT, FontWeights.Normal);
                cp.TextAlignment = align;
                cell.Blocks.Add(cp);
            }
        }

        public void DrawTextLineGridCell(DrawingContext dc, int row, int col, string text, bool includeCaptions, string caption)
        {
            AddCaptioned(row, col, text, includeCaptions, caption, null, TextAlignment.Left);
        }

        public void DrawBarcodePictureFillGridCell1D(DrawingContext dc, BitmapSource bmp, Rect r, int row, int col, string numText, bool includeCaptions, string caption, double scaleX, double scaleY)
        {
            AddCaptioned(row, col, numText, includeCaptions, caption, NewImage(bmp, r, scaleX, scaleY, Stretch.Fill), TextAlignment.Left);
        }

        public void DrawBarcodePictureFillGridCellConcat(DrawingContext dc, BitmapSource bmp, Rect r, int row, int col, string numText, bool includeCaptions, string caption, double scaleX, double scaleY)
        {
            AddCaptioned(row, col, numText, includeCaptions, caption, NewImage(bmp, r, scaleX, scaleY, Stretch.Fill), TextAlignment.Left);
        }

        public void DrawBarcodePictureFillGridCellLandscape(DrawingContext dc, BitmapSource bmp, Rect r, int row, int col, string numText, bool includeCaptions, string caption, double scaleX, double scaleY)
        {
            AddCaptioned(row, col, numText, includeCaptions, caption, NewImage(bmp, r, scaleX, scaleY, Stretch.Fill), TextAlignment.Left);
        }

        public void DrawBarcodePictureFillGridColumnCell(DrawingContext dc, BitmapSource bmp, Rect r, int row, int col, string numText, bool includeCaptions, string caption, double scaleX, double scaleY, TextAlignment align)
        {
            AddCaptioned(row, col, numText, includeCaptions, caption, NewImage(bmp, r, scaleX, scaleY, Stretch.Fill), align);
        }

        public void DrawBarcodePictureFillGridIndentCell(DrawingContext dc, BitmapSource bmp, Rect r, int row, int col, string numText, bool includeCaptions, string caption, double scaleX, double scaleY, TextAlignment align)
        {
            Image img = NewImage(bmp, r, scaleX, scaleY, Stretch.Fill);
            // The indent applies to the image only. The top text and the caption stay at the
            // cell's left edge.
            img.Margin = new Thickness(PARAM_TEXT_INDENT, 0, 0, 0);
            AddCaptioned(row, col, numText, includeCaptions, caption, img, align);
        }

        public void DrawBarcodePictureFillGridCell2DCentered(DrawingContext dc, BitmapSource bmp, Rect r, int row, int col, string topText, bool includeCaptions, string caption, double scaleX, double scaleY)
        {
            AddCaptioned(row, col, topText, includeCaptions, caption, NewImage(bmp, r, scaleX, scaleY, Stretch.Uniform), TextAlignment.Center);
        }

        #endregion

        #region raw data with special characters

        /// <summary>
        /// Scan data as a paragraph: printable characters as text, control characters as tags
        /// such as &lt;CR&gt; (or left out when showSpecial is false). height gets the paragraph's
        /// height for the given width in characters.
        /// </summary>
        public Paragraph GetSpecialCharTagBuffer(int[] data, int charsPerLine, ref int height, bool showSpecial)
        {
            // Null data gives empty text. Height is the line count (at least 1) times the line
            // height of size 10, which is 12. Example: 3 lines give 36.
            string text = TagText(data, 0, data == null ? 0 : data.Length, showSpecial);
            height = Math.Max(1, GetLineCount(text, charsPerLine)) * MeasureText(10);
            return NewParagraph(text, 10, FontWeights.Normal);
        }

        /// <summary>
        /// The same text cut into paragraphs that each fit the page content height; contentHeight is the
        /// height used on the current page and comes back as the height of the last paragraph.
        /// lastPos gets the height of the last paragraph too.
        /// </summary>
        public List<Paragraph> GetMultiPageSpecialCharTagBuffer(int[] data, int charsPerLine, ref int contentHeight, bool showSpecial, int pageContentHeight, int gap, out int lastPos)
        {
            List<Paragraph> list = new List<Paragraph>();
            List<string> lines = SplitLines(TagText(data, 0, data == null ? 0 : data.Length, showSpecial), charsPerLine);
            int lineH = MeasureText(10);
            int used = contentHeight;
            StringBuilder sb = new StringBuilder();
            int h = 0;
            foreach (string line in lines)
            {
                // A paragraph is closed when the next line plus gap would pass pageContentHeight.
                // The first paragraph counts the height already used on the page; later ones start
                // from 0. A paragraph always takes at least one line, so a line taller than a page
                // still moves on. Example: used 700, gap 10, page 740, line height 12: the checks
                // give 722, then 734, then 746, so the third line starts a new paragraph.
                if (used + h + lineH + gap > pageContentHeight && sb.Length > 0)
                {
                    list.Add(NewParagraph(sb.ToString(), 10, FontWeights.Normal));
                    sb.Clear();
                    h = 0;
                    used = 0;
                }
                if (sb.Length > 0) sb.Append('\n');
                sb.Append(line);
                h += lineH;
            }
            // The last paragraph is always added, and it is empty when there is no text.
            list.Add(NewParagraph(sb.ToString(), 10, FontWeights.Normal));
            // Both outputs hold the height of the last paragraph, not the total height.
            contentHeight = h;
            lastPos = h;
            return list;
        }

        /// <summary>
        /// The array index equals the control code 0 to 31.
        /// </summary>
        private static readonly string[] ControlNames = { "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US" };

        private static string TagText(int[] data, int start, int end, bool showSpecial)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = start; i < end; i++)
            {
                int c = data[i];
                // Codes 0 to 31 and 127 become tags, or are left out when showSpecial is false.
                // Every other value is cast to a char.
                if (c < 32)
                {
                    if (showSpecial) sb.Append('<').Append(ControlNames[c]).Append('>');
                }
                else if (c == 127)
                {
                    if (showSpecial) sb.Append("<DEL>");
                }
                else
                    sb.Append((char)c);
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// One row of the DL/UDI parsing table: the field name in column 1 and its value in
        /// column 2, on the fixed page or in the flow table. ruleID counts the rows written,
        /// numCol2 the values, and ypos moves down one row.
        /// </summary>
        internal void GenerateReportRaw(ParamInfo param, ref ReportPageData pageData, ref int ruleID, ref int numCol2, ref int ypos, ref bool col2Complete)
        {
            string name = param.ItemName ?? "";
            string value = param.paramValue ?? "";
            if (pageData.FlowDocType)
            {
                // The row is read before the table may be created. A new table therefore starts at
                // row 0; otherwise the next free row of the last group is used, and GetCell
                // creates it.
                int row = FlowTable != null && FlowTable.RowGroups.Count > 0 ? FlowTable.RowGroups[FlowTable.RowGroups.Count - 1].Rows.Count : 0;
                if (FlowTable == null)
                    CreateColumnTable(pageData.CurPage, pageData.Column2Pos, pageData.Column2Pos * 2);
                DrawFlowIndentTextLine(name, PARAM_FONT_SIZE_TEXT, row, 0);
                DrawFlowTextLine(value, PARAM_FONT_SIZE_TEXT, row, 1);
            }
            else if (pageData.ReportPage != null)
            {
                FixedPage page = pageData.ReportPage;
                DrawReportPageText(name, pageData.Column1Pos, ypos, PARAM_FONT_SIZE_TEXT, ref page);
                // The name is placed at Column1Pos alone. The value's x adds LeftMargin,
                // Column2Pos and TextIndent.
                DrawReportPageText(value, pageData.LeftMargin + pageData.Column2Pos + pageData.TextIndent, ypos, PARAM_FONT_SIZE_TEXT, ref page);
            }
            // The counters advance on every call, even when neither branch drew anything.
            ruleID++;
            numCol2++;
            col2Complete = true;
            // ypos advances by 20 in flow mode too, although only the fixed page uses it for
            // placement.
            ypos += PARAM_HEIGHT;
        }
    }
}
