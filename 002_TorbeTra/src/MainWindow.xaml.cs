/*
 * Runs a window that shows a colour camera view and a thermal (IR) view stacked in two equal
 * panes, with distance and temperature readouts and controls for rotation, firmware update and
 * alignment offsets. USB arrival and removal events from the notifier opened in the constructor
 * drive when the camera and the IR pipeline are opened and closed. The IR pipeline is started only
 * when both the TCM and IR devices are present. Frame, distance, limit and update callbacks arrive
 * on other threads; they write pixels through the writeable bitmaps created at initialization and
 * post label text back through UpdateText.
 */
using LibUsbDotNet;
using LibUsbDotNet.DeviceNotify;
using LibUsbDotNet.DeviceNotify.Info;
using Microsoft.Win32;
using System;

using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;


using System.Windows.Controls;






namespace TorbeTra
{
  /// <summary>
  /// MainWindow.xaml 的交互逻辑
  /// </summary>
  public partial class TestWindow : Window
  {



    /// <summary>
    /// Opened in the constructor; its OnDeviceNotify event is the only route by which plugging or
    /// unplugging devices reopens or closes the SDKs.
    /// </summary>
    private IDeviceNotifier devNotifier;

    /// <summary>
    /// Created once in initCamera at VIEW_WIDTH by VIEW_HEIGHT in Bgr24 and bound to imgRGB, so
    /// camera frames are redrawn into this one bitmap instead of a new image each frame.
    /// </summary>
    private WriteableBitmap uvcWriteableBitmap;

    /// <summary>
    /// Holding the delegate in a field keeps it referenced for as long as the window lives, not
    /// just during the SetNewUVCFrame call.
    /// </summary>
    private CameraSDK.INewUVCFrame uvcCallback;

    /// <summary>
    /// Back buffer of uvcWriteableBitmap, taken once in initCamera and passed to ViewDrawer with
    /// every camera frame.
    /// </summary>
    private IntPtr uvcBitmapBufferPtr;



    private WriteableBitmap irWriteableBitmap;

    private ThermalSDK.INewIRFrame irCallback;

    private IntPtr irBitmapBufferPtr;



    /// <summary>
    /// Each thermal delegate below is rebuilt and re-registered on every openIR call, and
    /// unregistered by passing null in closeIR.
    /// </summary>
    private ThermalSDK.INewDistance distCallback;

    private ThermalSDK.IDistanceError distErrorCallback;

    private ThermalSDK.IUpdateCallback updateCallback;

    private ThermalSDK.INewLimitEvent limitEventCallback;



    /// <summary>
    /// Set in Window_Initialized before any bitmap is created; both views share this size.
    /// </summary>
    private int VIEW_WIDTH;

    private int VIEW_HEIGHT;


    /// <summary>
    /// Chooses inch and °F text when true, millimetres and °C otherwise, in the distance and
    /// temperature readouts.
    /// </summary>
    private  bool isUnitUS;

    /// <summary>
    /// Read only by Window_Loaded to decide whether the window covers the primary screen.
    /// </summary>
    private bool isFullScreen = false;





    public TestWindow()
    {
      InitializeComponent();


      devNotifier = DeviceNotifier.OpenDeviceNotifier();


      // Device changes are handled only through this subscription; startup state is taken from the
      // SDK in Window_Initialized instead.
      devNotifier.OnDeviceNotify += onDevNotify;


    }

    /// <summary>
    /// These two flags form the gate for openIR: the IR pipeline is opened only after both are
    /// true, whichever device arrives second.
    /// </summary>
    private bool isTCMConnected = false;

    private bool isIRConnected = false;


    private bool isTCMDevice(IUsbDeviceNotifyInfo device)
    {
      if (device.IdVendor == 0x0403 && device.IdProduct == 0x6001)
      {
        return true;
      }

      return false;
    }


    private bool isIRDevice(IUsbDeviceNotifyInfo device)
    {
      if (device.IdVendor == 0X833C && device.IdProduct == 0X001)
      {
        return true;
      }

      return false;
    }

    private bool isRGBDevice(IUsbDeviceNotifyInfo device)
    {
      if (device.IdVendor == 0X1BCF && device.IdProduct == 0X2ACA)
      {
        return true;
      }
      return false;
    }



