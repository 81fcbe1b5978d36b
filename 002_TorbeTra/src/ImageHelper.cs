using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TorbeTra
{
    public static class ImageHelper
    {
        /// <summary>
        /// Copies a frame the SDK hands to a callback into a bitmap of its own, since the SDK's buffer
        /// is only valid during the call. The buffer holds the rows one after another with no padding,
        /// its pixels in the memory layout of <paramref name="format"/> (B, G, R for 24bpp).
        /// </summary>
        public static Bitmap ToColorBitmap(IntPtr ptr, int width, int height, PixelFormat format)
        {
            int rowBytes = width * (Image.GetPixelFormatSize(format) / 8);
            byte[] row = new byte[rowBytes];

            Bitmap bitmap = new Bitmap(width, height, format);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
            try
            {
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(IntPtr.Add(ptr, y * rowBytes), row, 0, rowBytes);
                    Marshal.Copy(row, 0, IntPtr.Add(data.Scan0, y * data.Stride), rowBytes);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
