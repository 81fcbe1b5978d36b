using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace TorbeTra
{
    /// <summary>
    /// Lines the RGB camera's frames up with the thermal (IR) view. A frame is scaled to the IR width
    /// and moved by the calibration offset (in IR pixels: a positive X shows the frame's content
    /// further left), so a point of the IR view and the same point of the converted frame show the
    /// same spot.
    /// </summary>
    public static class ObsalinUVCCameraConverter
    {
        /// <summary>The IR frame's size in pixels.</summary>
        public const int IR_WIDTH = 160;
        public const int IR_HEIGHT = 120;

        private static int offsetX;
        private static int offsetY;

        // The offset last confirmed as the calibration's default.
        private static int defaultX;
        private static int defaultY;

        public static void setOffset(int x, int y)
        {
            offsetX = x;
            offsetY = y;
        }

        public static void adjustX(int delta)
        {
            offsetX += delta;
        }

        public static void adjustY(int delta)
        {
            offsetY += delta;
        }

        public static int getOffsetX()
        {
            return offsetX;
        }

        public static int getOffsetY()
        {
            return offsetY;
        }

        public static void setDefaultX(int x)
        {
            defaultX = x;
        }

        public static void setDefaultY(int y)
        {
            defaultY = y;
        }

        /// <summary>The frame lined up with the IR view, cut to the IR size (for display).</summary>
        public static Bitmap UVCBitmapWithIRSize(Bitmap bitmap)
        {
            return convert(bitmap, IR_HEIGHT);
        }

        /// <summary>
        /// The frame lined up with the IR view at the IR width, keeping the frame's own height ratio
        /// (for face detection, whose pixel results OpenCVRect2Local turns into view fractions).
        /// </summary>
        public static Bitmap UVCBitmapWithIRWidth(Bitmap bitmap)
        {
            return convert(bitmap, scaledHeight(bitmap));
        }

        /// <summary>
        /// Detected faces, four values each (x, y, width, height in pixels of the UVCBitmapWithIRWidth
        /// image), as rectangles in fractions of the IR view.
        /// </summary>
        public static List<RectF> OpenCVRect2Local(float[] faces)
        {
            List<RectF> rects = new List<RectF>();
            if (faces == null)
            {
                return rects;
            }
            for (int i = 0; i + 3 < faces.Length; i += 4)
            {
                rects.Add(new RectF(faces[i] / IR_WIDTH, faces[i + 1] / IR_HEIGHT, faces[i + 2] / IR_WIDTH, faces[i + 3] / IR_HEIGHT));
            }
            return rects;
        }

        private static int scaledHeight(Bitmap bitmap)
        {
            return bitmap.Height * IR_WIDTH / bitmap.Width;
        }

        private static Bitmap convert(Bitmap bitmap, int height)
        {
            Bitmap result = new Bitmap(IR_WIDTH, height, PixelFormat.Format24bppRgb);
            using (Graphics gfx = Graphics.FromImage(result))
            {
                gfx.Clear(Color.Black);
                gfx.DrawImage(bitmap, -offsetX, -offsetY, IR_WIDTH, scaledHeight(bitmap));
            }
            return result;
        }
    }
}
