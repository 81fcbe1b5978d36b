/*
 * Works out the application's folders once and creates most of them on disk, so later code can
 * read a ready path from a static property. A private instance is built by the static field
 * initializer and takes the product folder name and the SMS flag from VendorInfo, which therefore
 * loads before any path exists. Machine-wide data goes under the common application data folder,
 * working files under the user's temp folder, and reports under the public Documents folder. Each
 * folder is created in its own try block, and a failure falls back to another location instead of
 * stopping construction, except where the fallback itself throws. CleanTempDirectory later empties
 * the temp folder.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace NGVendor
{
    /// <summary>
    /// 컨텐츠 경로를 정의합니다.
    /// </summary>
    public class Paths
    {
        #region private members

        /// <summary>
        /// Every field starts empty, is set once in the constructor and is only read afterwards.
        /// </summary>
        private String _appDataPath = "";
        private String _appPath = "";
        /// <summary>
        /// Built from the application data path but never created here, so code that writes updates
        /// has to create the folder first.
        /// </summary>
        private String _applicationUpdates = "";
        private String _systemTempPath = "";
        /// <summary>
        /// Sits under 123ScanTemp, outside the app temp folder, so CleanTempDirectory leaves it
        /// alone; this folder is not created here either.
        /// </summary>
        private String _unzipFileTempPath = "";
        private String _appTempPath = "";
        private String _logPath = "";
        /// <summary>
        /// Lies inside the app temp folder, so CleanTempDirectory deletes it along with its
        /// contents.
        /// </summary>
        private String _appPluginTempPath = "";
        private String _resourceFilePath = "";
        private String _activityReportPath = "";
        private String _barcodeReportPath = "";
        private String _configurationFilePath = "";
        private String _dataViewReportPath = "";
        private String _dataViewImagePath = "";
        private String _smsPackagePath = "";
        private String _stagingPath = "";
        private String _statisticsPath = "";
        private String _scannerPluginListPath = "";
        private String _appDeveloperReportPath = "";
        private String _logFolderPath = "";
        #endregion

        /// <summary>
        /// Because a static field initializer builds it, the whole constructor, every directory
        /// creation included, runs before the first property read returns. An exception that
        /// escapes the constructor leaves the class unusable, with a TypeInitializationException on
        /// each access.
        /// </summary>
        private static Paths singleton = new Paths();
        private Paths()
        {//private으로 선언하여 singleton을 구성
            // Reading this triggers the VendorInfo load. An empty name places the folders directly
            // under the application data and public Documents roots, with a doubled separator in
            // each path.
            string myProductFolderName = VendorInfo.GetString(VendorInfo.StringKey.ProductFolderName);
            try
            {
                // E.g. with CommonApplicationData at C:\ProgramData and a product folder X, this
                // gives C:\ProgramData\X. That folder is not created on its own; creating Logs or
                // Specifications below also creates it.
                _appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + myProductFolderName;
            }
            catch (Exception exp)
            {
                // Falls back to the executable's folder, so the Updates, Logs and Specifications
                // paths built from it still point somewhere usable.
                _appDataPath = Application.StartupPath;
                Trace.WriteLine("Failed to init path. Ex: " + exp.Message);
            }

            // The folder that holds the running executable; App and ImagePath both return it.
            _appPath = Application.StartupPath;

            // GetTempPath ends in a separator, which is why names below are appended without one,
            // e.g. C:\Temp\ plus 123Scan2 gives C:\Temp\123Scan2.
            _systemTempPath = Path.GetTempPath();

            _applicationUpdates = _appDataPath + "\\Updates";

            _unzipFileTempPath = _systemTempPath + "123ScanTemp\\Plug-in";


            try
            {
                {
                    // The application temp folder is fixed under the user's system temp. If
                    // creating it fails, the bare system temp is used, which CleanTempDirectory
                    // then leaves untouched.
                    if (!Directory.Exists(_systemTempPath + "123Scan2"))
                    {
                        Directory.CreateDirectory(_systemTempPath + "123Scan2");
                    }
                    _appTempPath = _systemTempPath + "123Scan2";
                }
            }
            catch (Exception exp)
            {
                // The failure is only traced. The app temp then equals the system temp, which is
                // exactly the case CleanTempDirectory checks for.
                Trace.WriteLine("123Scan: " + exp.ToString());
                _appTempPath = _systemTempPath;
            }

            try
            {
                {
                    // Built from the fixed 123Scan2 location rather than from _appTempPath, so it
                    // does not follow the fallback taken above. CreateDirectory also creates the
                    // missing 123Scan2 parent.
                    if (!Directory.Exists(_systemTempPath + "123Scan2\\Plug-in"))
                    {
                        Directory.CreateDirectory(_systemTempPath + "123Scan2\\Plug-in");
                    }
                    _appPluginTempPath = _systemTempPath + "123Scan2\\Plug-in";
                }
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                // On failure the plug-in temp becomes the bare system temp, the same folder
                // SystemTemp returns.
                _appPluginTempPath = _systemTempPath;
            }

            // Log file directory 
            try
            {
                if (!Directory.Exists(_appDataPath + "\\Logs"))
                {
                    Directory.CreateDirectory(_appDataPath + "\\Logs");
                }
                _logPath = _appDataPath + "\\Logs";
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                // Falls back to a fresh randomly named folder under the system temp, so each run
                // that reaches this gets a different log folder. If that creation fails as well,
                // the exception leaves the constructor.
                _logPath = _systemTempPath + Path.GetRandomFileName();
                Directory.CreateDirectory(_logPath);
            }

            String appDataPath = _appDataPath;
            try
            {
                if (!Directory.Exists(appDataPath + "\\Specifications"))
                {
                    Directory.CreateDirectory(appDataPath + "\\Specifications");
                }
                _resourceFilePath = appDataPath + "\\Specifications";
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                // Uses the same random-folder fallback as the log path, with the same uncaught
                // second creation.
                _resourceFilePath = _systemTempPath + Path.GetRandomFileName();
                Directory.CreateDirectory(_resourceFilePath);
            }

            // On Windows with major version 5 there is no PUBLIC variable, so ALLUSERSPROFILE is
            // read instead. A missing variable reads as null, which concatenates as empty and
            // leaves paths that start at the root of the current drive.
            String commonDocumentsPath = (Environment.OSVersion.Version.Major == 5)
                                   ? Environment.GetEnvironmentVariable("ALLUSERSPROFILE")
                                   : Environment.GetEnvironmentVariable("PUBLIC");

            // Each report folder below follows one pattern: build
            // <public>\Documents\<product>\<name>, create it if missing, and on any failure use
            // the user's own Documents folder. As a result, several properties can return that
            // same folder.
            String activityReportPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Activity Report Database";
            try
            {
                if (!Directory.Exists(activityReportPath))
                {
                    Directory.CreateDirectory(activityReportPath);
                }
                _activityReportPath = activityReportPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _activityReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String reportBarcodePath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Barcode Printouts and Parameter Reports";
            try
            {
                if (!Directory.Exists(reportBarcodePath))
                {
                    Directory.CreateDirectory(reportBarcodePath);
                }
                _barcodeReportPath = reportBarcodePath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _barcodeReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String reportConfigurationFilesPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Configuration Files";
            try
            {
                if (!Directory.Exists(reportConfigurationFilesPath))
                {
                    Directory.CreateDirectory(reportConfigurationFilesPath);
                }
                _configurationFilePath = reportConfigurationFilesPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _configurationFilePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            // Saved data views are kept apart from the Images folder below, which
            // DataViewImagePath returns.
            String reportSavedImagesAndDataViewsPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Data View Reports";
            try
            {
                if (!Directory.Exists(reportSavedImagesAndDataViewsPath))
                {
                    Directory.CreateDirectory(reportSavedImagesAndDataViewsPath);
                }
                _dataViewReportPath = reportSavedImagesAndDataViewsPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _dataViewReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String imagePath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Images";
            try
            {
                if (!Directory.Exists(imagePath))
                {
                    Directory.CreateDirectory(imagePath);
                }
                _dataViewImagePath = imagePath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _dataViewImagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String smsPackagePath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\SMS Packages";
            try
            {
                //Only if SMS is enabled, we are going to create this folder
                if (!Directory.Exists(smsPackagePath) && VendorInfo.GetBoolean(VendorInfo.BooleanKey.SmsEnabled))
                {
                    Directory.CreateDirectory(smsPackagePath);
                }
                // Stored even when SMS is disabled and the folder was not created.
                _smsPackagePath = smsPackagePath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _smsPackagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String stagingFlashDrivePath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Staging Flash Drive Files";
            try
            {
                if (!Directory.Exists(stagingFlashDrivePath))
                {
                    Directory.CreateDirectory(stagingFlashDrivePath);
                }
                _stagingPath = stagingFlashDrivePath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _stagingPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String statisticsPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Statistics Files";
            try
            {
                if (!Directory.Exists(statisticsPath))
                {
                    Directory.CreateDirectory(statisticsPath);
                }
                _statisticsPath = statisticsPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _statisticsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            // Holds the supported scanners and plug-ins lists, returned by ScannerPluginListPath.
            String reportScannerPluginListPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Supported Scanners and Plug-ins";
            try
            {
                if (!Directory.Exists(reportScannerPluginListPath))
                {
                    Directory.CreateDirectory(reportScannerPluginListPath);
                }
                _scannerPluginListPath = reportScannerPluginListPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _scannerPluginListPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            String appDeveloperReportPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\App Developer Report";
            try
            {
                if (!Directory.Exists(appDeveloperReportPath))
                {
                    Directory.CreateDirectory(appDeveloperReportPath);
                }
                _appDeveloperReportPath = appDeveloperReportPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _appDeveloperReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            // A second Logs folder, separate from LogPath under application data; LogFolderPath
            // returns this one.
            String logReportPath = commonDocumentsPath + "\\Documents\\" + myProductFolderName + "\\Logs";
            try
            {
                if (!Directory.Exists(logReportPath))
                {
                    Directory.CreateDirectory(logReportPath);
                }
                _logFolderPath = logReportPath;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("123Scan: " + exp.ToString());
                _logFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
        }

        #region public propertie
        /// <summary>
        /// 로그 전체 경로를 반환합니다.
        /// </summary>
        public static String LogPath
        {
            get
            {
                // Either <application data>\Logs or a random folder under the system temp. It is
                // never empty once construction has finished.
                return singleton._logPath;
            }
        }

        /// <summary>
        /// 어플리케이션 업데이트 경로를 반환합니다.
        /// </summary>
        public static String ApplicationUpdates
        {
            get
            {
                return singleton._applicationUpdates;
            }
        }

        /// <summary>
        /// Supported Scanners and Plug-ins folder
        /// </summary>
        public static String ScannerPluginListPath
        {
            get
            {
                return singleton._scannerPluginListPath;
            }
        }

        /// <summary>
        /// App developer Report folder
        /// </summary>
        public static String AppDeveloperReportPath
        {
            get
            {
                return singleton._appDeveloperReportPath;
            }
        }

        /// <summary>
        /// Logs folder in the public documents
        /// </summary>
        public static String LogFolderPath
        {
            get
            {
                return singleton._logFolderPath;
            }
        }

        /// <summary>
        /// 어플리케이션 데이터 전체 경로를 반환합니다.
        /// </summary>
        public static String ApplicationData
        {
            get
            {
                // The product folder under common application data, or the executable's folder if
                // that path could not be resolved.
                return singleton._appDataPath;
            }
        }

        /// <summary>
        /// 어플리케이션 Temp 전체 경로. 시스템 Temp\123Scan2
        /// </summary>
        public static String Temp
        {
            get
            {
                // Either <system temp>\123Scan2 or, if that could not be created, the system temp
                // itself.
                return singleton._appTempPath;
            }
        }

        public static String PluginTemp
        {
            get
            {
                // May point at a folder that CleanTempDirectory has removed.
                return singleton._appPluginTempPath;
            }
        }

        /// <summary>
        /// 어플리케이션의 실행 전체 경로. "123scan2.exe가 실행되는 전체 경로"
        /// </summary>
        public static String App
        {
            get
            {
                return singleton._appPath;
            }
        }

        /// <summary>
        /// 이미지 경로. 어플리케이션 실행경로와 동일함.
        /// </summary>
        public static String ImagePath
        {
            get
            {
                // Returns the executable's folder, the same value as App.
                return singleton._appPath;
            }
        }

        /// <summary>
        /// 5. 1. 이벤트 리포트 데이터베이스 파일 위치
        /// </summary>
        public static String ActivityReportPath
        {
            get
            {
                return singleton._activityReportPath;
            }
        }

        /// <summary>
        /// 5. 2. 바코드 리포트 저장 위치
        /// 5. 3. 파라메터 리포트 저장 위치
        /// </summary>
        public static String ReportPath
        {
            get
            {
                // Barcode printouts and parameter reports share this one folder.
                return singleton._barcodeReportPath;
            }
        }

        /// <summary>
        /// 시스템 Temp경로. "시스템디스크:\Users\Current User Profile\AppData\Local\Temp\"
        /// </summary>
        public static String SystemTemp
        {
            get
            {
                return singleton._systemTempPath;
            }
        }

        /// <summary>
        /// 시스템 Temp경로 아래의 123ScanTemp\Plug-in 폴더
        /// </summary>
        public static String UnzipFileTempPath
        {
            get
            {
                // The path is not created during construction.
                return singleton._unzipFileTempPath;
            }
        }

        /// <summary>
        /// 리소스 파일 경로.
        /// </summary>
        public static String ResourceFilePath
        {
            get
            {
                return singleton._resourceFilePath;
            }
        }

        /// <summary>
        /// Image 파일 경로.
        /// </summary>
        public static String DataViewImagePath
        {
            get
            {
                return singleton._dataViewImagePath;
            }
        }

        public static String DataViewReportPath
        {
            get
            {
                return singleton._dataViewReportPath;
            }
        }

        public static String StagingPath
        {
            get
            {
                return singleton._stagingPath;
            }
        }

        public static String StatisticsPath
        {
            get
            {
                return singleton._statisticsPath;
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// 캐쉬 폴더를 clean 합니다.
        /// </summary>
        public static void CleanTempDirectory()
        {
            // The two strings are equal only when the temp-folder fallback was taken. Cleaning is
            // skipped then because the folder is shared with other programs.
            if (singleton._appTempPath == singleton._systemTempPath)
            {
                return;
            }

            // GetFiles sits outside the try, so a temp folder removed since construction throws
            // DirectoryNotFoundException to the caller. Files that cannot be deleted, such as ones
            // still open, are skipped silently.
            foreach (var file in Directory.GetFiles(singleton._appTempPath))
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }

            foreach (var folder in Directory.GetDirectories(singleton._appTempPath))
            {
                try
                {
                    // The delete is recursive, so the Plug-in subfolder and everything in it are
                    // removed too. PluginTemp then names a folder that no longer exists until
                    // something recreates it.
                    Directory.Delete(folder, true);
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