    /// <summary>
    /// Ignores events without a device. On removal, losing either the TCM or the IR device clears
    /// its flag and closes the whole IR pipeline. On arrival, the device's flag is set and openIR
    /// runs only if the other one is already connected. The RGB device opens or closes the camera
    /// on its own. Other event types are only logged.
    /// </summary>
    private void onDevNotify(object sender, DeviceNotifyEventArgs e)
    {
      
      
      if (e.Device == null) { return; }

      if (e.EventType == EventType.DeviceRemoveComplete)
      {

        if (isTCMDevice(e.Device))
        {
          isTCMConnected = false;
          closeIR();
        }
        else if (isIRDevice(e.Device))
        {
          isIRConnected = false;
          closeIR();

        }
        else if (isRGBDevice(e.Device))
        {
          closeCamera();
        }

        Console.WriteLine("Remove:" + e.ToString());
        return;
      }



      if (e.EventType == EventType.DeviceArrival)
      {


        if (isTCMDevice(e.Device))
        {
          isTCMConnected = true;
          if (isIRConnected)
          {
            openIR();
          }
        }
        else if (isIRDevice(e.Device))
        {
          isIRConnected = true;
          if (isTCMConnected)
          {
            openIR();
          }
        }
        else if (isRGBDevice(e.Device))
        {
          openCamera();
        }

        Console.WriteLine("Arrival:" + e.ToString());

        return;
      }

      Console.WriteLine(e.ToString() ?? "");
    }


    /// <summary>
    /// Unregisters callbacks and stops both SDKs so no frame callback touches the window after it
    /// is gone.
    /// </summary>
    private void Window_Closed(object sender, EventArgs e)
    {
      closeIR();
      closeCamera();
    }





    /// <summary>
    /// When isFullScreen is set, removes the border, pins the window on top and sizes it to the
    /// primary screen at the top-left corner.
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      if (isFullScreen)
      {
        WindowState = WindowState.Normal;
        WindowStyle = WindowStyle.None;
        ResizeMode = ResizeMode.NoResize;
        Topmost = true;

        Left = 0.0;
        Top = 0.0;

        Width = SystemParameters.PrimaryScreenWidth;
        Height = SystemParameters.PrimaryScreenHeight;
      }
    }



    /// <summary>
    /// Each view gets the full width and half of the height left after the control panel; for
    /// example, Height 1000 and a panel of 200 give 400-pixel-high views. The bitmaps must be
    /// created before the devices are opened, because the frame callbacks draw into them.
    /// </summary>
    private void Window_Initialized(object sender, EventArgs e)
    {


      VIEW_HEIGHT = (int)((this.Height - ControlPanel.Height.Value) / 2);

      VIEW_WIDTH = (int)this.Width;


      initCamera();

      initIR();

      openCamera();

      openIR();

      // The flags are read back from the SDK after openIR, so later arrival events see whether
      // each device is already open.
      isTCMConnected = ThermalSDK.IsTCMOpen();
      isIRConnected = ThermalSDK.IsIROpen();


      int sdkVersion = ThermalSDK.GetSDKVersion();
      var tcmVersion = ThermalSDK.GetTCMVersion();

      UpdateText(txTCMVersion, "TCM:" + tcmVersion);
      UpdateText(txSDKVersion, "SDK:" + sdkVersion.ToString());


      // Seeds the camera-to-IR alignment with the SDK's stored calibration; updateOffset then
      // shows it and stores it as the default.
      int[] offset = ThermalSDK.GetDefaultCalibration();

      ObsalinUVCCameraConverter.setOffset(offset[0], offset[1]);




      updateOffset();


    }



    /// <summary>
    /// Both static values are captured when the type is initialized, on the thread that first uses
    /// TestWindow; UpdateText compares against that thread and posts to its context.
    /// </summary>
    public static SynchronizationContext s_SC = SynchronizationContext.Current;

    private static volatile int s_nMainThreadID = Thread.CurrentThread.ManagedThreadId;



    /*
     * Will be called on a different thread
    */

