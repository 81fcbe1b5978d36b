/*
 * Draws temperature readings over an image as coloured crosshairs with text, plus optional
 * rectangles around faces. Positions and rectangles are fractions of the control's size, scaled by
 * ActualWidth and ActualHeight. The public methods store their input and call InvalidateVisual,
 * and OnRender draws it. _drawWithResult sets the shared brush and pen, and _drawWithRects reuses
 * that pen, so a reading must be drawn before its rectangle.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TorbeTra
{
    public class ObsalinImageCoverView : Canvas 
    {
        private TemperatureResult mResult;

        private List<RectF> mRects = new List<RectF>();
        private List<TemperatureResult> mResults = new List<TemperatureResult>();

        private FlowDirection flowDirection;
        private CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Shared between the two draw helpers and replaced for each reading drawn.
        /// </summary>
        private Brush mBrush;
        private Pen mPen;

        private Typeface typeface = new Typeface("Arial");
        private double emSize = 40;

        /// <summary>
        /// Half-length in pixels of each crosshair arm; the text also starts this far right of the
        /// point.
        /// </summary>
        private int lineWidth = 12;

        public ObsalinImageCoverView():base()
        {

        }

        public void DrawWithSingleResult(TemperatureResult result)
        {
            mResult = result;
            InvalidateVisual();
        }

        public void DrawWithFace(List<RectF> rects, List<TemperatureResult> results)
        {
            // Stores the callers' lists rather than copies, so later changes to them appear on the
            // next render.
            mRects = rects;
            mResults = results;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (mResult!=null)
            {
                _drawWithResult(dc, mResult);
            }

            // Paired lists are drawn only when both are non-empty and the same length, since index
            // i pairs a reading with a rectangle.
            if (mRects != null && mRects.Count > 0
                && mResults != null && mResults.Count > 0
                && mResults.Count == mRects.Count)
            {
                for (int i = 0; i < mRects.Count; i++)
                {
                    // Must come first: it sets mPen to this reading's colour, which the rectangle
                    // then uses.
                    _drawWithResult(dc, mResults[i]);
                    _drawWithRects(dc, mRects[i]);
                }
            }
            base.OnRender(dc);
        }

        private void _drawWithResult(DrawingContext dc, TemperatureResult result)
        {
            var color = Colors.Green;
            // Judgement 0 draws green, 1 and -1 draw red, and any other value draws transparent,
            // so nothing shows.
            switch (result.Judgement)
            {
                case 0:
                    color = Colors.Green;
                    break;
                case 1:
                    color = Colors.Red;
                    break;
                case -1:
                    color = Colors.Red;
                    break;
                case -2:
                    color = Colors.Transparent;
                    break;
                default:
                    color = Colors.Transparent;
                    break;
            }
            mBrush = new SolidColorBrush(color);
            mPen = new Pen(mBrush, 5);

            var point = result.Point;
            // For example, a point at (0.5, 0.25) on an 800x600 control lands at (400, 150), and
            // the horizontal arm spans 388 to 412.
            var x = point.X * ActualWidth;
            var y = point.Y * ActualHeight;

            dc.DrawLine(mPen, new Point(x - lineWidth, y), new Point(x + lineWidth, y));
            dc.DrawLine(mPen, new Point(x, y - lineWidth), new Point(x, y + lineWidth));

            // Unit 0 selects Celsius and any other value selects Fahrenheit; no conversion is
            // done.
            var companyText = result.Unit == 0 ? "°C" : "°F";

            // With the "#.0" format, 36.54 prints as 36.5, and 0.5 prints as .5.
            var formatted = new FormattedText(
                $"{result.TempArm:#.0}" + " " + $"{result.TempRaw:#.0}" + companyText,
                culture,
                flowDirection,
                typeface,
                emSize,
                mBrush);
            dc.DrawText(formatted, new System.Windows.Point(x + lineWidth, y + emSize * 0));
        }

        private void _drawWithRects(DrawingContext dc, RectF rect)
        {

            // For example, X 0.1 and Width 0.2 on an 800-wide control give left 80 and right 240.
            var left = rect.X * ActualWidth;
            var right = (rect.X + rect.Width) * ActualWidth;

            var top = rect.Y * ActualHeight;
            var bottom = (rect.Y + rect.Height) * ActualHeight;

            var topLeft = new System.Windows.Point(left, top);
            var topRight = new System.Windows.Point(right, top);
            var bottomLeft = new System.Windows.Point(left, bottom);
            var bottomRight = new System.Windows.Point(right, bottom);

            dc.DrawLine(mPen, topLeft, topRight);
            dc.DrawLine(mPen, bottomLeft, bottomRight);
            dc.DrawLine(mPen, topLeft, bottomLeft);
            dc.DrawLine(mPen, topRight, bottomRight);
        }
    }
}
