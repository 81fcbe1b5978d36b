/*
 * Holds the application manager's statistics operations and some small nested helper types.
 * GetScannerStatistics fills a StatScanner from a connected scanner, and ScannerSupportStatistics
 * decides whether a scanner supports statistics at all. Definition lookups, refresh and reset are
 * passed on to the NGStatistics singleton manager. A filled StatScanner is the input for
 * ExportStatisticsToCSV, which writes a plain report, and for SaveScannerStatistics, which writes
 * an XML file, adds a self-hash to it and records it in the recent-file list. Most failures come
 * back as ScannerObjectStates or IOReturnCodes values and are logged through the shared logger,
 * but code outside the try blocks can still throw to the caller.
 */
namespace DorriLia
{
    using NGScannerCommunication;
    using MeltaLor;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Versioning;
    using System.ServiceProcess;
    using System.Text;
    using System.Windows;
    using System.Xml;
    using DorriLia.Properties;
    using DateTime = System.DateTime;
    using System.Windows.Media.Imaging;
    using Microsoft.Win32;
    using System.Windows.Threading;
    using System.Security.AccessControl;
    using NLog;
    using static MeltaLor.GlobalEnumerations;

    //V5.1 - Start
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region  rsm connect fields
        /// <summary>
        /// Bundles an RSMScanner with an RSMScannerStates value and an integer Delay, so the three
        /// can be stored and passed around together.
        /// </summary>
        private class RSMCompositeScanner
        {
            public RSMScanner Scanner { get; set; }
            public GlobalEnumerations.RSMScannerStates State { get; set; }
            public int Delay { get; set; }
        }
        #endregion
        #region  Web Query and Download fields

        private enum Categories
        {
            SYMBOLOGIES,
            IMAGING,
            GENERAL
        }

        private enum PlugInQueryField
        {
            FAMILY,
            MODEL,
            FIRMWARE
        }

        /// <summary>
        /// Tracks a cancelled flag and an error flag for each of the three update stages: web
        /// query, web download and installation. All six flags start false because bool
        /// auto-properties default to false.
        /// </summary>
        private class AppUpdateStateMachine
        {
            public AppUpdateStateMachine() {
            }
            public bool WebQueryCancelled { get; set; }
            public bool WebDownloadCancelled { get; set; }
            public bool InstallationCancelled { get; set; }
            
            public bool WebQueryError { get; set; }
            public bool WebDownloadError { get; set; }
            public bool InstallationError { get; set; }

            /// <summary>
            /// Reads true when any one stage has an error. Setting it writes the same value to all
            /// three error flags, so false clears every stage and true marks all three, even if
            /// only one stage failed.
            /// </summary>
            public bool ErrorState
            {
                get
                {
                    return (WebQueryError || WebDownloadError || InstallationError);
                }
                set
                {
                    WebQueryError = value;
                    WebDownloadError = value;
                    InstallationError = value;
                }
            }

            /// <summary>
            /// Works like ErrorState but over the three cancel flags. For example, if only the
            /// download was cancelled it reads true, and setting it to false clears the query and
            /// installation flags as well.
            /// </summary>
            public bool CancelState {
                get
                {
                    return (WebQueryCancelled || WebDownloadCancelled || InstallationCancelled);
                }
                set
                {
                    WebQueryCancelled = value;
                    WebDownloadCancelled = value;
                    InstallationCancelled = value;
                }
            }

            /// <summary>
            /// Clears only the web-query pair. ErrorState or CancelState can still read true
            /// afterwards if a download or installation flag remains set.
            /// </summary>
            public void ResetWebQueryState()
            {
                WebQueryError = false;
                WebQueryCancelled = false;
            }

            public void ResetWebDownloadState() {
                WebDownloadError = false;
                WebDownloadCancelled = false;

            }

            public void ResetInstallationState()
            {
                InstallationError = false;
                InstallationCancelled = false;
            }

            /// <summary>
            /// Has the same effect as setting both ErrorState and CancelState to false.
            /// </summary>
            public void ResetAllStates()
            {
                ResetWebQueryState();
                ResetWebDownloadState();
                ResetInstallationState();
            }
        }
        #endregion