    public void onUVCCameraCallback(IntPtr ptr, Int32 imageWidth, Int32 imageHeight, Int32 channel)
    {

      // Only 3-channel frames are drawn; any other channel count is dropped silently.
      if (channel != 3)
      {
        return;
      }

      System.Drawing.Bitmap colorBitmap = ImageHelper.ToColorBitmap(ptr, imageWidth, imageHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

      System.Drawing.Bitmap transformedBitmap = ObsalinUVCCameraConverter.UVCBitmapWithIRSize(colorBitmap);


      // The source bitmap is released here because only transformedBitmap is passed on for
      // drawing.
      colorBitmap.Dispose();


      ViewDrawer.DrawImage(this, transformedBitmap, uvcWriteableBitmap, uvcBitmapBufferPtr, VIEW_WIDTH, VIEW_HEIGHT);
    }



    public  void onDistanceCallback(float distance)
    {

      // The cast truncates, so 123.9 is shown as "123mm" and never rounds up.
      string distText = isUnitUS ? ((int)distance).ToString() + "inch" : ((int)distance).ToString() + "mm";

      UpdateText(txDistance, distText);

    }

    public void onDistanceError()
    {
      var distText = "onDistanceError";

      UpdateText(txDistance, distText);
    }





    /*
     * Will be called on a different thread
    */
    public void onIRCameraCallback(IntPtr ptr, Int32 imageWidth, Int32 imageHeight, Int32 channel)
    {


      if (channel != 3)
      {
        return;
      }


      // Although named greyscale, the frame is converted with the same 24-bit RGB format as the
      // camera frames.
      System.Drawing.Bitmap greyScaleBitmap = ImageHelper.ToColorBitmap(ptr, imageWidth, imageHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);


      ViewDrawer.DrawImage(this, greyScaleBitmap, irWriteableBitmap, irBitmapBufferPtr, VIEW_WIDTH, VIEW_HEIGHT);


      var front =  ThermalSDK.ReadTemperatureAtPoint(80, 40);

      // The result is drawn on both canvases through the dispatcher, since this callback runs off
      // the UI thread.
      System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(
        delegate
        {
          canvasRGB.DrawWithSingleResult(front);
          canvasIR.DrawWithSingleResult(front);

        }), null);


      var innerTemp = ThermalSDK.GetInnerIRCameraTemp();

      String unit = isUnitUS == true ? "°F" : "°C";

      // The "#.0" format rounds to one decimal and drops a leading zero, so 36.57 shows as "36.6"
      // and 0.4 as ".4".
      var innerTempText = "IR:inner:" + string.Format("{0:#.0}", innerTemp) + unit;


      UpdateText(txTemp, innerTempText);


    }



    private void initIR()
    {


      irWriteableBitmap = new WriteableBitmap(VIEW_WIDTH, VIEW_HEIGHT, 96, 96, PixelFormats.Bgr24, null);

      imgIR.Source = irWriteableBitmap;

      irBitmapBufferPtr = irWriteableBitmap.BackBuffer;

    }

    /// <summary>
    /// Starts the SDK, then registers the frame, distance, distance-error, limit and update
    /// callbacks. It runs at startup and on each device arrival that completes the TCM and IR pair.
    /// </summary>
    private void openIR()
    {

      ThermalSDK.Start();

      irCallback = new ThermalSDK.INewIRFrame(onIRCameraCallback);

      distCallback = new ThermalSDK.INewDistance(onDistanceCallback);

      distErrorCallback = new ThermalSDK.IDistanceError(onDistanceError);

      ThermalSDK.SetNewIRFrameDelegate(irCallback);


      ThermalSDK.SetNewDistanceDelegate(distCallback);

      ThermalSDK.SetDistanceError(distErrorCallback);


      limitEventCallback = new ThermalSDK.INewLimitEvent(onLimitEvent);
      ThermalSDK.SetLimitEventListener(limitEventCallback);


      updateCallback = new ThermalSDK.IUpdateCallback(onUpdateCallback);
      ThermalSDK.SetUpdateCallback(updateCallback);
    }



    /// <summary>
    /// Unregisters every callback before Stop, in the reverse role of openIR; it is called on
    /// window close and whenever either the TCM or the IR device is removed.
    /// </summary>
    private void closeIR()
    {
      ThermalSDK.SetNewIRFrameDelegate(null);

      ThermalSDK.SetNewDistanceDelegate(null);


      ThermalSDK.SetDistanceError(null);

      ThermalSDK.SetLimitEventListener(null);

      ThermalSDK.SetUpdateCallback(null);

      ThermalSDK.Stop();
    }

    private void initCamera()
    {

      uvcWriteableBitmap = new WriteableBitmap(VIEW_WIDTH, VIEW_HEIGHT, 96, 96, PixelFormats.Bgr24, null);

      imgRGB.Source = uvcWriteableBitmap;

      uvcBitmapBufferPtr = uvcWriteableBitmap.BackBuffer;



    }


    /// <summary>
    /// Opens camera index 0 at 640 by 480 and then registers the frame callback; closeCamera undoes
    /// both in reverse order.
    /// </summary>
    private void openCamera()
    {

      CameraSDK.OpenCamera(0, 640, 480);

      uvcCallback = new CameraSDK.INewUVCFrame(onUVCCameraCallback);

      CameraSDK.SetNewUVCFrame(uvcCallback);




    }



    private void closeCamera()
    {
      CameraSDK.SetNewUVCFrame(null);
      CameraSDK.CloseCamera();
    }



    private void btnUp_Click(object sender, RoutedEventArgs e)
    {

      // Up and down rotate by the same step of 10 with opposite signs.
      ThermalSDK.Rotate(10);


      
    }

    private void btnDown_Click(object sender, RoutedEventArgs e)
    {

      ThermalSDK.Rotate(-10);

    }

    private void btnTrig_Click(object sender, RoutedEventArgs e)
    {

      ThermalSDK.Trigger();


    }

    private void btnLimitReset_Click(object sender, RoutedEventArgs e)
    {

      ThermalSDK.LimitReset();
    }




