using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using TorbeTra;
using Xunit;

namespace Desktop.Tests.TorbeTra
{
    // The converter's offset is static: the tests share one class so they run one after another.
    public class FrameAlignmentTests
    {
        [Fact]
        public void CameraFrameIsCopiedAndShiftedByTheCalibration()
        {
            // A 640x480 BGR frame as the camera SDK hands it: left half red, right half blue.
            const int w = 640, h = 480;
            byte[] frame = new byte[w * h * 3];
            for (int i = 0; i < w * h; i++)
            {
                bool left = i % w < w / 2;
                frame[i * 3] = (byte)(left ? 0 : 255);
                frame[i * 3 + 2] = (byte)(left ? 255 : 0);
            }
            GCHandle pin = GCHandle.Alloc(frame, GCHandleType.Pinned);
            Bitmap bitmap;
            try
            {
                bitmap = ImageHelper.ToColorBitmap(pin.AddrOfPinnedObject(), w, h, PixelFormat.Format24bppRgb);
            }
            finally
            {
                pin.Free();
            }
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bitmap.GetPixel(319, 200).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), bitmap.GetPixel(320, 200).ToArgb());

            // Calibrated at 19, then one press of X+: the red/blue edge moves from IR column 80 to 60.
            ObsalinUVCCameraConverter.setOffset(19, 0);
            ObsalinUVCCameraConverter.adjustX(1);
            using (Bitmap ir = ObsalinUVCCameraConverter.UVCBitmapWithIRSize(bitmap))
            {
                Assert.Equal(new Size(ObsalinUVCCameraConverter.IR_WIDTH, ObsalinUVCCameraConverter.IR_HEIGHT), ir.Size);
                Assert.True(ir.GetPixel(55, 60).R > 200);
                Assert.True(ir.GetPixel(65, 60).B > 200);
            }
            ObsalinUVCCameraConverter.setOffset(0, 0);
            bitmap.Dispose();
        }

        [Fact]
        public void DetectedFacesBecomeFractionsOfTheIRView()
        {
            using (Bitmap camera = new Bitmap(640, 480))
            using (Bitmap detection = ObsalinUVCCameraConverter.UVCBitmapWithIRWidth(camera))
            {
                Assert.Equal(ObsalinUVCCameraConverter.IR_WIDTH, detection.Width);
            }

            // Two faces, x, y, width, height in pixels of the detection image (160x120).
            var rects = ObsalinUVCCameraConverter.OpenCVRect2Local(new float[] { 40, 30, 20, 24, 120, 90, 16, 12 });

            Assert.Equal(2, rects.Count);
            Assert.Equal(0.25f, rects[0].X, 4);
            Assert.Equal(0.125f, rects[0].Width, 4);
            Assert.Equal(0.35f, rects[0].CenterY(), 4);
            Assert.Equal(0.8f, rects[1].CenterY(), 4);
            Assert.Empty(ObsalinUVCCameraConverter.OpenCVRect2Local(null));
        }
    }
}
