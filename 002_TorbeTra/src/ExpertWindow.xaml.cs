/*
 * Shows a live colour-camera view and a thermal view and judges one temperature reading about once
 * a second, for as long as a person is in range. Window_Initialized sizes and creates both WPF
 * bitmaps, then opens the camera and the thermal module and registers this window's callbacks with
 * them. The frame callbacks draw each 3-channel frame into its own back buffer. The IR callback
 * also checks the time of the last positive distance reading, reads the temperature at one fixed
 * point and posts overlay and indicator changes to the UI thread. Window_Closed unregisters the
 * callbacks and stops both devices.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Windows.Threading;
using System.Drawing.Imaging;
using System.Threading;
using System.Drawing;
using System.Windows.Automation.Peers;
using System.Windows.Media;

namespace TorbeTra
{
    /// <summary>
    /// ExpertWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ExpertWindow : System.Windows.Window
    {

        #region UVC&红外数据回调函数及其成员变量
        //可以缩放并显示图片的BitMap
        private WriteableBitmap uvcWriteableBitmap;
        //UVC回调函数的成员变量
        private CameraSDK.INewUVCFrame uvcCallback;
        //成像所需的内存
        private IntPtr uvcBitmapBufferPtr;


        //可以缩放并显示图片的BitMap
        private WriteableBitmap irWriteableBitmap;
        //IR回调函数的成员变量
        private ThermalSDK.INewIRFrame irCallback;
        //成像所需的内存
        private IntPtr irBitmapBufferPtr;
        //测距回调函数
        private ThermalSDK.INewDistance distCallback;


        #endregion

        #region 其他成员变量
        //图像渲染的尺寸
        private int VIEW_WIDTH;
        /// <summary>
        /// Both views share these sizes, set once in Window_Initialized. Resizing the window later
        /// does not change them.
        /// </summary>
        private int VIEW_HEIGHT;
        //单位
        private bool isUnitUS = true;
        //是否为全屏显示
        private bool isFullScreen = false;
        #endregion

        public static SynchronizationContext s_SC = SynchronizationContext.Current;

        public ExpertWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口被关闭后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            //关闭红外模块
            closeIR();
            //关闭相机模块
            closeCamera();
        }

        /// <summary>
        /// 窗口被加载完成后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Window_Initialized runs before Loaded, so the bitmaps already have their size from
            // the window's original Width and Height. Switching to full screen here does not
            // resize the views.
            if (isFullScreen)
            {
                WindowState = WindowState.Normal;
                WindowStyle = WindowStyle.None;
                ResizeMode = ResizeMode.NoResize;
                Topmost = true;
                Left = 0;
                Top = 0;
                //（右键/通过设置打开）分辨率1024*600，系数1，Wfs=1024 Hfs=600
                //（右键/通过设置打开）分辨率1024*768，系数1，Wfs=1024, Hfs=768
                //（右键/通过设置打开）分辨率1560*720，系数1，Wfs=1536, Hfs=720
                Width = SystemParameters.PrimaryScreenWidth;
                Height = SystemParameters.PrimaryScreenHeight;
                //1280 720 150% Wfs=1080.03 Hfs=607.53
                //1366x768 150% Wfs=1024 Hfs=575.9999999999999
            }
        }

        /// <summary>
        /// 窗口被初始化完成后的时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Initialized(object sender, EventArgs e)
		{

            //获取当前窗口的图像的宽高
            VIEW_HEIGHT = (int)((Height - ControlPanel.Height.Value) / 2);
            // Each view gets the full window width and half of the height left below the control
            // panel. Example: a 1024x600 window with a 100-unit panel gives views of 1024x250.
            VIEW_WIDTH = (int)Width;
            //初始化相机模块
            initCamera();
            //初始化红外模块
			initIR();

            //打开相机
            openCamera();
            //打开红外
            openIR();
            //设置单位和判定规则
            if (isUnitUS)
            {
                //设置单位为华氏度
                ThermalSDK.SetUnitMode(1);
                //设置温度判定的标准
                ThermalSDK.SetTempBoundary(86, 111.2, 98.60000000000001);
            }
            else
            {
                //设置单位为摄氏度
                ThermalSDK.SetUnitMode(0);
                //设置温度判定的标准
                ThermalSDK.SetTempBoundary(30, 44, 37);
            }

            //重要：根据实际配置获取坐标并且转换
            int[] defaultCalibration = ThermalSDK.GetDefaultCalibration();
            // Runs only after openIR has started the thermal module. The returned array must hold
            // at least two values, because its first two entries become the offset the converter
            // uses to line camera frames up with the IR image.
            ObsalinUVCCameraConverter.setOffset(defaultCalibration[0], defaultCalibration[1]);
        }
        /** callback for RGB camera*/
		public void onUVCCameraCallback(IntPtr ptr, int imageWidth, int imageHeight, int channel)
		{

            // Frames with any channel count other than 3 are dropped without drawing, since the
            // conversion below assumes 24-bit pixels.
            if (channel != 3)
			{
				return;
			}

            //绘制RGB图像
            System.Drawing.Bitmap bitmap = ImageHelper.ToColorBitmap(ptr, imageWidth, imageHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Only the IR-sized copy is drawn, so the camera-sized bitmap is disposed as soon as
            // the copy exists.
            System.Drawing.Bitmap tempBitmap = ObsalinUVCCameraConverter.UVCBitmapWithIRSize(bitmap);
            bitmap.Dispose();
            //绘制回W画面的指定位置
            ViewDrawer.DrawImage(this, tempBitmap, uvcWriteableBitmap, uvcBitmapBufferPtr, VIEW_WIDTH, VIEW_HEIGHT);

		}

        /// <summary>
        /// Time of the last frame that was judged. Starting at -1 lets the first frame after start
        /// normally pass the 1000 ms check.
        /// </summary>
        private volatile int lastIRTime = -1;

        private volatile float lastDistance = -1.0f;
        private volatile float lastValidDistance = -1.0f;
        /// <summary>
        /// Written by the distance callback and read by the IR callback. Both run as device
        /// callbacks, so these fields are volatile.
        /// </summary>
        private volatile int lastValidDistanceTime = -1;
        /** callback for disntance*/
        public void onDistanceCallback(float distance)
        {
            // Only positive distances count as a valid reading. Zero or negative values update
            // lastDistance but leave the valid time unchanged, so they soon stop counting as
            // presence.
            if (distance > 0)
            {
                lastValidDistanceTime = Environment.TickCount;
                lastValidDistance = distance;
            }

            lastDistance = distance;
        }

		/** callback for thermal camera*/
		public void onIRCameraCallback(IntPtr ptr, int imageWidth, int imageHeight, int channel)
		{
			if (channel != 3)
			{
				return;
			}
			System.Drawing.Bitmap bitmap = ImageHelper.ToColorBitmap(ptr, imageWidth, imageHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			//绘制
			ViewDrawer.DrawImage(this, bitmap, irWriteableBitmap, irBitmapBufferPtr, VIEW_WIDTH, VIEW_HEIGHT);
            int timeNow = Environment.TickCount;
            // Limits judging to one frame per second. Every frame is still drawn above. Example:
            // with frames every 40 ms starting at 0, only the frames at 0 and 1000 are judged.
            if (timeNow - lastIRTime >= 1000)
            {
                // A person counts as present only if a positive distance arrived within the last
                // 500 ms. Example: a valid reading at 10200 with this frame at 10600 gives 400, so
                // present. The same reading with a frame at 10800 gives 600, so nobody.
                bool hasValidDistance = timeNow - lastValidDistanceTime <= 500;

                if (hasValidDistance)
                {
                    // The temperature is always read at the fixed IR point (80, 40); no face
                    // position is used.
                    TemperatureResult judgeResult = ThermalSDK.ReadTemperatureAtPoint(80, 40);
                    // The canvases are UI elements, so drawing is posted to the UI thread. This
                    // callback does not wait for it.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        canvasRGB.DrawWithSingleResult(judgeResult);
                        canvasIR.DrawWithSingleResult(judgeResult);
                    }));



                    // Normal shows the normal indicator and abnormal shows the abnormal one. Too
                    // far, too near and any other code hide both.
                    switch (judgeResult.Judgement)
                    {
                        //健康
					    case (int)ThermalSDK.ValueBoundary.VALUE_DETECTION_NORMAL:
                            {
                                OnNormal();
                                break;
                            }
                        //升温
                        case (int)ThermalSDK.ValueBoundary.VALUE_DETECTION_ABNORMAL:
                            {
                                OnAbnormal();
                                break;
                            }
                        //无效距离很远
                        case (int)ThermalSDK.ValueBoundary.VALUE_TOO_FAR:
                            {
                                OnNobody();
                                break; 
                            }
                        //无效距离太近
                        case (int)ThermalSDK.ValueBoundary.VALUE_TOO_NEAR:
                            {
                                OnNobody();
                                break; 
                            }
                        //其他无效温度
                        default:
                            {
                                // Unexpected judgement codes are logged before being treated as
                                // nobody present.
                                Debug.WriteLine("验证异常" + judgeResult.Judgement);
                                OnNobody();
                                break;
                            }
					}
				}
				else
                {
                    // With no recent distance, null clears both overlays and both indicators are
                    // hidden.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        canvasRGB.DrawWithSingleResult(null);
                        canvasIR.DrawWithSingleResult(null);
                    }));


                    OnNobody();
				}

                // Updated only after a frame is judged, so the next judgement waits a full second
                // from this one.
                lastIRTime = timeNow;
            }

        }


        /// <summary>
        /// 初始化红外模块
        /// </summary>
        private void initIR()
		{

            //这句代码必须在UI线程创建
            irWriteableBitmap = new System.Windows.Media.Imaging.WriteableBitmap(
                VIEW_WIDTH,
                VIEW_HEIGHT,
                96,
                96,
                System.Windows.Media.PixelFormats.Bgr24,
                null);

            //显示到Image控件
            imgIR.Source = irWriteableBitmap;

            //获取BackBuffer的指针
            irBitmapBufferPtr = irWriteableBitmap.BackBuffer;
		}

		/// <summary>
		/// 打开红外模块
		/// </summary>
		private void openIR()
		{
			ThermalSDK.Start();
            //注册回调函数
            irCallback = new ThermalSDK.INewIRFrame(onIRCameraCallback);
			// Kept in fields so the delegates stay referenced for as long as they are registered
			// with the SDK.
			distCallback = new ThermalSDK.INewDistance(onDistanceCallback);
			ThermalSDK.SetNewIRFrameDelegate(irCallback);
			ThermalSDK.SetNewDistanceDelegate(distCallback);
		}

		/// <summary>
		/// 关闭红外模块
		/// </summary>
		private void closeIR()
		{
			// Callbacks are cleared before Stop, so no frame is delivered to this window while it
			// shuts down.
			ThermalSDK.SetNewIRFrameDelegate(null);
			ThermalSDK.SetNewDistanceDelegate(null);
			ThermalSDK.Stop();
		}

		/// <summary>
		/// 初始化RGB相机模块
		/// </summary>
		private void initCamera()
		{

            //这句代码必须在UI线程创建
            uvcWriteableBitmap = new System.Windows.Media.Imaging.WriteableBitmap(
               VIEW_WIDTH,
               VIEW_HEIGHT,
               96,
               96,
               System.Windows.Media.PixelFormats.Bgr24,
               null);

            //显示到Image控件
            imgRGB.Source = uvcWriteableBitmap;

            //获取BackBuffer的指针
            uvcBitmapBufferPtr = uvcWriteableBitmap.BackBuffer;
		}

		/// <summary>
		/// 打开RGB相机
		/// </summary>
		private void openCamera()
		{
            //打开相机
            CameraSDK.OpenCamera(0, 640, 480);
			//注册回调函数
			uvcCallback = new CameraSDK.INewUVCFrame(onUVCCameraCallback);
			CameraSDK.SetNewUVCFrame(uvcCallback);
        }

        /// <summary>
        /// 关闭相机
        /// </summary>
        private void closeCamera()
		{
			// Callbacks are cleared before the camera is closed, in the same order as closeIR.
			CameraSDK.SetNewUVCFrame(null);
			CameraSDK.CloseCamera();
		}

		/// <summary>
		/// UI发生变化
		/// </summary>
		protected void OnNormal()
        {

            // May be called from a device callback, so the visibility change is posted to the
            // window's dispatcher.
            this.Dispatcher.BeginInvoke(new Action(() =>
			{
				imgNormal.Visibility = Visibility.Visible;
				imgAbnormal.Visibility = Visibility.Collapsed;
			}));
         }

		/// <summary>
		/// UI发生变化
		/// </summary>
		protected void OnAbnormal()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
			{ 
				imgNormal.Visibility = Visibility.Collapsed;
				imgAbnormal.Visibility = Visibility.Visible;
			}));
        }

		/// <summary>
		/// UI发生变化
		/// </summary>
		protected void OnNobody()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
			{ 
				imgNormal.Visibility = Visibility.Collapsed;
				imgAbnormal.Visibility = Visibility.Collapsed;
			}));
        }
	}

}
