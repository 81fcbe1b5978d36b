// Stand-in for the face-detection SDK (a native network) that 002 TorbeTra's SmartWindow loads:
// only the members it calls. The network can't be had here, so LoadNetwork reports false and the
// window starts no tracking thread.
using System;

public static class FaceTrackingSDK
{
    /// <summary>Loads the detection network; false: it isn't there.</summary>
    public static bool LoadNetwork()
    {
        return false;
    }

    /// <summary>The detection thresholds (three stages).</summary>
    public static void SetThreshold(float first, float second, float third)
    {
    }

    /// <summary>
    /// Finds faces in a <paramref name="channels"/>-channel image of the given size, none smaller
    /// than <paramref name="minFaceSize"/> pixels: x, y, width, height in pixels, four values a face.
    /// Without the network no face is found.
    /// </summary>
    public static float[] DetectFaces(IntPtr ptr, int width, int height, int channels, int minFaceSize)
    {
        return new float[0];
    }
}
