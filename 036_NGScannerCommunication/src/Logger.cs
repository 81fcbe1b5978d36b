/*
 * Appends timestamped text lines to one log file, with the on/off switch, level and file chosen
 * from the registry once, when the single shared instance is first created. Callers obtain the
 * instance through Instance() and call a Log overload; the level overload filters by the
 * configured level, while the others write whenever logging is on. Starting a session copies any
 * existing log to a .bak file and then truncates the log, so only the previous and current
 * sessions survive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.Win32;
using MeltaLor;
using NGVendor;

namespace NGScannerCommunication
{
    /// <summary>
    /// Wraps a class to handle writing text to a log file.
    /// The registry value indicated logging true or false.
    /// Uses singleton pattern.
    /// </summary>
    internal class Logger
    {
        private static Logger instance = null;
        private static object syncObj = new object();

        /// <summary>
        /// Returns the existing instance of this class, or if none, a new instance
        /// </summary>
        /// <returns>An instance of this class</returns>
        internal static Logger Instance()
        {
            // The lock makes creation happen once even when threads race on the first call.
            lock (syncObj)
            {
                if (instance == null)
                {
                    instance = new Logger();
                }
            }
            return instance;
        }

        private readonly string LOGING_REGISTRY_KEY = VendorInfo.GetString(VendorInfo.StringKey.RegistryRoot) + "\\NGScannerCommunication.dll";
        private const string LOGING_REGISTRY_VALUE = "level";
        private const string LOGING_REGISTRY_FILEPATH = "filepath";
        private readonly bool loging;
        private readonly int loglevel;
        private readonly StreamWriter logfileWriter;

        private Logger()
        {
            // Readonly fields can be passed as out arguments only inside the constructor, so this
            // call fixes the level, writer and on/off flag for the instance's lifetime; calling
            // SetLogingParams later only fills the caller's own variables.
            SetLogingParams(out loglevel, out logfileWriter, out loging);
        }

        internal bool SetLogingParams(out int level, out StreamWriter writer, out bool enableLoging)
        {
            level = 0;
            string logFilePath = string.Empty;
            writer = null;
            enableLoging = false;

            //By default the logs should not appear.
            object registryValue = Registry.GetValue(LOGING_REGISTRY_KEY, LOGING_REGISTRY_VALUE, null);
            // A missing key or value leaves level 0 and logging off.
            if (registryValue == null)
                return false;

            // The value must be stored as a string. A numeric registry value leaves logging
            // disabled.
            if (false == Int32.TryParse(registryValue as string, out level))
                return false;

            // Example: a stored string "2" gives level 2 and logging on, while "0" or a negative
            // number leaves logging off.
            if (level > 0)
            {
                enableLoging = true;
            }

            if (enableLoging == true)
            {
                registryValue = Registry.GetValue(LOGING_REGISTRY_KEY, LOGING_REGISTRY_FILEPATH, null);
                if (registryValue != null)
                    logFilePath = ((string)registryValue).Trim();

                // An absent or blank filepath value falls back to ScnrComm.log in Paths.LogPath,
                // creating that folder first so CreateText can open the file.
                if (logFilePath == string.Empty)
                {
                    logFilePath = Paths.LogPath + "\\ScnrComm.log";

                    //create directory if none exists at the above folder path

                    DirectoryInfo di = new DirectoryInfo(Paths.LogPath);
                    if (!di.Exists)
                        di.Create();
                }
                //If there is already a .log file created, then that should be backed up as a .bak file.
                if (File.Exists(logFilePath) == true)
                {
                    String bakFilePath = logFilePath + ".bak";
                    // File.Copy without the overwrite flag throws if the target exists, so the old
                    // backup is deleted first.
                    if (File.Exists(bakFilePath) == true)
                    {
                        File.Delete(bakFilePath);
                    }

                    File.Copy(logFilePath, bakFilePath);
                }

                try
                {
                    // CreateText overwrites any existing file; if it fails the writer stays null
                    // and every Log call becomes a no-op, while the method still returns true.
                    writer = File.CreateText(logFilePath);
                }
                catch (Exception)
                {
                    writer = null;
                }
            }

            return true;
        }

        internal void Log(int level, object obj)
        {
            // Writes only messages at or below the configured level; with level 2, Log(1, x) and
            // Log(2, x) are written and Log(3, x) is dropped.
            if (level <= loglevel)
            {
                Log(obj);
            }
        }

        internal void Log(object obj)
        {
            if (loging == true && logfileWriter != null && obj != null)
            {
                // Each entry begins with a line break, so the last entry has no trailing newline
                // until the next one starts; Flush pushes every entry to disk immediately.
                logfileWriter.WriteLine(" ");
                logfileWriter.Write(DateTime.Now.ToShortDateString());
                logfileWriter.Write(" ");
                logfileWriter.Write(DateTime.Now.ToLongTimeString());
                logfileWriter.Write(" -> ");
                logfileWriter.Write(obj);
                logfileWriter.Flush();
            }
        }

        internal void Log(string methodName, List<RSMScanner> scanners)
        {
            if (loging)
            {
                StringBuilder sbScanners = new StringBuilder();
                sbScanners.Append("[");
                string scannerString;

                if (scanners != null)
                {
                    foreach (RSMScanner scanner in scanners)
                    {
                        // Produces for example [(DS3578, S1)(LS4278, S2)]; a null list yields [].
                        scannerString = string.Format("({0}, {1})", scanner.Model, scanner.SerialNumber);
                        sbScanners.Append(scannerString);
                    }
                }

                sbScanners.Append("]");

                string msg = string.Format("{0}  scanners = {1}", methodName, sbScanners.ToString());
                Log(msg);
            }
        }

        internal void Log(string methodName, List<ScannerModel> scannerModels)
        {
            if (loging)
            {
                StringBuilder sbScanners = new StringBuilder();
                sbScanners.Append("[");

                string scannerString;

                if (scannerModels != null)
                {
                    foreach (ScannerModel scanner in scannerModels)
                    {
                        // Unlike the scanner overload, only the model is logged, giving for
                        // example [(M1)(M2)].
                        scannerString = string.Format("({0})", scanner.Model);
                        sbScanners.Append(scannerString);
                    }
                }

                sbScanners.Append("]");

                string msg = string.Format("{0}  scanners = {1}", methodName, sbScanners.ToString());
                Log(msg);
            }
        }
    }
}
