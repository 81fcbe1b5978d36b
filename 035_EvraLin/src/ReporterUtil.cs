using System;
using System.IO;

namespace EvraLin
{
	/// <summary>
	/// This class provides Utility functions for the Reporter component.
	/// </summary>
	public class ReporterUtil
	{
		/// <summary>
		/// Holds SUCCESS return code
		/// </summary>
		public static int RESULT_SUCCESS = 0 ;

		/// <summary>
		/// Holds FAIL return code.
		/// </summary>
		public static int RESULT_FAIL = -1 ;

		/// <summary>
		/// Switch for enabling or disabling logging to error log.
		/// </summary>
		public static bool LoggingEnabled = false;

		public const int MAX_LOG_ERROR_CNT = 10000;

		/// <summary>
		/// keeps track of errors number logged.
		/// </summary>
		private static int ErrorCount = 1;

		/// <summary>
		/// This function is used to log error messages to an error log
		/// by Report.
		/// </summary>
		/// <param name="msg">Passed in Error message.</param>
		/// <param name="e">exception class holding error information</param>
		public static void LogError (String msg, Exception e)
		{
			// if logging is enabled...
			if (LoggingEnabled == true)
			{
				//start a new log file if max errors reached.
				FileStream fs = null;

				// After MAX_LOG_ERROR_CNT entries the log file is truncated and numbering starts
				// over, so the file never holds more than that many entries.
				if (ErrorCount > MAX_LOG_ERROR_CNT)
				{
					fs = new FileStream(System.Windows.Forms.Application.StartupPath + "\\" + ERROR_LOG_FILE_NAME, FileMode.Create);

					ErrorCount=1;
				}
				else
				{
					fs = new FileStream(System.Windows.Forms.Application.StartupPath + "\\" + ERROR_LOG_FILE_NAME, FileMode.Append);
				}
				
				//create stream writer
				StreamWriter w = new StreamWriter(fs);
				// AutoFlush pushes each line to disk as it is written, so the entry is kept even
				// if a later write throws.
				w.AutoFlush = true ;
				//write to file the
				w.WriteLine("--------------------");
				w.WriteLine(msg);
				w.WriteLine("Exception : " + e.ToString ()) ;
				w.WriteLine("Exception Message : " + e.Message) ;
				w.WriteLine("Exception Source : " + e.Source) ;
				w.WriteLine("Exception Trace : " + e.StackTrace) ;
				w.WriteLine("Time: " + DateTime.Now.ToString ());
				w.WriteLine("--------------------");

				//close streams
				w.Close();
				fs.Close();

				ErrorCount++;
			}
		}

		private static String ERROR_LOG_FILE_NAME = "ErrorLog.txt" ;	

		const int KB_LIMIT = 1024;
		const int MB_LIMIT = 1048576; 

		/// <summary>
		/// Gets number of bytes and converts to it to a string containing MB, KB or bytes.
		/// (ex. 1 MB, 1 KB, 10 Bytes)
		/// </summary>
		/// <param name="dlSize">size in Bytes.</param>
		/// <returns></returns>
		public static string GetDownloadSize(decimal dlSize)
		{
			string sizeMeasurement = "";
			decimal size;

			size = 0;

			// MB and KB values use N2 formatting: 1536 gives "1.50KB" and 1048576 gives "1.00MB".
			if (dlSize >= MB_LIMIT)
			{
				size = (dlSize / MB_LIMIT);
				sizeMeasurement = size.ToString("N2") + "MB";
			}
			else if (dlSize >= KB_LIMIT)
			{
				size = (dlSize / KB_LIMIT);
				sizeMeasurement = size.ToString("N2") + "KB";
			}
			else if (dlSize >= 2)
			{
				sizeMeasurement = dlSize.ToString() + " Bytes";
			}
			else if (dlSize == 1)
			{
				sizeMeasurement = dlSize.ToString() + " Byte";
			}
			else
			{
				sizeMeasurement = "0 Bytes";
			}

			return sizeMeasurement;

		}
	}
}
