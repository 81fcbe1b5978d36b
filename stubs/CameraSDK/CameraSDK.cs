// Stand-in for the RGB (UVC) camera's SDK that 002 TorbeTra opens: only the members it calls. No
// camera can be had here, so OpenCamera finds none and no frame is ever handed to the callback.
using System;

public static class CameraSDK
{
    /// <summary>One camera frame: the pixel buffer, its size and its channel count.</summary>
    public delegate void INewUVCFrame(IntPtr ptr, int imageWidth, int imageHeight, int channel);

    private static INewUVCFrame frameCallback;

    /// <summary>Opens camera <paramref name="index"/> at the given size; false: no such camera.</summary>
    public static bool OpenCamera(int index, int width, int height)
    {
        return false;
    }

    public static void CloseCamera()
    {
    }

    /// <summary>Sets (null: clears) the callback that receives the frames.</summary>
    public static void SetNewUVCFrame(INewUVCFrame callback)
    {
        frameCallback = callback;
    }

    /// <summary>Brightness, blur factor and exposure; kept for when a camera opens.</summary>
    public static void SetCameraLightParameter(int brightness, int blur, int exposure)
    {
    }
}
