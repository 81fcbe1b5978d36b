// Stand-in for the thermal module's SDK that 002 TorbeTra drives (IR camera, the TCM head that
// rotates, triggers and takes firmware, the rangefinder): only the members it calls. No device can
// be had here: Start opens nothing, so IsTCMOpen/IsIROpen stay false, no callback is ever raised,
// commands to the head go nowhere and a preset can't be saved.
using System;
using System.Drawing;

public static class ThermalSDK
{
    /// <summary>The judgement a temperature reading carries (TemperatureResult.Judgement).</summary>
    public enum ValueBoundary
    {
        VALUE_DETECTION_NORMAL = 0,
        VALUE_DETECTION_ABNORMAL = 1,
        VALUE_TOO_FAR = -2,
        VALUE_TOO_NEAR = -3,
    }

    public delegate void INewIRFrame(IntPtr ptr, int imageWidth, int imageHeight, int channel);

    public delegate void INewDistance(float distance);

    public delegate void IDistanceError();

    public delegate void IUpdateCallback(bool isSucc, int prog);

    public delegate void INewLimitEvent(bool inplace);

    // The IR frame size: readings take points and rectangles in its pixels.
    private const int IR_WIDTH = 160, IR_HEIGHT = 120;

    private static INewIRFrame irFrame;
    private static INewDistance distance;
    private static IDistanceError distanceError;
    private static IUpdateCallback update;
    private static INewLimitEvent limitEvent;
    private static int unitMode;
    private static byte[] firmware;

    public static void Start()
    {
    }

    public static void Stop()
    {
    }

    public static bool IsTCMOpen() => false;

    public static bool IsIROpen() => false;

    public static int GetSDKVersion() => 0;

    public static string GetTCMVersion() => "none";

    /// <summary>The stored calibration: X offset, then Y offset; none stored here.</summary>
    public static int[] GetDefaultCalibration() => new[] { 0, 0 };

    public static void SetNewIRFrameDelegate(INewIRFrame callback) => irFrame = callback;

    public static void SetNewDistanceDelegate(INewDistance callback) => distance = callback;

    public static void SetDistanceError(IDistanceError callback) => distanceError = callback;

    public static void SetUpdateCallback(IUpdateCallback callback) => update = callback;

    public static void SetLimitEventListener(INewLimitEvent callback) => limitEvent = callback;

    /// <summary>0: Celsius, 1: Fahrenheit.</summary>
    public static void SetUnitMode(int mode) => unitMode = mode;

    /// <summary>The lowest and highest valid temperature and the fever threshold.</summary>
    public static void SetTempBoundary(double low, double high, double threshold)
    {
    }

    /// <summary>The reading at an IR pixel: with no IR frame nobody is measured.</summary>
    public static TemperatureResult ReadTemperatureAtPoint(int x, int y)
    {
        return new TemperatureResult
        {
            Judgement = (int)ValueBoundary.VALUE_TOO_FAR,
            Point = new PointF((float)x / IR_WIDTH, (float)y / IR_HEIGHT),
            Unit = unitMode,
        };
    }

    /// <summary>The reading in a rectangle of IR pixels, at its centre.</summary>
    public static TemperatureResult ReadTemperatureInRect(RectI rect)
    {
        return ReadTemperatureAtPoint(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
    }

    public static float GetInnerIRCameraTemp() => 0f;

    /// <summary>Turns the head by <paramref name="pitch"/> steps.</summary>
    public static void Rotate(int pitch)
    {
    }

    public static void Trigger()
    {
    }

    public static void LimitReset()
    {
    }

    public static void SetFirmwareData(byte[] data) => firmware = data;

    /// <summary>Starts the firmware update; with no TCM it fails at once (progress 0).</summary>
    public static void StartUpdate() => update?.Invoke(false, 0);

    public static void SoftResetTCM()
    {
    }

    /// <summary>Saves the offsets with the serial on the device; false: no device.</summary>
    public static bool UpdatePreset(int offsetX, int offsetY, string serial) => false;
}

/// <summary>A reading: its judgement (ThermalSDK.ValueBoundary), where it was taken as fractions
/// of the IR view, the unit (0: °C, else °F) and the temperatures.</summary>
public class TemperatureResult
{
    public int Judgement { get; set; }

    public PointF Point { get; set; }

    public int Unit { get; set; }

    public float TempArm { get; set; }

    public float TempRaw { get; set; }
}

/// <summary>A rectangle in IR pixels.</summary>
public struct RectI
{
    public RectI(int x, int y, int width, int height)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }

    public int X { get; }

    public int Y { get; }

    public int Width { get; }

    public int Height { get; }
}
