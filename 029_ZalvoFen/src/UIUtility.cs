using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZalvoFen
{
    /// <summary>
    /// Helpers for laying out text in the dialogs and list items.
    /// </summary>
    public static class UIUtility
    {
        /// <summary>
        /// True when the text of the block, drawn in the given font family with the block's own
        /// size, style, weight and stretch, is wider than the room the block has, i.e. the
        /// block shows it cut short (trimmed).
        /// </summary>
        public static bool IsTextTrimmed(TextBlock textBlock, FontFamily fontFamily)
        {
            if (textBlock == null || string.IsNullOrEmpty(textBlock.Text))
                return false;
            Typeface typeface = new Typeface(fontFamily ?? textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);
            FormattedText formatted = new FormattedText(textBlock.Text, CultureInfo.CurrentCulture, textBlock.FlowDirection,
                                                        typeface, textBlock.FontSize, Brushes.Black);
            double room = textBlock.ActualWidth - textBlock.Padding.Left - textBlock.Padding.Right;
            return formatted.Width > room;
        }
    }
}
