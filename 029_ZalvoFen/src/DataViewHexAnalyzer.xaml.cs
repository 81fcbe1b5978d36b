using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// The dialog is used to display captured dataview hex value.
    /// </summary>
    public partial class DataViewHexAnalyzer : UserControl
    {
        /// <summary>
        /// Internal member variable.
        /// </summary>
        private Brush _ByteHighlighColorBrush = new SolidColorBrush(Color.FromRgb(162, 208, 68));
        
        /// <summary>
        /// Consturctor. Initialize this dialog.
        /// </summary>
        public DataViewHexAnalyzer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Feed dataview hex value to this dialog to display.
        /// </summary>
        /// <param name="data">Capture from dataview.</param>
        public void SetData(Int32[] data)
        {
            // Both panels are emptied even when data is null, so a null input clears the view but
            // leaves the previous size text.
            wpHexValues.Children.Clear();
            wpTextValues.Children.Clear();

            if ((data != null))
            {
                spnSize.Inlines.Clear();
                spnSize.Inlines.Add(data.Length.ToString());

                // Hex and text cells are added in the same order so that child i of each panel
                // belongs to data[i], which the mouse handlers and Clear rely on.
                for (int i = 0; (i < data.Length); i++)
                {
                    wpHexValues.Children.Add(CreateHexTag(data[i], i));
                    wpTextValues.Children.Add(CreateTextTag(data[i], i));
                }
            }        
        }

        /// <summary>
        /// Display the char value.
        /// </summary>
        /// <param name="i">Integer value corresponding to the char value.</param>
        /// <param name="index">Index corresponding to the capture value in the array.</param>
        /// <returns>Border element containing the text with interactive behaviors.</returns>
        private Border CreateTextTag(Int32 i, Int32 index)
        {
            Border bd = new Border();
            bd.BorderBrush = System.Windows.Media.Brushes.White;
            bd.Background = System.Windows.Media.Brushes.White;
            bd.BorderThickness = new Thickness(1, 1, 1, 1);
            bd.Height = 18;
            bd.Width = 13;
            bd.Tag = index;

            TextBlock tb = new TextBlock();
            // Control codes, space and 127 to 255 show as a dot so every text cell holds one glyph
            // of fixed width; for example 65 shows "A", 10 and 200 show ".".
            if ((i >= 0 && i <= 32) || (i >= 127 && i <= 255))
            {
                tb.Text += ".";
            }
            else
            {
                // Values above 255 or below zero skip the dot rule and are cast straight to a
                // char.
                tb.Text += ((char)i).ToString();
            }

            tb.Tag = index;
            tb.FontSize = 12;
            tb.FontFamily = new FontFamily(ZalvoFenRes.CourierNew159);
            tb.Background = System.Windows.Media.Brushes.Transparent;
            tb.Margin = new Thickness(1, 1, 1, 1);
            tb.Focusable = false;

            bd.VerticalAlignment = VerticalAlignment.Center;
            bd.Child = tb;
            bd.MouseDown += this.hexItem_MouseDown;
            bd.MouseMove += this.bd_MouseMove;

            return bd;
        }

        /// <summary>
        /// Display the hex value.
        /// </summary>
        /// <param name="i">Integer value to display.</param>
        /// <param name="index">Index corresponding to the capture value in the array.</param>
        /// <returns>Border element containing the text with interactive behaviors.</returns>
        private Border CreateHexTag(Int32 i, Int32 index)
        {
            Border bd = new Border();
            bd.BorderBrush = System.Windows.Media.Brushes.White;
            bd.Background = System.Windows.Media.Brushes.White;
            bd.BorderThickness = new Thickness(1, 1, 1, 1);
            bd.Margin = new Thickness(0, 0, 1, 0);
            bd.Height = 18;
            bd.Width = 16;
            bd.Tag = index;

            TextBlock tb = new TextBlock();
            // "X2" pads to at least two hex digits, so 10 shows "0A"; values above 255 give more
            // digits and can overflow the 16-wide cell.
            tb.Text = i.ToString("X2");
            tb.Tag = index;
            tb.FontSize = 10;
            tb.Background = System.Windows.Media.Brushes.Transparent;
            tb.Margin = new Thickness(1, 1, 1, 1);
            tb.Focusable = false;

            bd.VerticalAlignment = VerticalAlignment.Center;
            bd.Child = tb;
            bd.MouseDown += this.hexItem_MouseDown;
            bd.MouseMove += this.bd_MouseMove;

            return bd;
        }        

        /// <summary>
        /// Mouse down event handler so that we can highlight the byte text.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void hexItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int index = -1;
            if (sender.GetType().ToString().EndsWith("Border")) 
            {
                Border border = sender as Border;
                if (border != null)
                {
                    // Tag is always an Int32 set in CreateHexTag or CreateTextTag, so the unboxing
                    // cast holds for every Border made here.
                    index = (int)border.Tag;
                }
            }
            // Index is the position given at creation, so the same index picks the matching hex
            // cell and text cell; a stale index throws once the panels are rebuilt with fewer
            // children.
            if (index >= 0)
            {
                (wpHexValues.Children[index] as Border).Background = _ByteHighlighColorBrush;
                (wpTextValues.Children[index] as Border).Background = _ByteHighlighColorBrush;
            }
        }

        /// <summary>
        /// Mouse move event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void bd_MouseMove(object sender, MouseEventArgs e)
        {
            // Highlighting only while the left button is held makes a drag across cells select a
            // run; the highlight only ever grows until Clear is pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                int index = -1;
                if (sender.GetType().ToString().EndsWith("Border"))
                {
                    Border border = sender as Border;
                    if (border != null)
                    {
                        index = (int)border.Tag;
                    }
                }
                if (index >= 0)
                {
                    (wpHexValues.Children[index] as Border).Background = _ByteHighlighColorBrush;
                    (wpTextValues.Children[index] as Border).Background = _ByteHighlighColorBrush;
                }
            }
        }

        /// <summary>
        /// Close button click event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Close sends no return object; the host tells this dialog apart by
            // LoadDialogType.DataViewHexAnalyzer.
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(LoadDialogType.DataViewHexAnalyzer,
                                                                    ConfigDialogAction.Close,
                                                                    null));
        }

        /// <summary>
        /// Raise NG customized dialog routed event.
        /// </summary>
        /// <param name="EventSource"></param>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            // Raise custom NG routed event
            ZalvoFenRoutedEventArgs routedEventArgs = new ZalvoFenRoutedEventArgs();

            routedEventArgs.NGDialogReturnObject = EventSource;

            routedEventArgs.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;

            this.RaiseEvent(routedEventArgs);
        }

        /// <summary>
        /// Clear button click event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // The loop reads the text panel with the hex panel's count, which matches because
            // SetData always adds to both in pairs.
            for (int i = 0; i < wpHexValues.Children.Count; i++)
            {
                (wpHexValues.Children[i] as Border).Background = Brushes.White;
                (wpTextValues.Children[i] as Border).Background = Brushes.White;
            }
        }
    }
}
