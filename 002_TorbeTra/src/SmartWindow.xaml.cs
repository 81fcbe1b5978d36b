/*
 * Shows live colour-camera and thermal views, detects faces on a background thread and judges the
 * temperature inside each detected face box. The camera callback hands a scaled copy of each frame
 * to FaceTrackingThread, but only while the thread is idle. The thread stores the normalized face
 * rectangles in lastValidFaces and may rotate the thermal unit to bring the faces toward the
 * vertical middle. At most twice a second, the IR callback reads that list, reads a temperature
 * for each rectangle and posts boxes and one overall indicator to the UI thread. The two static
 * locks guard the frame hand-off and the face list; the volatile fields carry timing state between
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Drawing.Imaging;
using System.Threading;
using System.Drawing;
using System.Windows.Automation.Peers;
using System.Windows.Media;

namespace TorbeTra
{
	/// <summary>
	/// SmartWindow.xaml 的交互逻辑
	/// </summary>
	public partial class SmartWindow : System.Windows.Window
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
        /// Set once in Window_Initialized from the window's original size and shared by both
        /// bitmaps.
        /// </summary>
        private int VIEW_HEIGHT;
        //人脸检测的线程
        private FaceTrackingThread faceTrackingThread;
        //单位
        private bool isUnitUS = false;
        //是否为全屏显示
        private bool isFullScreen = false;
        #endregion

        public static SynchronizationContext s_SC = SynchronizationContext.Current;

        /// <summary>
        /// If the network fails to load, faceTrackingThread stays null. No frames are then handed
        /// off, lastValidFaces stays null, and every judged IR frame reports nobody.
        /// </summary>
        public SmartWindow()
		{
			InitializeComponent();

			//初始化人脸的资源
			bool loadStatus = FaceTrackingSDK.LoadNetwork();
            Console.WriteLine("Load:" + loadStatus);
			if (loadStatus)
			{
				//初始化后台面部识别线程
				faceTrackingThread = new FaceTrackingThread(this);
				Thread trackingThread = new Thread(faceTrackingThread.run);
				trackingThread.Name = "FaceTrackingThread";
				// A background thread, so it does not keep the process running after the window
				// closes.
				trackingThread.IsBackground = true;
				trackingThread.Start();
            }

		}


        /// <summary>
        /// 窗口被关闭后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, System.EventArgs e)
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
			VIEW_HEIGHT = (int)((Height -ControlPanel.Height.Value) / 2);
			// Each view is as wide as the window and half as high as the space left below the
			// control panel.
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

			//获取initIR的偏移坐标值
			int[] defaultCalibration = ThermalSDK.GetDefaultCalibration();
            // Runs after the thermal module is started. Its first two calibration values set the
            // offset used by every converter call in the frame callbacks.
            ObsalinUVCCameraConverter.setOffset(defaultCalibration[0], defaultCalibration[1]);
        }

        /// <summary>
        /// 注册UVC后置函数
        /// </summary>
        /// <param name="ptr"></param>
        /// <param name="imageWidth"></param>
        /// <param name="imageHeight"></param>
        /// <param name="channel"></param>
		public void onUVCCameraCallback(IntPtr ptr, int imageWidth, int imageHeight, int channel)
		{
			// Only 24-bit, 3-channel frames are converted; any other frame is ignored.
			if (channel != 3){return;}

            System.Drawing.Bitmap bitmap = ImageHelper.ToColorBitmap(ptr, imageWidth, imageHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

 			//检测人脸加上filter判定是否执行
			if (faceTrackingThread!=null&&!faceTrackingThread.isProcessing)
			{
                // The detector gets its own IR-width copy, separate from the IR-size copy drawn
                // below, so the tracking thread owns and disposes it independently.
                System.Drawing.Bitmap tempBitmap = ObsalinUVCCameraConverter.UVCBitmapWithIRWidth(bitmap);
                // A pending frame the thread has not yet taken is disposed and replaced, so only
                // the newest frame waits and older ones are not leaked.
                lock (lock_image)
				{
					if (faceTrackingThread.bitmap != null)
					{
						faceTrackingThread.bitmap.Dispose();
					}
					faceTrackingThread.bitmap = tempBitmap;
				}
			}
            System.Drawing.Bitmap irSizedBitmap = ObsalinUVCCameraConverter.UVCBitmapWithIRSize(bitmap);
            // Both copies have been made, so the camera-sized original is no longer needed.
            bitmap.Dispose();

            //绘制输出
            ViewDrawer.DrawImage(this, irSizedBitmap, uvcWriteableBitmap, uvcBitmapBufferPtr, VIEW_WIDTH, VIEW_HEIGHT);

		}

        private volatile float lastDistance = -1.0f;
        private volatile float lastValidDistance = -1.0f;
        /// <summary>
        /// Written on each positive distance reading. In this window, judging depends on face
        /// detection, not on these values.
        /// </summary>
        private volatile int lastValidDistanceTime = -1;
        /** callback for disntance*/
        public void onDistanceCallback(float distance)
        {
            if (distance > 0)
            {
                lastValidDistanceTime = Environment.TickCount;
                lastValidDistance = distance;
            }
            
            lastDistance = distance;
        }

        private volatile int lastIRTime = -1;
        /// <summary>
        /// Set by the tracking thread to the start time of the last detection that found at least
        /// one face. Used to clear stale faces after 1000 ms.
        /// </summary>
        private volatile int lastValidUVCTime = -1;
        /** 红外回调函数*/
        public void onIRCameraCallback(IntPtr ptr, int width, int height, int channel)
        {
            if (channel != 3)
            {
                return;
            }
            //将IR数据转换为图片
            System.Drawing.Bitmap bitmap = ImageHelper.ToColorBitmap(ptr, width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            ViewDrawer.DrawImage(this, bitmap, irWriteableBitmap, irBitmapBufferPtr, VIEW_WIDTH, VIEW_HEIGHT);
            // Every IR frame is drawn, but judging runs at most once per 500 ms (2 Hz).
            int timeNow = Environment.TickCount;
            //阻塞处理，频率不大于2Hz
            if (timeNow - lastIRTime >= 500)
            {
                List<RectF> faces = null;
                lock (lock_faces)
                {
                    // Only the list reference is taken under the lock. The tracking thread
                    // replaces the list and never changes it, so the snapshot can be read safely
                    // outside the lock.
                    faces = lastValidFaces;
                }
                //正常识别的情况
                if (faces != null && faces.Count > 0)
                {
                    int has_high = 0;
                    int has_normal = 0;
                    List<TemperatureResult> judgeResults = new List<TemperatureResult>();
                    for (int i = 0; i < faces.Count; i++)
                    {
                        // Rectangles are fractions of the frame, so multiplying by the IR size
                        // gives IR pixels. Example: X = 0.25 starts the box a quarter of the way
                        // across the IR image.
                        RectF rectF = faces[i];
                        //得到当前的人脸的位置的温度
                        TemperatureResult judgeResult = ThermalSDK.ReadTemperatureInRect(new RectI((int)(rectF.X * ObsalinUVCCameraConverter.IR_WIDTH),
                            (int)(rectF.Y* ObsalinUVCCameraConverter.IR_HEIGHT),
                            (int)(rectF.Width * ObsalinUVCCameraConverter.IR_WIDTH),
                            (int)(rectF.Height * ObsalinUVCCameraConverter.IR_HEIGHT)));


                        // Faces judged too far, too near or otherwise invalid raise neither
                        // counter, but they still get a result and a box.
                        if (judgeResult.Judgement == (int)ThermalSDK.ValueBoundary.VALUE_DETECTION_ABNORMAL)

                        {
                            has_high++;
                        }
                        else if (judgeResult.Judgement == (int)ThermalSDK.ValueBoundary.VALUE_DETECTION_NORMAL)
                        {
                            has_normal++;
                        }
                        judgeResults.Add(judgeResult);


                    }
                    // The result list is complete before the post, and the lambda draws each face
                    // with its result.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        canvasRGB.DrawWithFace(faces, judgeResults);
                        canvasIR.DrawWithFace(faces, judgeResults);
                    }));

                    // Any abnormal face wins over normal ones. Example: one abnormal face and two
                    // normal ones give OnAbnormal. Only when no face is normal or abnormal are
                    // both indicators hidden.
                    if (has_high > 0)
                    {
                        OnAbnormal();
                    }
                    else if (has_normal > 0)
                    {
                        OnNormal();
                    }
                    else
                    {
                        OnNobody();
                    }

                }
                else
                {
                    //绘制空数据（清空框框）
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Null lists clear the boxes drawn by earlier judgements.
                        canvasRGB.DrawWithFace(null, null);
                        canvasIR.DrawWithFace(null, null);
                    }));

                    OnNobody();
                }

                // Updated only after a judgement, which sets the 500 ms spacing.
                lastIRTime = timeNow;
            }

        }

        /// <summary>
        /// 初始化红外显示模块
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
            // Both delegates are stored in fields so they stay referenced while the SDK holds
            // them.
            distCallback = new ThermalSDK.INewDistance(onDistanceCallback);
            ThermalSDK.SetNewIRFrameDelegate(irCallback);
			ThermalSDK.SetNewDistanceDelegate(distCallback);
		}

		/// <summary>
		/// 关闭红外模块
		/// </summary>
		private void closeIR()
		{
			// Callbacks are removed before Stop so no frame reaches the window while it is
			// closing.
			ThermalSDK.SetNewIRFrameDelegate(null);
            ThermalSDK.SetNewDistanceDelegate(null);
			ThermalSDK.Stop();
		}

		/// <summary>
		/// 初始化相机模块
		/// </summary>
		private void initCamera()
		{

			//这句代码必须在UI线程创建
			//uvcWriteableBitmap预置向小的尺寸发生缩放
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
		/// 打开相机
		/// </summary>
		private void openCamera()
		{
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
			// The frame callback is cleared before the camera closes.
			CameraSDK.SetNewUVCFrame(null);
			CameraSDK.CloseCamera();
		}

		/// <summary>
		/// UI发生变化
		/// </summary>
		protected void OnNormal()
        {

            // Called from the IR callback, so the visibility change is posted to the UI thread.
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
        /// <summary>
        /// 下一次允许旋转的时间
        /// </summary>
        private volatile int nextRotateTime = -1;
		/// <summary>
		/// RGB相机设置——默认
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRGBDefault_Click(object sender, RoutedEventArgs e)
		{
			//亮度0，模糊系数1，曝光100
			CameraSDK.SetCameraLightParameter(0,1,100);
		}

		/// <summary>
		/// RGB相机设置——白亮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRGBLighter_Click(object sender, RoutedEventArgs e)
		{
			//亮度64，模糊系数3，曝光300
			CameraSDK.SetCameraLightParameter(64,3,300);
		}

		/// <summary>
		/// 激活识别能力的临界值——严格
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnTrackDefault_Click(object sender, RoutedEventArgs e)
		{
			// Preset with the higher threshold values; btnTrackMore sets lower ones.
			FaceTrackingSDK.SetThreshold(0.8f,0.8f,0.6f);
		}

		/// <summary>
		/// 激活识别能力的临界值——低
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnTrackMore_Click(object sender, RoutedEventArgs e)
		{
			FaceTrackingSDK.SetThreshold(0.5f,0.5f,0.5f);
		}

		/// <summary>
		/// 多线程的数据混用区块
		/// </summary>
		private static object lock_faces = new object();
		/// <summary>
		/// Static, so these locks are shared by every SmartWindow instance. lock_image guards the
		/// pending frame and isProcessing; lock_faces guards lastValidFaces.
		/// </summary>
		private static object lock_image = new object();
		/// <summary>
		/// Null or empty means no recent faces, and the IR callback then reports nobody.
		/// </summary>
		private volatile List<RectF> lastValidFaces = null;

		/// <summary>
		/// 人脸检测线程
		/// </summary>
		private class FaceTrackingThread
		{
			/// <summary>
			/// isActive keeps the loop running. isProcessing tells the camera callback to skip the
			/// hand-off. bitmap is the pending frame, owned by this thread once it is taken.
			/// </summary>
			public volatile bool isActive = true;
			public volatile bool isProcessing = false;
			public volatile Bitmap bitmap = null;
			private SmartWindow owner;
			public FaceTrackingThread(SmartWindow window)
			{
				owner = window;
				bitmap = null;
				isActive = true;
				isProcessing = false;
			}
			/// <summary>
			/// Each pass takes the pending frame, detects faces, updates the shared list and
			/// rotation timing, marks itself idle and sleeps 200 ms. This gives at most about five
			/// detections a second plus detection time.
			/// </summary>
			public void run() {
				Bitmap frame = null;
				while (isActive)
				{
					lock (lock_image)
					{
						frame = bitmap;
						bitmap = null;
						// isProcessing is set even when no frame is pending, so the camera
						// callback hands off only between passes, during the sleep.
						isProcessing = true;
					}
					if (frame != null)
					{
						int startTime = Environment.TickCount;
                        try
						{
							int imageWidth = frame.Width;
							int imageHeight = frame.Height;

							//数据的锁

							Rectangle rect = new Rectangle(0, 0, imageWidth, imageHeight);
							// The pixels are locked as 24-bit so the detector can read them
							// through Scan0. They are unlocked and the frame disposed once
							// detection is done.
							BitmapData data = frame.LockBits(rect, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
							IntPtr ptr = data.Scan0;
							float[] faces = FaceTrackingSDK.DetectFaces(ptr, imageWidth, imageHeight,3,30);

							// Turns the detector's flat float output into rectangles whose
							// coordinates are fractions of the frame, as the 0.4 to 0.6 checks
							// below expect.
							List<RectF> rects = ObsalinUVCCameraConverter.OpenCVRect2Local(faces);
							if (rects != null && rects.Count > 0)
							{
								lock (lock_faces)
								{
									owner.lastValidFaces = rects;
								}
								// The start time is stored, not the finish time, so the 1000 ms
								// clear below is measured from when the detected frame was taken.
								owner.lastValidUVCTime = startTime;
								//计算下一次的动作orientation
								//重要：计算结果和数据
								if(startTime > owner.nextRotateTime)
								{
									// The target is the average vertical centre of all faces.
									double centerYSum = 0;
									//计算图像中所有检测点所在_的Y坐标的平均值
									for(int i = 0 ; i<rects.Count; i++)
									{
										centerYSum += rects[i].CenterY();
									}
									//计算画面中最近的y方向坐标轴
									//平均位置
									double goal = centerYSum / rects.Count;

									//我们预期画面中心是goal位置，且旋转的角度pitch转化为y方向位置平均为-0.2 * 图像尺寸
									int pitchTemp = (int)((goal - 0.5) * -0.2 * ObsalinUVCCameraConverter.IR_HEIGHT);

									// The pitch is (goal - 0.5) * -0.2 * IR_HEIGHT, truncated
									// toward zero, so small offsets round to 0 and cause no
									// rotation. Example: goal 0.8 gives -0.06 * IR_HEIGHT.
									if(pitchTemp != 0)
									{
										// Between 0.4 and 0.6 no rotation is sent, but a non-zero
										// pitch still sets the next allowed time below.
										if (goal > 0.6)
										{
											ThermalSDK.Rotate(pitchTemp);
										}
										else if (goal < 0.4)
										{
											ThermalSDK.Rotate(pitchTemp);
										}

										// The wait grows with the size of the step, 10 ms per unit
										// plus 80 ms. Example: a pitch of -5 blocks rotation until
										// startTime + 130.
										owner.nextRotateTime = startTime + Math.Abs(pitchTemp) * 10 + 1 * 80;
									}

								}

							}


							//2021/8/13修改：100——>1000
							if ((startTime - owner.lastValidUVCTime) >= 1000)
							{
								// Faces are cleared once no face has been found for 1000 ms.
								// Example: last face at 5000 and this pass at 6100 gives 1100, so
								// the list is cleared. A pass that just found faces gives 0 and
								// keeps them.
								lock (lock_faces)
								{
									owner.lastValidFaces = null;
								}
							}

							frame.UnlockBits(data);
							frame.Dispose();

						}
						catch (Exception e)
						{
							// Any failure is logged and the loop carries on with the next frame.
							Console.WriteLine(e);
						}
					}
					lock (lock_image)
					{
						frame = null;
						// Marks the thread idle so the camera callback can hand over the next
						// frame during the sleep.
						isProcessing = false;
					}
					Thread.Sleep(200);
				}
			}
		}
    }
}
