using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace DTMXGenerator
{
    /// <summary>
    /// This class has utilites to represent the Bitmaps in a pretified way. 
    /// It is auxiliar class to the DataMatrix and its principal function is independize the graphic representation.
    /// </summary>
    public static class DTMXGraphics
    {
        /// <summary>
        /// Rezise the bitmap implementation. Add a boder to the given bitmap.
        /// </summary>
        /// <param name="inBmp"></param> Bitmap to be resized
        /// <param name="resizeFactor"></param> Resize ratio factor
        /// <param name="boderSize"></param> The size of the border
        /// <returns></returns> The processed Bitmap (Resized into the given parameters)
        public static Bitmap SimpleResizeBmp(Bitmap inBmp, int resizeFactor, int boderSize)
        {
            // Each module becomes resizeFactor pixels square inside a white border. Example: 12x12
            // with factor 4 and border 8 gives 64x64.
            int newBmpWidth = resizeFactor * inBmp.Width;
            int newBmpHeight = resizeFactor * inBmp.Height;
            Bitmap outBmp = new Bitmap((newBmpWidth + (2 * boderSize)), (newBmpHeight + (2 * boderSize)));
            Graphics Graph = Graphics.FromImage(outBmp);
            // NearestNeighbor keeps module edges sharp. HighQuality pixel offset keeps the first
            // row and column from being cut by half a pixel.
            Graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            Graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            Graph.FillRectangle(Brushes.White, 0, 0, outBmp.Width, outBmp.Height);
            Graph.DrawImage(inBmp, new Rectangle(boderSize, boderSize, newBmpWidth, newBmpHeight), 0, 0, inBmp.Width, inBmp.Height, GraphicsUnit.Pixel);
            // The caller owns the returned bitmap, and inBmp is left as it is.
            Graph.Dispose();
            return outBmp;
        }
    }
}