      #region STATS
      /// <summary>
      /// The out parameter is given a new StatScanner before any check, so callers get a non-null
      /// object even when an error code is returned.
      /// </summary>
      public ScannerObjectStates GetScannerStatistics(RSMScanner ConnectedScanner, out StatScanner Scanner)
    {
            Scanner = new StatScanner();
            if (ConnectedScanner == null)
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.GetScannerStatistics) + ScannerObjectStates.ERR_SCANNER_PLUGIN);
                return ScannerObjectStates.ERR_SCANNER_PLUGIN;
            }
            // These copies sit outside the try block. An exception raised while reading the
            // connected scanner here reaches the caller instead of becoming ERR_READING_STATS.
            Scanner.FirmwareDisplayName = ConnectedScanner.PlugIn.FirmwareDisplayName;
            Scanner.ConfigName = ConnectedScanner.ConfigName;
            Scanner.SerialNumber = ConnectedScanner.SerialNumber;
            Scanner.Model = ConnectedScanner.Model;
            Scanner.Firmware = ConnectedScanner.Firmware;
            // Formats the date as day, abbreviated month name and four-digit year. No culture is
            // passed, so the current culture supplies the month name.
            Scanner.DateOfManu = ConnectedScanner.DateOfManufactureEx.ToString("dd-MMM-yyyy");
            try
            {
                // Device statistics are read only when the current or the latest plug-in is
                // available. The StatScanner is linked to the live scanner and marked as not saved
                // to the PC before the manager fills it by reference.
                if (ConnectedScanner.PlugIn.IsAvailable || ConnectedScanner.LatestPlugIn.IsAvailable)
                {
                    Scanner.Scanner = ConnectedScanner;
                    Scanner.IsSavedToPC = false;
                    statisticsManager.GetStatisticDataFromConnectedScanner(ref Scanner);
                }
                // Metrics support is checked even when no data was read. When metrics are
                // unsupported, ERR_STATS_NOT_SKIPPORTED is returned only if the latest plug-in is
                // also unavailable. Otherwise SUCCESS is returned and IsMetricsSupported stays
                // false.
                if (statisticsManager.IsMetricsSupported(Scanner)) {
                    Scanner.IsMetricsSupported = true;
                } else {
                    if(!ConnectedScanner.LatestPlugIn.IsAvailable) {
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.GetScannerStatistics) + Properties.DorriLiaRes.Exception +
                           Properties.DorriLiaRes.Colon + ScannerObjectStates.ERR_STATS_NOT_SKIPPORTED);
                        return ScannerObjectStates.ERR_STATS_NOT_SKIPPORTED;
                    }
                }
                return ScannerObjectStates.SUCCESS;
            }
            catch (Exception ex)
            {
              // Any exception from reading or checking the statistics maps to ERR_READING_STATS.
              logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.GetScannerStatistics) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
              return ScannerObjectStates.ERR_READING_STATS;
            }
        }

        /// <summary>
        /// Stops at the first positive check, in this order: the plug-in's capability table, then a
        /// device query for attribute 15002, then one for attribute 30030.
        /// </summary>
        public bool ScannerSupportStatistics(RSMScanner Scanner)
        {
            try
            {
                if (Scanner.PlugIn.Capabilities.ContainsKey(NGScannerCapabilities.SCANNER_STATISTICS))
                    return true;
                else
                {
                    // Get attribute
                    string sVal;
                    // An attribute counts only if the query returns RSMStatus.SUCCESS and the
                    // reply text contains that same ID. A failed or non-matching query moves on to
                    // the next check.
                    if ((rsmControl.GetScannerAttributes(Scanner, "<attrib_list>15002</attrib_list>", out sVal) == RSMStatus.SUCCESS) && (sVal.Contains("15002")))
                        return true;
                    if ((rsmControl.GetScannerAttributes(Scanner, "<attrib_list>30030</attrib_list>", out sVal) == RSMStatus.SUCCESS) && (sVal.Contains("30030")))
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
              logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ScannerSupportStatistics) + Properties.DorriLiaRes.Exception +
                  Properties.DorriLiaRes.Colon + ex.Message);
            }
            // Any exception, including one from a null Scanner or PlugIn, is logged and the
            // scanner is treated as not supporting statistics.
            return false;
        }

        /// <summary>
        /// Passes GroupList straight to the NGStatistics singleton. The result, and any exception,
        /// come from that manager unchanged.
        /// </summary>
        public Dictionary<string, List<StatDefinitionItem>> GetAllDefinitions(Dictionary<string, StatGroup> GroupList)
        {
            return NGStatistics.StatisticsManager.GetManager().GetAllDefinitions(GroupList);
        }

        public List<StatDefinitionItem> GetStatisticsDefinitions(string groupID)
        {
            return NGStatistics.StatisticsManager.GetManager().GetStatisticsDefinition(groupID);
        }

        /// <summary>
        /// Only RSMStatus.SUCCESS from the manager counts as success. Every other status is logged
        /// and becomes ERR_READING_STATS. Scanner is passed by ref, so the manager can update or
        /// replace the caller's object.
        /// </summary>
        public ScannerObjectStates RefreshScannerStatistics(ref StatScanner Scanner)
        {
            if (NGStatistics.StatisticsManager.GetManager().RefreshScannerStatistics(ref Scanner) == RSMStatus.SUCCESS)
            {
                return ScannerObjectStates.SUCCESS;
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.RefreshScannerStatistics) + Properties.DorriLiaRes.Exception +
                     Properties.DorriLiaRes.Colon + ScannerObjectStates.ERR_READING_STATS);
                return ScannerObjectStates.ERR_READING_STATS;
            }
        }

        /// <summary>
        /// Resets the statistics of the single group named by GroupID. The bool comes from the
        /// manager, and nothing is logged here.
        /// </summary>
        public bool ResetStatistics(ref StatScanner Scanner, string GroupID)
        {
            return NGStatistics.StatisticsManager.GetManager().ResetStatistics(ref Scanner, GroupID);
        }

        /// <summary>
        /// Same as ResetStatistics but over all groups, again returning the manager's bool without
        /// logging.
        /// </summary>
        public bool ResetAllStatistics(ref StatScanner Scanner)
        {
            return NGStatistics.StatisticsManager.GetManager().ResetAllStatistics(ref Scanner);
        }

        /// <summary>
        /// The whole report is built in memory before the try block. A null Plugin or Statistics
        /// therefore throws to the caller before any file is touched.
        /// </summary>
        public IOReturnCodes ExportStatisticsToCSV(StatScanner Scanner, string Filename)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Properties.DorriLiaRes.ScannerStatisticsRep_Message);
            sb.AppendLine(Properties.DorriLiaRes.ScannerDetailsMode_Message + " " + Scanner.Model + "  " + Properties.DorriLiaRes.SerialNo + " " + Scanner.SerialNumber);
            sb.AppendLine(Properties.DorriLiaRes.ScannerPlugIn + Scanner.Plugin.FullName);
            sb.AppendLine(Properties.DorriLiaRes.ScannerFirmware + Scanner.FirmwareDisplayName);
            
            // The manufacture-date line is left out when DateOfManu is null or empty, so the
            // header can be one line shorter.
            if (!string.IsNullOrEmpty(Scanner.DateOfManu))
                sb.AppendLine(Properties.DorriLiaRes.DateOfManufactureSc_Message + Scanner.DateOfManu); // Date of Manufacture in statistics reports
            
            // TimeStamp comes from the StatScanner and is formatted year-first with 24-hour time.
            sb.AppendLine(Properties.DorriLiaRes.TimeStamp + Scanner.TimeStamp.ToString(@"yyyy.MM.dd HH:mm:ss"));
            sb.AppendLine();
            sb.AppendLine(Properties.DorriLiaRes.IdTitleValue);

            // Writes one row per statistic as ID, Name and DisplayValue joined by commas, in the
            // enumeration order of the Statistics dictionary.
            foreach (StatItem item in Scanner.Statistics.Values)
            {
                sb.AppendLine(item.ID + "," + item.Name + "," + item.DisplayValue);
            }

            sb.AppendLine();
            // The printed date is the local time at export, so it differs from the statistics time
            // stamp above.
            sb.AppendLine(Properties.DorriLiaRes.PrintedDate + DateTime.Now.ToString(@"yyyy.MM.dd HH:mm:ss"));
            try 
            {
                // An existing file is deleted first. If the following write fails, the earlier
                // report is already gone.
                if (File.Exists(Filename))
                {
                    logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Filename + Properties.DorriLiaRes.FileExists);
                    File.Delete(Filename);
                }
                // Encoding.UTF8 makes File.WriteAllText emit a byte-order mark at the start of the
                // file.
                File.WriteAllText(Filename, sb.ToString(), System.Text.Encoding.UTF8);
                logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.WriteAllTextinFile);
            }
            catch (Exception ex)
            {

                // Maps exception types to return codes: access denied becomes
                // RW_PERMISSION_DENIED, and a missing directory, unsupported path format or
                // overlong path becomes INVALID_FILE_NAME.
                if (ex is UnauthorizedAccessException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.Exception +
                        Properties.DorriLiaRes.Colon + ex.Message + IOReturnCodes.RW_PERMISSION_DENIED);
                    return IOReturnCodes.RW_PERMISSION_DENIED;
                }
                else if (ex is DirectoryNotFoundException || ex is NotSupportedException || ex is PathTooLongException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.Exception +
                        Properties.DorriLiaRes.Colon + ex.Message + IOReturnCodes.INVALID_FILE_NAME);
                    return IOReturnCodes.INVALID_FILE_NAME;
                }
                else if (ex is IOException)
                {
                    // IOExceptions are told apart by lowercasing the message and searching it for
                    // resource-string fragments. The outcome therefore depends on both the message
                    // text and the resource values.
                    if (ex.Message.ToLower().Contains(Properties.DorriLiaRes.UsedByAnotherProcess_Message))
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                            ex.Message + IOReturnCodes.USED_BY_ANOTHER_PROCESS);
                        return IOReturnCodes.USED_BY_ANOTHER_PROCESS;
                    }
                    else if (ex.Message.ToLower().Contains(Properties.DorriLiaRes.NotEnoughSpace))
                    {
                        // For a full disk, any partly written file is deleted, a failure of that
                        // delete is ignored, and FILE_PARTIALLY_SAVED is returned.
                        if (File.Exists(Filename))
                        {
                            try
                            {
                                File.Delete(Filename);
                                logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Filename + Properties.DorriLiaRes.FileDeleted);
                            }
                            catch(Exception) { }
                            logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.FileExists);
                        }
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message +
                            IOReturnCodes.FILE_PARTIALLY_SAVED);
                        return IOReturnCodes.FILE_PARTIALLY_SAVED;
                    }
                }
                // Reached by any exception not matched above, including an IOException that
                // matches neither message fragment.
                logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message +
                    IOReturnCodes.INVALID_FILE_NAME + ex.Message);
                return IOReturnCodes.INVALID_FILE_NAME;
            }

            logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.ExportStatisticsToCSV) + IOReturnCodes.SUCCESS);

            return IOReturnCodes.SUCCESS;
        }

        public void GetSlowestDecodeImage(ref StatScanner statScanner, string statid)
        {
            StatManager.GetSlowestDecodeImage(ref statScanner, statid);
        }

        public void CleanTempImages()
        {
            StatManager.CleanImages();
        }

        /// <summary>
        /// Runs in steps, each needing the one before it to succeed: build the XML in memory, check
        /// the target with GetFileStatus, write the file, add the self-hash, then store the path on
        /// the StatScanner and in the recent-file list.
        /// </summary>
        public IOReturnCodes SaveScannerStatistics(StatScanner Scanner, string Filename)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                // With XmlResolver set to null, the document does not resolve external resources.
                xdoc.XmlResolver = null;

                XmlDeclaration xdec = xdoc.CreateXmlDeclaration("1.0", null, null);
                xdoc.AppendChild(xdec);
                // The root element holds two children: a metadata element with the scanner details
                // and an attrib_list element with one attribute element per statistic.
                XmlElement root = xdoc.CreateElement("scanner-statistics");
                xdoc.AppendChild(root);

                XmlElement meta = xdoc.CreateElement("metadata");
                root.AppendChild(meta);

                XmlElement plugin = xdoc.CreateElement("plug-in");
                plugin.InnerText = Scanner.Plugin.FullNameEx;

                XmlElement model = xdoc.CreateElement("model");
                model.InnerText = Scanner.Model;

                XmlElement serialnumber = xdoc.CreateElement("serial-number");
                serialnumber.InnerText = Scanner.SerialNumber;

                XmlElement firmware = xdoc.CreateElement("firmware");
                firmware.InnerText = Scanner.Firmware;

                XmlElement configname = xdoc.CreateElement("config-name");
                configname.InnerText = Scanner.ConfigName;

                XmlElement dateofmanu = xdoc.CreateElement("date-of-manu");
                dateofmanu.InnerText = Scanner.DateOfManu;

                XmlElement timestamp = xdoc.CreateElement("time-stamp");
                // Uses a fixed day/month/year format with the invariant culture, so the stored
                // text does not change with the machine's locale. This differs from the year-first
                // format in the CSV report.
                timestamp.InnerText = Scanner.TimeStamp.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

                XmlElement notes = xdoc.CreateElement("notes");
                notes.InnerText = Scanner.Notes;

                // Fixes the order of the metadata children in the file.
                meta.AppendChild(plugin);
                meta.AppendChild(model);
                meta.AppendChild(serialnumber);
                meta.AppendChild(firmware);
                meta.AppendChild(configname);
                meta.AppendChild(dateofmanu);
                meta.AppendChild(timestamp);
                meta.AppendChild(notes);

                XmlElement attribs = xdoc.CreateElement("attrib_list");
                root.AppendChild(attribs);

                foreach (StatItem item in Scanner.Statistics.Values)
                {
                    XmlElement attrib = xdoc.CreateElement("attribute");

                    XmlElement id = xdoc.CreateElement("id");
                    id.InnerText = item.ID;

                    XmlElement type = xdoc.CreateElement("datatype");
                    XmlElement value = xdoc.CreateElement("value");

                    // Items of type FVERSION, PRTNUM, SCLK or DATE are saved with datatype S and
                    // their display text. Every other type gets D and its CurrentValue.
                    if ((item.DataType == StatDataTypes.FVERSION)
                        || (item.DataType == StatDataTypes.PRTNUM)
                        || (item.DataType == StatDataTypes.SCLK)
                        || (item.DataType == StatDataTypes.DATE))
                    {
                        type.InnerText = "S";
                        value.InnerText = item.DisplayValue.ToString();
                    }
                    else
                    {
                        type.InnerText = "D";
                        value.InnerText = item.CurrentValue.ToString();
                    }

                    attrib.AppendChild(id);
                    attrib.AppendChild(type);
                    attrib.AppendChild(value);

                    // An image that is still computing is also embedded if one is already present,
                    // and so is one read from a statistics file, so re-saving a file keeps it.
                    // Items with any other image state get no image node.
                    if ((item.ImageState == StatSlowestDecodeImageStates.AVAILABLE) || (item.ImageState == StatSlowestDecodeImageStates.COMPUTING) || (item.ImageState == StatSlowestDecodeImageStates.LoadedFromFile))
                    {
                        if (item.SlowestImage != null)
                        {
                            byte[] imageBuf;
                            
                            // Encodes the image as JPEG at QualityLevel 100, the highest value the
                            // encoder accepts.
                            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                            encoder.QualityLevel = 100;
                
                            using (MemoryStream stream = new MemoryStream())
                            {
                                encoder.Frames.Add(BitmapFrame.Create(item.SlowestImage));
                                encoder.Save(stream);
                                imageBuf = stream.ToArray();
                                stream.Close();
                            }
                            
                            // A slowest-decode-image node is added only when encoding produced
                            // bytes. It holds them as one Base64 line with no breaks, as
                            // Base64FormattingOptions.None specifies.
                            if (imageBuf.Any())
                            {
                                string strdata = Convert.ToBase64String(imageBuf, Base64FormattingOptions.None);
                                if (!string.IsNullOrEmpty(strdata))
                                {
                                    XmlElement imageNode = xdoc.CreateElement("slowest-decode-image");
                                    imageNode.InnerText = strdata;
                                    attrib.AppendChild(imageNode);
                                }
                            }
                        }
                    }

                    attribs.AppendChild(attrib);   
                }

                // The size estimate is the serialized length times 1.2; for example, 10,000
                // characters give 12,000. The margin matters because the indented UTF-8 file can
                // be larger than the OuterXml character count. Any status other than SUCCESS is
                // returned before the file is touched.
                IOReturnCodes fStatus = GetFileStatus(Filename, true, xdoc.OuterXml.Length * 1.2);

                if (fStatus != IOReturnCodes.SUCCESS)
                    return fStatus;

                try
                {
                    // Deletes an existing file first, so a failure during the write leaves no
                    // earlier version behind.
                    if (File.Exists(Filename))
                    {
                        File.Delete(Filename);
                        logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Filename + Properties.DorriLiaRes.FileDeleted);
                    }
                    // Writes the document indented and UTF-8 encoded. Flush and Close finish the
                    // file before the self-hash step works on it.
                    XmlTextWriter xtw = new XmlTextWriter(Filename, System.Text.Encoding.UTF8);
                    xtw.Formatting = Formatting.Indented;
                    xdoc.Save(xtw);
                    xtw.Flush();
                    xtw.Close();
                    xtw = null;
                }
                catch (Exception ex)
                {
                    // Uses the same exception-to-code mapping as ExportStatisticsToCSV, including
                    // deleting a partly written file when the disk is full.
                    if (ex is UnauthorizedAccessException)
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception +
                            Properties.DorriLiaRes.Colon + ex.Message + IOReturnCodes.RW_PERMISSION_DENIED);
                        return IOReturnCodes.RW_PERMISSION_DENIED;
                    }
                    else if (ex is DirectoryNotFoundException || ex is NotSupportedException || ex is PathTooLongException)
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception
                            + Properties.DorriLiaRes.Colon + ex.Message + IOReturnCodes.INVALID_FILE_NAME);
                        return IOReturnCodes.INVALID_FILE_NAME;
                    }
                    else if (ex is IOException)
                    {
                        if (ex.Message.ToLower().Contains(Properties.DorriLiaRes.UsedByAnotherProcess_Message))
                        {
                            logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                ex.Message + IOReturnCodes.USED_BY_ANOTHER_PROCESS);
                            return IOReturnCodes.USED_BY_ANOTHER_PROCESS;
                        }
                        else if (ex.Message.ToLower().Contains(Properties.DorriLiaRes.NotEnoughSpace))
                        {
                            if (File.Exists(Filename))
                            {
                                try
                                {
                                    File.Delete(Filename);
                                    logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Filename + Properties.DorriLiaRes.FileDeleted);
                                }
                                catch (Exception) { }
                                logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.FileExists);
                            }
                            logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                ex.Message + IOReturnCodes.FILE_PARTIALLY_SAVED);
                            return IOReturnCodes.FILE_PARTIALLY_SAVED;
                        }
                    }
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message + IOReturnCodes.INVALID_FILE_NAME);

                    return IOReturnCodes.INVALID_FILE_NAME;
                }

                // Adds the self-hash to the finished file. If that fails, ADD_HASH is returned,
                // and the written file stays on disk while Scanner.Filename and the recent-file
                // list are left unchanged.
                if(!GarnoBex.Validator.AddSelfHash(Filename)) {
                  logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + IOReturnCodes.ADD_HASH);
                  return IOReturnCodes.ADD_HASH;
                }

                // The path is stored on the StatScanner only after both the write and the hash
                // step have succeeded.
                Scanner.Filename = Filename;

                try
                {
                    // The recent-file entry takes the config name, the literal "000", the plug-in
                    // family and the file's last access time. A failure here is only logged, and
                    // SUCCESS is still returned.
                    Resources.UpdateRecentFileList(new FileItem(FileTypes.STATISTICS, Scanner.ConfigName, "000", Filename, Scanner.Plugin.Family, File.GetLastAccessTime(Filename)));
                    logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.UpdateRecentFileList);
                }
                catch(Exception ex)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                }

                logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + IOReturnCodes.SUCCESS);
                return IOReturnCodes.SUCCESS;
            }
            catch (Exception ex)
            {
                // Any exception escaping the inner blocks is reported as ADD_HASH. This includes
                // failures while building the XML or encoding an image, before any file was
                // written.
                logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.SaveScannerStatistics) + Properties.DorriLiaRes.Exception +
                    Properties.DorriLiaRes.Colon + ex.Message + IOReturnCodes.ADD_HASH); 
                return IOReturnCodes.ADD_HASH;
            }
        }
        #endregion
    }
  //V5.1 - End
}
