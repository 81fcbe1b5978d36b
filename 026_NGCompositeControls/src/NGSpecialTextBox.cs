/*
 * A WPF rich text box that keeps a string of raw characters and draws control characters (codes 0
 * to 32) and, if enabled, codes 127 to 255 as small inline tags between ordinary text runs.
 * Setting Text or RawData stores the string, and UpdateDisplay rebuilds the single paragraph from
 * it: plain characters go into Runs, and each special character goes into an InlineUIContainer
 * holding a Border whose TextBlock keeps the character in its Tag. Reading RawData walks the
 * paragraph back, joining Run text and tag characters. Tab, Return and Space keys insert tags at
 * the caret, and MaxLength limits typing and pasting. Copy, cut and paste go through a static
 * string shared by every instance, so tagged characters survive a copy and paste between boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Collections.Generic;
using MeltaLor;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace NGCompositeControls
{
    /// <summary>
    /// Custom Special text box
    /// </summary>
    public class NGSpecialTextBox : RichTextBox
    {
        #region Public Constants

        /// <summary>
        /// Character codes that GetKeyCharValue returns for the Tab, Return and Space keys; any
        /// other key falls back to the delete code.
        /// </summary>
        private const char CONST_ASCII_TAB = (char)9;
        private const char CONST_ASCII_CARRIAGE_RETURN = (char)13;
        private const char CONST_ASCII_SPACE = (char)32;
        private const char CONST_ASCII_DELETE = (char)127;

        #endregion

        #region Public Properties

        #region Max Length

        /// <summary>
        /// gets or sets the maximum number of characters
        /// </summary>
        public double MaxLength
        {
            // Stored as a double but compared with RawData.Length and cast to int when a paste is
            // cut to fit.
            get { return (double)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// With the default of 0, the typing and key checks treat the box as already full whenever
        /// nothing is selected.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(Double), typeof(NGSpecialTextBox), new FrameworkPropertyMetadata((Double)0, FrameworkPropertyMetadataOptions.None));

        #endregion

        #region Page Width

        public double PageWidth
        {
            // Defaults to NaN; the value reaches the FlowDocument only once, in the Loaded
            // handler.
            get { return (double)GetValue(PageWidthProperty); }
            set { SetValue(PageWidthProperty, value); }
        }

        public static readonly DependencyProperty PageWidthProperty = DependencyProperty.Register("PageWidth", typeof(Double), typeof(NGSpecialTextBox), new FrameworkPropertyMetadata((Double)Double.NaN, FrameworkPropertyMetadataOptions.None));

        #endregion

        #region DisplayMode

        /// <summary>
        /// Gets or Sets how the special character should be displayed 
        /// </summary>
        public GlobalEnumerations.SpecialCharacterViewMode DisplayMode
        {
            // Read by UpdateDisplay to choose between labeled tags and the single-glyph marker.
            get { return (GlobalEnumerations.SpecialCharacterViewMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        public static readonly DependencyProperty DisplayModeProperty = DependencyProperty.Register("DisplayMode", typeof(GlobalEnumerations.SpecialCharacterViewMode), typeof(NGSpecialTextBox), new FrameworkPropertyMetadata(default(GlobalEnumerations.SpecialCharacterViewMode), FrameworkPropertyMetadataOptions.None, DisplayModePropertyChanged));

        /// <summary>
        /// Any DisplayMode change redraws the whole paragraph from the stored raw string, so
        /// existing tags switch style at once.
        /// </summary>
        private static void DisplayModePropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGSpecialTextBox NGstb = depObj as NGSpecialTextBox;
            if (NGstb != null)
            {
                NGstb.UpdateDisplay();
            }
        }

        #endregion

        #region Text

        /// <summary>
        /// The Text Property of the Control
        /// </summary>
        public string Text
        {
            // Only written from outside; edits made in the box are not copied back into this
            // property.
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(NGSpecialTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None, TextPropertyChanged));

        /// <summary>
        /// Copies Text into RawData, whose setter stores it and redraws; the redraw then runs a
        /// second time on the same stored string.
        /// </summary>
        private static void TextPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGSpecialTextBox NGstb = depObj as NGSpecialTextBox;
            if (NGstb != null)
            {
                NGstb.RawData = NGstb.Text;
                NGstb.UpdateDisplay();
            }
        }

        #endregion

        #region RawData

        /// <summary>
        /// Gets the data from the rich text box as a combination of ADF and HEX aware string
        /// and sets the data to be in ADF aware string
        /// </summary>
        public string RawData
        {
            // Rebuilt from the document on every read, so it reflects edits; it can differ from
            // the last value set, because with FormatHigherASCII off, codes 128 to 160 and 173 are
            // shown, and so read back, as their description text.
            get
            {
                return ExtractByteString();
            }
            // Stores into _RowData, the only source UpdateDisplay reads, then redraws.
            set
            {
                this._RowData = value;
                UpdateDisplay();
            }
        }

        #endregion

        #region IsAlphaNumeric

        /// <summary>
        /// Gets or sets whether key input is restricted to letters and digits
        /// </summary>
        public bool IsAlphaNumeric
        {
            // When true, PreviewKeyDown lets through only letters, digits and a few editing keys,
            // and OnPaste drops any pasted string that holds a character outside space to DEL.
            get { return _isAlphaNumeric; }
            set { _isAlphaNumeric = value; }
        }

        /// <summary>
        /// Static, so one value is shared by every instance; it holds the last copied or cut
        /// selection with tag characters restored, and OnPaste compares it with the system
        /// clipboard text to decide whether tags should be rebuilt.
        /// </summary>
        private static string _NGSpecialClipboard = string.Empty;

        #endregion

        #region FormatHigherASCII
        /// <summary>
        /// Gets or sets whether to understand or ignore higher ascii chars (128 and above)
        /// </summary>
        public bool FormatHigherASCII
        {
            // True draws codes 127 to 255 as hex tags; false shows codes 128 to 160 and 173 as
            // description text and the rest as ordinary characters.
            get { return _formatHigherASCII; }
            set { _formatHigherASCII = value; }
        }
        #endregion


        #region Content
        /// <summary>
        /// Gets or sets the Paragraph Container of the Control
        /// </summary>
        public Paragraph Content
        {
            // UpdateDisplay fills whatever paragraph this holds, while RawData and copying read
            // the document's first block, so the two agree only while this is that block.
            get { return _Content; }
            set { _Content = value; }
        }


        #endregion

        #endregion

        #region Private Variables

        /// <summary>
        /// Defaults to false, leaving key and paste input unfiltered.
        /// </summary>
        private bool _isAlphaNumeric;

        /// <summary>
        /// The one paragraph added to the document by BuildControl; every tag and run lives in it.
        /// </summary>
        private Paragraph _Content;

        //Holds the special character keys
        private List<ADFActionValue> _SpecialKeys;

        //Holds the ascii extended keys
        private List<ADFActionValue> _ExtendedKeys;

        /// <summary>
        /// Keys still accepted when IsAlphaNumeric filtering is on: Back, Delete, Left and Right.
        /// </summary>
        private List<Key> TextControlKeys = new List<Key>();

        /// <summary>
        /// Last raw string given through Text or RawData; edits in the box do not update it.
        /// </summary>
        private string _RowData = string.Empty;

        //Tag's color brush
        private System.Windows.Media.Brush _ADFTagFillColorBrush = new SolidColorBrush(Color.FromRgb(162, 208, 68));

        //Tags' border color brush
        private System.Windows.Media.Brush _ADFTagBorderColorBrush = new SolidColorBrush(Color.FromRgb(151, 198, 56));

        //Hex Tag's color brush
        private System.Windows.Media.Brush _HexTagFillColorBrush = new SolidColorBrush(Color.FromRgb(253, 178, 89));

        //Hex Tags' border color brush
        private System.Windows.Media.Brush _HexTagBorderColorBrush = new SolidColorBrush(Color.FromRgb(112, 112, 112));

        /// <summary>
        /// Defaults to true, so high characters are drawn as hex tags unless turned off.
        /// </summary>
        private bool _formatHigherASCII = true;

        #endregion

        #region Constructor

        public NGSpecialTextBox()
        {
            // The key tables and the paragraph must exist before any Text, RawData or DisplayMode
            // change calls UpdateDisplay, which uses both.
            LoadGlobalData();
            BuildControl();

            GenerateEventHandlers();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Generate all the event handlers
        /// </summary>
        private void GenerateEventHandlers()
        {
            // Loaded is the only event hooked here; input and clipboard hooks are set in
            // BuildControl.
            this.Loaded += new RoutedEventHandler(NGSpecialTextBox_Loaded);
        }

        private void NGSpecialTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // A NaN page width lets the document width follow the control rather than a fixed
            // page.
            this.Document.PageWidth = this.PageWidth;
        }

        /// <summary>
        /// Loads Global data
        /// </summary>
        private void LoadGlobalData()
        {
            // Supplies the key tables; GetKeyData and GetExtendedKeyData find captions and
            // descriptions in them by matching each item's Value against a character.
            ADFGlobalData _GlobalData = new ADFGlobalData();

            _SpecialKeys = _GlobalData.SpecialKeys;
            _ExtendedKeys = _GlobalData.ExtendedKeys;

            // Replaces the list set at the field, giving the keys that bypass alphanumeric
            // filtering.
            TextControlKeys = new List<Key>() { Key.Back, Key.Delete, Key.Left, Key.Right };
        }

        /// <summary>
        /// Builds the document container and hooks up input and clipboard handling
        /// </summary>
        private void BuildControl()
        {
            //control attribute
            this.MinHeight = 24.0;
            // Return does not start a new paragraph; PreviewKeyDown turns it into a tag, which
            // keeps the document to the one paragraph the readers expect.
            this.AcceptsReturn = false;

            //paragraph object
            this._Content = new Paragraph();

            //text direction
            Document.FlowDirection = FlowDirection.LeftToRight;

            //intial doc
            Document.Blocks.Clear();
            if (this._Content != null)
            {
                this._Content.Padding = new Thickness(0, 0, 0, 0);
                // Becomes the document's only block, which is what GetSelectedInlines and
                // ExtractByteString read through FirstBlock.
                Document.Blocks.Add(this._Content);
            }
            else
            {
                throw new Exception("NGSpecialTextBox intialization error!");
            }

            this.AutoWordSelection = false;
            // Dropping is turned off, so content arrives only through typing and the paste command
            // handled here.
            this.AllowDrop = false;

            //Hook into the events

            this.PreviewTextInput += new TextCompositionEventHandler(NGSpecialTextBox_PreviewTextInput);

            this.PreviewKeyDown += new KeyEventHandler(NGSpecialTextBox_PreviewKeyDown);

            // Copy, cut and paste are routed to handlers that carry tag characters through the
            // shared static string.
            CommandBinding bindPaste = new CommandBinding(ApplicationCommands.Paste, OnPaste);
            CommandBinding bindCopy = new CommandBinding(ApplicationCommands.Copy, OnCopy);
            CommandBinding bindCut = new CommandBinding(ApplicationCommands.Cut, OnCut);
            this.CommandBindings.Add(bindPaste);
            this.CommandBindings.Add(bindCopy);
            this.CommandBindings.Add(bindCut);



        }



        /// <summary>
        /// Returns the selected content with each tag turned back into its raw character. An empty
        /// paragraph gives an empty string; a paragraph of one tag gives that tag's character; one
        /// run gives the selected text without line breaks. With several inlines, the selected text
        /// is taken first and each fully selected tag overwrites one character at its own offset.
        /// </summary>
        private static string GetSelectedInlines(NGSpecialTextBox rtb)
        {
            string retString = string.Empty;
            int Index = 0;

            if (rtb.Content != null && rtb.Document.Blocks.FirstBlock != null)
            {
                Paragraph ParaContainer = rtb.Document.Blocks.FirstBlock as Paragraph;

                if (ParaContainer != null)
                {
                    if (ParaContainer.Inlines.Count == 0)
                    {
                        return string.Empty;
                    }

                    if (ParaContainer.Inlines.Count == 1)
                    {
                        Inline x = ParaContainer.Inlines.FirstInline;

                        // Inline types are matched by the end of their type name.
                        if (x.GetType().ToString().EndsWith("InlineUIContainer"))
                        {
                            InlineUIContainer ContainerX = x as InlineUIContainer;
                            if (ContainerX != null)
                            {
                                Border XBorder = ContainerX.Child as Border;
                                if (XBorder != null)
                                {
                                    TextBlock XTextBlock = XBorder.Child as TextBlock;
                                    if (XTextBlock != null)
                                    {
                                        // The Tag holds the raw character set by CreateTag or
                                        // CreateVerticalPipe.
                                        return XTextBlock.Tag.ToString();
                                    }
                                }
                            }

                        }
                        else
                        {

                            return string.Copy(rtb.Selection.Text).Replace("\r\n", "");

                        }


                    }
                    else
                    {
                        // Each replacement below swaps one character for one, so the string length
                        // never changes and offsets found for later tags stay valid.
                        retString = string.Copy(rtb.Selection.Text).Replace("\r\n", "");

                        foreach (Inline x in ParaContainer.Inlines)
                        {

                            if (x.GetType().ToString().EndsWith("InlineUIContainer"))
                            {
                                string ADFValue = string.Empty;
                                // Only a tag whose start and end both fall inside the selection is
                                // restored; a partly selected tag is left as shown.
                                if (rtb.Selection.Contains(x.ContentStart) && rtb.Selection.Contains(x.ContentEnd))
                                {
                                    InlineUIContainer ContainerX = x as InlineUIContainer;
                                    if (ContainerX != null)
                                    {
                                        Border XBorder = ContainerX.Child as Border;
                                        if (XBorder != null)
                                        {
                                            TextBlock XTextBlock = XBorder.Child as TextBlock;
                                            if (XTextBlock != null)
                                            {
                                                ADFValue = XTextBlock.Tag.ToString();
                                            }
                                        }
                                    }
                                }

                                if (ADFValue.Length > 0)
                                {
                                    // Index is the tag's place in the selected text, counted from
                                    // the start of the selection.
                                    Index = new TextRange(rtb.Selection.Start, x.ElementStart).Text.Replace("\r\n", "").Length;
                                    // Skips any offset that lands outside the selected text.
                                    if (Index >= 0 && Index < retString.Length)
                                    {
                                        // The space shown for the tag is swapped for the tag's
                                        // character. For example, "A B" with a tag holding (char)9
                                        // becomes "A\tB".
                                        retString = retString.Substring(0, Index) + ADFValue + retString.Substring((Index + 1), ((retString.Length - 1) - Index));
                                    }
                                }

                                // Reset so the next tag computes its own offset.
                                Index = 0;

                            }
                        }
                    }
                }

            }
            return retString;

        }


        /// <summary>
        /// True when any character is below 32, for example "A\tB"; an empty string gives false.
        /// </summary>
        private static bool IsSpecialString(string system)
        {
            foreach (char c in system)
            {
                if (c >= (char)0 && c < (char)32)
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// True when local begins with all of system and the next character of local is NUL, for
        /// example system "AB" and local "AB\0C"; the length check keeps local[system.Length] in
        /// range.
        /// </summary>
        private static bool IsCroppedByNullTerminator(string system, string local)
        {
            if (system.Length < local.Length && local.Substring(0, system.Length).Equals(system) && local[system.Length] == (char)0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Ignored on a read-only box; an empty selection stores an empty string on both
        /// clipboards, and the selection is cleared only after both are written.
        /// </summary>
        private static void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
          NGSpecialTextBox  textBox = sender as NGSpecialTextBox;
          if (textBox == null || textBox.IsReadOnly)
          {
              return;
          }
          // Tags are restored to raw characters before storing, so the system clipboard gets them
          // as text characters too.
          _NGSpecialClipboard = (textBox.Selection.Text.Length == 0) ? string.Empty : GetSelectedInlines(textBox);
          Clipboard.SetData(DataFormats.Text, _NGSpecialClipboard);
          textBox.Selection.Text = string.Empty;
          e.Handled = false;
        }

        /// <summary>
        /// Unlike cut, this also runs on a read-only box, since nothing is changed.
        /// </summary>
        private static void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {

           NGSpecialTextBox textBox = sender as NGSpecialTextBox;
            if (textBox == null)
            {
                return;
            }

            _NGSpecialClipboard = (textBox.Selection.Text.Length == 0) ? string.Empty : GetSelectedInlines(textBox);
            Clipboard.SetData(DataFormats.Text,_NGSpecialClipboard);
            e.Handled = false;

            
        }

        /// <summary>
        /// Pastes at the caret after deleting any selection. Text with control characters, or text
        /// that matches the shared copy exactly or as far as a NUL, is rebuilt character by
        /// character with tags; any other text is inserted as one plain run, cut to fit MaxLength.
        /// </summary>
        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            NGSpecialTextBox textBox = sender as NGSpecialTextBox;
            if (textBox == null || textBox.IsReadOnly)
            {
                return;
            }

            TextPointer InsertPosition;

            string stringFromSystemClipboard = string.Empty;
            IDataObject iDataObjectFromSystem = Clipboard.GetDataObject();
            if (iDataObjectFromSystem == null)
            {
                return;
            }
            // The selection deletion and every insertion below share one change block, closed by
            // EndChange.
            textBox.BeginChange();
            if (textBox.Selection.Text != string.Empty)
            {
                textBox.Selection.Text = string.Empty;
            }

            Object objectFromSystemClipboard = iDataObjectFromSystem.GetData(DataFormats.Text);
            if (objectFromSystemClipboard != null)
            {
                stringFromSystemClipboard = objectFromSystemClipboard.ToString();
            }

            // Both flags are taken before alphanumeric filtering can blank either string.
            bool bool_IsSpecialString = NGSpecialTextBox.IsSpecialString(stringFromSystemClipboard);
            bool bool_IsCroppedByNullTerminator = NGSpecialTextBox.IsCroppedByNullTerminator(stringFromSystemClipboard, NGSpecialTextBox._NGSpecialClipboard);

            if (IsAlphaNumeric)
            {
                // Matches any character outside the range space to DEL; a match drops the whole
                // string rather than the bad characters, so "AB\tC" becomes empty.
                Regex pattern = new Regex(@"[^ -\u007F]+");
                if (pattern.IsMatch(stringFromSystemClipboard))
                {
                    stringFromSystemClipboard = "";
                }
                if (pattern.IsMatch(NGSpecialTextBox._NGSpecialClipboard))
                {
                    NGSpecialTextBox._NGSpecialClipboard = "";
                }
            }

            // Chooses the tag-aware path when the text has control characters, when it is the
            // shared copy cut at a NUL, or when it equals a non-empty shared copy.
            if (bool_IsSpecialString || bool_IsCroppedByNullTerminator || (NGSpecialTextBox._NGSpecialClipboard.Length > 0 && NGSpecialTextBox._NGSpecialClipboard.Equals(stringFromSystemClipboard)))
            {
                // Into an empty box with an exact shared match, the raw string is set whole
                // through RawData and redrawn; with MaxLength 5, "AB\tCDEF" is cut to "AB\tCD".
                if (textBox.RawData.Length == 0 && !bool_IsSpecialString && !bool_IsCroppedByNullTerminator)
                {
                    textBox.RawData = (NGSpecialTextBox._NGSpecialClipboard.Length > (int)(textBox.MaxLength - textBox.RawData.Length)) ? NGSpecialTextBox._NGSpecialClipboard.Substring(0, (int)(textBox.MaxLength - textBox.RawData.Length)) : NGSpecialTextBox._NGSpecialClipboard;
                }
                else
                {
                    // Control characters that come from another source replace the shared copy; a
                    // NUL-cut match keeps the shared copy, so the characters after the NUL are
                    // pasted as well.
                    if (bool_IsSpecialString && !bool_IsCroppedByNullTerminator)
                    {
                        NGSpecialTextBox._NGSpecialClipboard = stringFromSystemClipboard;
                    }

                    foreach (char c in NGSpecialTextBox._NGSpecialClipboard)
                    {
                        // Room is rechecked before each character because RawData grows after each
                        // insertion.
                        if ((int)(textBox.MaxLength - textBox.RawData.Length) < 1)
                        {
                            break;
                        }

                        // The caret target is taken before inserting and moved one symbol further
                        // when the caret is at the end of a run.
                        InsertPosition = textBox.CaretPosition.GetPositionAtOffset((!NGSpecialTextBox.AdjustCaretForInlineTags(textBox)) ? 0 : 1, LogicalDirection.Forward);

                        // Characters below 32 become tags with captions from GetKeyData;
                        // everything else is added as run text.
                        if (c >= (char)0 && c < (char)32)
                        {
                            textBox.InsertSpecialChracter(c);
                        }
                        else
                        {
                            textBox.CaretPosition.InsertTextInRun(c.ToString());
                        }
                        textBox.CaretPosition = InsertPosition;

                    }
                }
            }
            else
            {
                // Plain path: the caret is returned to a position taken before the insert.
                InsertPosition = textBox.CaretPosition.GetPositionAtOffset(0, LogicalDirection.Forward);

                // Cut to the remaining room; Math.Max keeps the length at zero or more when the
                // box is already over MaxLength.
                textBox.CaretPosition.InsertTextInRun((stringFromSystemClipboard.Length < (int)(textBox.MaxLength - textBox.RawData.Length)) ? stringFromSystemClipboard : stringFromSystemClipboard.Substring(0, Math.Max(0, (int)(textBox.MaxLength - textBox.RawData.Length))));

                textBox.CaretPosition = InsertPosition;
                

            }
            textBox.EndChange();
            // Marked handled so the built-in paste does not insert the text a second time.
            e.Handled = true;
        }





        #endregion

        #region Events

        /// <summary>
        /// Called only for the Tab, Return and Space keys, so the delete fallback is not reached
        /// from PreviewKeyDown.
        /// </summary>
        private char GetKeyCharValue(KeyEventArgs e)
        {
            if (e.Key.ToString().Equals("Tab"))
            {
                return CONST_ASCII_TAB;
            }
            if (e.Key.ToString().Equals("Return"))
            {
                return CONST_ASCII_CARRIAGE_RETURN;
            }
            if (e.Key.ToString().Equals("Space"))
            {
                return CONST_ASCII_SPACE;
            }

            return CONST_ASCII_DELETE;
        }

        /// <summary>
        /// Runs before the RichTextBox handles a key, so it can stop keys or turn Tab, Return and
        /// Space into tags.
        /// </summary>
        private void NGSpecialTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // With filtering on, any key not listed and not a letter, top-row digit or keypad
            // digit is swallowed, including Tab, Return and Space.
            if (IsAlphaNumeric && !TextControlKeys.Contains(e.Key))
            {
                if (!((e.Key >= Key.A && e.Key <= Key.Z) ||
                        (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                        (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)))
                {
                    e.Handled = true;
                    return;
                }
            }

            if (e.Key.ToString().Equals("Tab") ||
                e.Key.ToString().Equals("Return") ||
                e.Key.ToString().Equals("Space"))
            {
                // In a read-only box these keys get default handling and no tag.
                if (IsReadOnly)
                {
                    return;
                }
                // A full box with nothing selected takes no new tag; with a selection the tag
                // replaces it.
                if (RawData.Length >= MaxLength && Selection.IsEmpty)
                {
                    e.Handled = true;
                    return;
                }
                string caption;
                string tip;
                char c = this.GetKeyCharValue(e);
               
               
                this.GetKeyData(c, out caption, out tip);
                // Handled follows the result, so if no tag goes in the key falls through to normal
                // handling.
                e.Handled = this.InsertSpecialChracter(c, caption, tip);
            }

        }

        /// <summary>
        /// Event handler that blocks text entry once the maximum length is reached
        /// </summary>
        private void NGSpecialTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            // When the box is full and nothing is selected, the content is cut back to MaxLength,
            // which redraws it and moves the caret to the end, and the typed text is dropped; with
            // MaxLength 3 and content "ABCD", typing leaves "ABC".
            if (RawData.Length >= MaxLength && Selection.IsEmpty)
            {
                // Convert.ToInt32 rounds a fractional MaxLength to the nearest integer, with ties
                // going to the even one.
                RawData = RawData.Substring(0, System.Convert.ToInt32(MaxLength));
                e.Handled = true;
            }

        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the caption and tip for the ADF key passed in.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="caption"></param>
        /// <param name="tip"></param>
        private void GetKeyData(char c, out string caption, out string tip)
        {
            // The first item whose Value equals the character wins; no match gives empty caption
            // and tip.
            foreach (ADFActionValue araItem in _SpecialKeys)
            {
                if (araItem.Value == c)
                {
                    caption = araItem.Caption;
                    tip = araItem.Description;

                    return;
                }
            }

            caption = "";
            tip = "";

            return;

        }

        /// <summary>
        /// Gets the caption and tip for the ADF key passed in.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="caption"></param>
        /// <param name="tip"></param>
        private void GetExtendedKeyData(char c, out string caption, out string tip)
        {
            // Same lookup against the extended table; only UpdateDisplay uses it, when
            // FormatHigherASCII is off.
            foreach (ADFActionValue araItem in _ExtendedKeys)
            {
                if (araItem.Value == c)
                {
                    caption = araItem.Caption;
                    tip = araItem.Description;

                    return;
                }
            }

            caption = "";
            tip = "";

            return;

        }

        /// <summary>
        /// Updates the display from the data source.
        /// </summary>
        private void UpdateDisplay()
        {
            // Clears the paragraph and rebuilds it from _RowData, grouping consecutive plain
            // characters into one Run. workingTag is true while no run is open. Tracing "A\tB":
            // "A" opens a run, the tab closes it and adds a tag after it, and "B" opens a new run
            // added after the loop.
            Run workingRun = null;
            bool workingTag = true;
            string sDescription = string.Empty;
            string sTip = string.Empty;

            _Content.Inlines.Clear();

            string data = _RowData;

            //parse each char to add it to the rich text box.
            //if char is within the ascii tab - enter tpss table range or within HigherASCII range - add it via the Tag creating method
            //else append it to the text run
            foreach (char c in data)
            {
                // Codes 0 to 32 are always tagged; 127 to 255 are tagged only when
                // FormatHigherASCII is on.
                if ((((c >= (char)0) && (c < (char)33)) || ((FormatHigherASCII) && ((c >= (char)127) && (c <= (char)255)))))
                {
                    InlineUIContainer Container = null;

                    if (!workingTag)
                    {
                        // The open run is added before the tag, and the caret moved to the end, so
                        // the container built at DocumentEnd follows it in order.
                        _Content.Inlines.Add(workingRun);
                        this.CaretPosition = this.CaretPosition.DocumentEnd;

                        workingRun = null;
                        workingTag = true;
                    }

                    if (this.DisplayMode == GlobalEnumerations.SpecialCharacterViewMode.LabeledTag)
                    {
                        GetKeyData(c, out sDescription, out sTip);

                        //create tag with label
                        if ((c >= (char)0) && (c < (char)33))
                        {
                            // Control characters get a green tag labeled with the caption from the
                            // special key table.
                            Container = new InlineUIContainer(this.CreateTag(c, sDescription, sTip, this._ADFTagFillColorBrush, this._ADFTagBorderColorBrush),
                                                              this.CaretPosition.DocumentEnd);
                        }
                        else
                        {
                            // High characters get an orange tag labeled with two hex digits, for
                            // example 200 gives "0xC8".
                            Container = new InlineUIContainer(this.CreateTag(c, "0x" + ((int)c).ToString("X2"), sTip, this._HexTagFillColorBrush, this._HexTagBorderColorBrush),
                                                              this.CaretPosition.DocumentEnd);
                        }
                    }
                    else
                    {
                        // In the other mode the caption is unused; only the tip goes on the glyph
                        // marker.
                        GetKeyData(c, out sDescription, out sTip);

                        //create tag without label
                        Container = new InlineUIContainer(this.CreateVerticalPipe(c, ((char)0x25A1).ToString(), sTip),
                                                          this.CaretPosition.DocumentEnd);
                    }

                    Container.BaselineAlignment = BaselineAlignment.Center;
                }
                else
                {
                    // With FormatHigherASCII off, codes 128 to 160 and 173 are written into the
                    // run as their description text, so the raw character is not kept in the
                    // display.
                    if (!(FormatHigherASCII) && ((c >= (char)128 && c <= (char)160) || (c == (char)173)))
                    {
                        GetExtendedKeyData(c, out sDescription, out sTip);

                        if (workingTag)
                        {
                            workingRun = new Run();
                            workingTag = false;
                        }

                        workingRun.Text += sDescription;

                    }
                    else
                    {

                        if (workingTag)
                        {
                            workingRun = new Run();
                            workingTag = false;
                        }

                        workingRun.Text += c;
                    }
                }
            }
            // Adds the last run, which no later tag has flushed.
            if (workingRun != null)
            {
                _Content.Inlines.Add(workingRun);
            }

            this.CaretPosition = this.CaretPosition.DocumentEnd;
            // Forces a layout pass so the rebuilt content is measured and arranged at once.
            this.UpdateLayout();
        }

        /// <summary>
        /// Creates the tag based off the input given
        /// </summary>
        /// <param name="c"></param>
        /// <param name="description"></param>
        /// <param name="tip"></param>
        /// <returns></returns>
        private Border CreateTag(char c, string description, string tip, System.Windows.Media.Brush tagcolor, System.Windows.Media.Brush linecolor)
        {

            //this is the container border that surrounds the Text Block
            Border border = new Border()
            {
                BorderBrush = linecolor,
                Background = Brushes.White,
                BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0),
                CornerRadius = new CornerRadius(2.0, 2.0, 2.0, 2.0),
                Margin = new Thickness(2, 0, 2, 0),
                Padding = new Thickness(0, 0, 0, 0),
                
            };

            //text
            TextBlock tb = new TextBlock();
            // Label shown inside the tag.
            tb.Text = description;
            // The raw character itself, which ExtractByteString and GetSelectedInlines read back;
            // ExtractByteString appends it as one character.
            tb.Tag = c;
            // The tip shown on hover.
            tb.ToolTip = tip;
            tb.FontSize = 9.0;
            tb.Background = tagcolor;
            tb.Margin = new Thickness(1, 1, 1, 1);
            tb.Padding = new Thickness(2, 0, 2, 0);

            border.Child = tb;

            return border;
        }

        /// <summary>
        /// Creates the vertical pipe based off the input given
        /// </summary>
        /// <param name="c"></param>
        /// <param name="description"></param>
        /// <param name="tip"></param>
        /// <returns></returns>
        private Border CreateVerticalPipe(char c, string description, string tip)
        {

            //this is the container border that surrounds the Text Block
            Border border = new Border()
            {
                Background = Brushes.Transparent,
                Margin = new Thickness(2, 0, 2, 0),
                Padding = new Thickness(0, 0, 0, 0)
            };

            //text
            TextBlock tb = new TextBlock();
            // Shows the fixed marker glyph passed in rather than a caption.
            tb.Text = description;
            tb.FontWeight = FontWeights.ExtraBold;
            // Keeps the raw character, as CreateTag does, so reading back works in both display
            // modes.
            tb.Tag = c;
            tb.ToolTip = tip;
            tb.FontSize = 11.0;
            tb.Background = Brushes.Transparent;

            border.Child = tb;

            return border;
        }

        /// <summary>
        /// Returns true when the caret sits inside a run with no text after it,
        /// in which case the insert position is advanced past the new inline tag
        /// </summary>
        /// <param name="stb"></param>
        private static bool AdjustCaretForInlineTags(NGSpecialTextBox stb)
        {
            // True when the caret's parent is a Run and no text follows it in that run, that is,
            // at the end of a run.
            if (stb.CaretPosition.Parent.GetType().ToString().EndsWith("Run") && stb.CaretPosition.GetTextInRun(LogicalDirection.Forward) == string.Empty)
            {
                return true;
            }
            return false;

        }



        #endregion

        #region Public Methods

        /// <summary>
        /// Inserts an ADF character at the caret position in the RTF Box
        /// </summary>
        /// <param name="c">character</param>
        /// <param name="description"> char label</param>
        /// <param name="tip">tip string </param>
        /// <returns>if insertation is done</returns>
        public bool InsertSpecialChracter(char c, string description, string tip)
        {

            // Returns false and inserts nothing when the content length equals MaxLength and
            // nothing is selected.
            if (RawData.Length == MaxLength && Selection.IsEmpty)
            {
                return false;
            }

            // Any selection is deleted so the tag replaces it.
            if (this.Selection.Text != string.Empty)
            {
                this.Selection.Text = string.Empty;
            }

            TextPointer InsertPosition;


            // The caret target is taken before the container goes in, one symbol further when the
            // caret is at the end of a run.
            if (!(AdjustCaretForInlineTags(this)))
            {
                InsertPosition = this.CaretPosition.GetPositionAtOffset(0, LogicalDirection.Forward);
            }
            else
            {
                InsertPosition = this.CaretPosition.GetPositionAtOffset(1, LogicalDirection.Forward);
            }

            //build a tag around any character in the ascii table tpss range
            this.BeginChange();

            // Always builds a labeled tag with the green brushes, whatever DisplayMode is set, and
            // inserts it at the caret.
            InlineUIContainer Container = new InlineUIContainer(CreateTag(c, description, tip, this._ADFTagFillColorBrush, this._ADFTagBorderColorBrush), CaretPosition);
            Container.BaselineAlignment = BaselineAlignment.Center;
            this.CaretPosition = InsertPosition;
            this.EndChange();
            this.UpdateLayout();

            return true;
        }

        /// <summary>
        /// Inserts an ADF character at the caret position in the RTF Box
        /// </summary>
        /// <param name="c">character</param>
        /// <returns>if insertation is done</returns>
        public bool InsertSpecialChracter(char c)
        {
            // Looks up the caption and tip, which are empty strings when the character has no
            // entry.
            string caption;
            string tip;

            // get individual key info
            GetKeyData(c, out caption, out tip);

            //build a tag around any character in the ascii table tpss range
           return this.InsertSpecialChracter(c, caption, tip);
        }

        /// <summary>
        /// extract and order the different inline elements by type
        /// </summary>
       private string ExtractByteString()
      {
          // Joins each run's text and each tag's stored character in paragraph order; for example,
          // run "A", a tab tag and run "B" give "A\tB".
          StringBuilder outoutString = new StringBuilder();


          if (this._Content != null && this.Document.Blocks.FirstBlock != null)
          {
              Paragraph ParaContainer = this.Document.Blocks.FirstBlock as Paragraph;

              if (ParaContainer != null)
              {
                  if (ParaContainer.Inlines != null)
                  {
                      foreach (Inline x in ParaContainer.Inlines)
                      {
                          // Tags are found by type-name suffix, and only containers holding a
                          // Border give up a character.
                          if (x != null && x.GetType().ToString().EndsWith("InlineUIContainer"))
                          {
                              InlineUIContainer ContainerX = x as InlineUIContainer;

                              if (ContainerX != null && ContainerX.Child.GetType().ToString().EndsWith("Border"))
                              {
                                  Border XBorder = ContainerX.Child as Border;
                                  if (XBorder != null)
                                  {
                                      TextBlock XTextBlock = XBorder.Child as TextBlock;
                                      if (XTextBlock != null)
                                      {
                                          outoutString.Append(XTextBlock.Tag);
                                      }

                                  }
                              }

                          }
                          else
                          {
                              // Every inline that is not a tag container is read as a Run.
                              outoutString.Append((x as Run).Text);
                          }
                      }
                  }
              }

          }
           return outoutString.ToString();

      }




        #endregion
    }

}
