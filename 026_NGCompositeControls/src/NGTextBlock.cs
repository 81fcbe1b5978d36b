using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.ComponentModel;
using MeltaLor;
using System.Threading;

namespace NGCompositeControls
{
    [Description("Custom TextBlock to display tooltips when the text content is trimmed")]
    public class NGTextBlock : TextBlock
    {
        public NGTextBlock()
        {
            this.SizeChanged += new SizeChangedEventHandler(NGTextBlock_SizeChanged);
        }


        private void NGTextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {

            // A tooltip whose text contains "Release" is kept as set and not replaced.
            if (this.ToolTip != null)
            {
                if (this.ToolTip.ToString().Contains("Release"))
                {
                    return;
                }
            }
            if (IsTextTrimmed())
            {
                // The tooltip is the full text only while the text is trimmed. Any other tooltip
                // is cleared on the next size change.
                this.ToolTip = this.Text;
            }
            else
            {
                this.ToolTip = null;
            }
        }

        /// <summary>
        /// Compares the ideal width of the text with the actual width, both rounded to two decimals
        /// so that tiny layout differences do not count as trimming.
        /// </summary>
        public bool IsTextTrimmed()
        {
            // Create a typeface using the current settings of this text block.
            Typeface typeface = new Typeface(this.FontFamily,
                this.FontStyle, this.FontWeight, this.FontStretch);

            // Create the formatted text that is used to measure the ideal width
            // of the text in the text block.
            FormattedText formattedText = new FormattedText(this.Text, Thread.CurrentThread.CurrentCulture,
                this.FlowDirection, typeface, this.FontSize, this.Foreground);

            // Determine whether the ideal width of the text in the text block is
            // larger than the text block's actual width.
            return (Math.Round(formattedText.Width, 2) > Math.Round(this.ActualWidth, 2));
        }
    }
}