    /// <summary>
    /// Reuses the SDK version label to show the limit state, so the version text is replaced after
    /// the first limit event.
    /// </summary>
    private void onLimitEvent(bool inplace)
    {
      UpdateText(txSDKVersion, "Limit:" + inplace.ToString());

    }


    /// <summary>
    /// Progress of a firmware update started by btnFirmUpdate_Click is shown in the TCM version
    /// label and echoed to the console.
    /// </summary>
    private void onUpdateCallback(bool isSucc, int prog)
    {

      UpdateText(txTCMVersion, isSucc.ToString() + "  Prog:" + prog.ToString());
      Console.WriteLine(isSucc.ToString() + "  Prog:" + prog.ToString());
    }



  



    /// <summary>
    /// Lets the user pick one .bin file, loads its whole content into the SDK and starts the
    /// update. A failure reading the file or starting the update is only written to the console.
    /// </summary>
    private void btnFirmUpdate_Click(object sender, RoutedEventArgs e)
    {

      System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

      openFileDialog.Title = "Select file";
      openFileDialog.Filter = "Firm binary|*.bin";
      openFileDialog.FileName = string.Empty;
      openFileDialog.FilterIndex = 1;
      openFileDialog.Multiselect = false;
      openFileDialog.RestoreDirectory = true;
      openFileDialog.DefaultExt = "bin";

      if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        string fileFullName = openFileDialog.FileName;

        try
        {


          ThermalSDK.SetFirmwareData(File.ReadAllBytes(fileFullName));

          ThermalSDK.StartUpdate();
        }
        catch (Exception ex)
        {
          Console.WriteLine(ex.ToString());
        }

      }



    }


    private void btnResetTCM_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        ThermalSDK.SoftResetTCM();
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
    }

    private void btnXPlus_Click(object sender, RoutedEventArgs e)
    {

      ObsalinUVCCameraConverter.adjustX(1);

      updateOffset();

    }

    private void btnXMinus_Click(object sender, RoutedEventArgs e)
    {
      ObsalinUVCCameraConverter.adjustX(-1);
      updateOffset();
    }

    private void btnYPlus_Click(object sender, RoutedEventArgs e)
    {
      ObsalinUVCCameraConverter.adjustY(1);
      updateOffset();
    }

    private void btnYMinus_Click(object sender, RoutedEventArgs e)
    {

      ObsalinUVCCameraConverter.adjustY(-1);
      updateOffset();
    }

    /// <summary>
    /// Reads the current offsets back from the converter, stores them as its defaults and shows
    /// them as "x-y"; for offsets 3 and -2 the label reads "3--2".
    /// </summary>
    private void updateOffset()
    {
      int offsetX = ObsalinUVCCameraConverter.getOffsetX();
      int offsetY = ObsalinUVCCameraConverter.getOffsetY();

      ObsalinUVCCameraConverter.setDefaultX(offsetX);
      ObsalinUVCCameraConverter.setDefaultY(offsetY);

      txOffset.Content = offsetX.ToString() + "-" + offsetY.ToString();

    }

    /// <summary>
    /// The serial must have 1 to 12 characters before the current X and Y offsets are saved with
    /// it; the SDK's boolean result selects the message shown.
    /// </summary>
    private void btnSavePreset_Click(object sender, RoutedEventArgs e)
    {
      string serial = txSerial.Text;

      if (serial.Length == 0)
      {
        MessageBox.Show("Serial empty!");
        return;
      }
      if (serial.Length > 12)
      {
        MessageBox.Show("Serial too long!");
        return;
      }

      if (ThermalSDK.UpdatePreset(ObsalinUVCCameraConverter.getOffsetX(), ObsalinUVCCameraConverter.getOffsetY(), serial))
      {
        MessageBox.Show("Save success!");
      }
      else
      {
        MessageBox.Show("Save failed!");

      }



    }




    /// <summary>
    /// Callers on another thread post the assignment to the context captured in s_SC and return at
    /// once, so the label changes later; on the main thread it is set right away.
    /// </summary>
    public void UpdateText(System.Windows.Controls.Label label, string strText)
    {

      if (Thread.CurrentThread.ManagedThreadId != s_nMainThreadID)
      {

        s_SC.Post(state =>
        {

          label.Content = strText;


        }, null);


        return;



      }


      label.Content = strText;



    }


    /// <summary>
    /// Same thread rule as the Label overload, applied to a TextBox's Text.
    /// </summary>
    public void UpdateText(System.Windows.Controls.TextBox tb, string strText)
    {


      if (Thread.CurrentThread.ManagedThreadId != s_nMainThreadID)
      {

        s_SC.Post(state =>
        {

          tb.Text = strText;


        }, null);


        return;



      }


      tb.Text = strText;



    }

  }






}
