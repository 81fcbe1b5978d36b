/*
 * Draws a frame bitmap into an unmanaged 24-bit RGB buffer, then asks the window's UI thread to
 * redraw the WriteableBitmap in full.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Media.Imaging;

namespace TorbeTra
{
    class ViewDrawer
    {
        public static void DrawImage(Window window, Bitmap bmp, WriteableBitmap writeableBitmap, nint bufferPtr, int bufferWidth, int bufferHeight)
        {
            if (writeableBitmap == null)
            {
                return;
            }

            // Stride bufferWidth*3 means unpadded rows of three bytes per pixel, and drawing
            // writes straight into the memory at bufferPtr.
            using (Bitmap outBmp = new Bitmap(bufferWidth, bufferHeight, bufferWidth * 3, PixelFormat.Format24bppRgb, bufferPtr))
            using (Graphics gfx = Graphics.FromImage(outBmp))
            {
                // draw temperature data
                gfx.DrawImage(bmp, 0, 0, bufferWidth, bufferHeight);
                gfx.Flush();
            }

            // The caller's bitmap is disposed here and must not be reused.
            bmp.Dispose();

            // Queued without waiting; marking the whole area dirty between Lock and Unlock
            // triggers the redraw.
            window.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (writeableBitmap != null)
                {
                    writeableBitmap.Lock();

                    writeableBitmap.AddDirtyRect(new Int32Rect(0, 0, bufferWidth, bufferHeight));

                    writeableBitmap.Unlock();
                }
            }));
        }
    }
}
