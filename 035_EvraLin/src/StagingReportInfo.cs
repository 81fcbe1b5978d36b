/*
 * Plain data holders. StagingReportInfo carries the session dates, titles, error text and the list
 * of entries for the staging report. ScannerStagingInfo is one entry, whose model, serial,
 * manufacture date and timestamp drive the report's sorting and grouping.
 */
using System;
using System.Collections;

namespace EvraLin
{
    public class StagingReportInfo
    {
        const int MAX_SCANNERS = 1000;
        const int MAX_TITLES = 10;

        public int ScannerTotal;
        public int UpdateSuccessTotal;
        public int UpdateFailTotal;
        public string Filter;
        public string SessionStart;
        public string SessionEnd;
        public DateTime SessionStartDate;
        public DateTime SessionEndDate;
        public string[] SubTitle = new string[MAX_TITLES];
        public string[] GroupTitle = new string[MAX_TITLES];
        public string[] LineTitle = new string[MAX_TITLES];
        public string errors;
        public int scannerCnt = 0;
        /// <summary>
        /// An untyped list; the report casts every element to ScannerStagingInfo.
        /// </summary>
        public System.Collections.ArrayList StagingScannerList = new System.Collections.ArrayList();
    }

    public class ScannerStagingInfo
    {
        public string scannerFamily;
        public string modelNumber;
        public string serialNumber;
        public string DateofManufacture;
        public DateTime MfgDate;
        public string TimeStamp;
        public DateTime DateTimeStamp;
        public string FirmwareVersion;
        public string DateofEProg;
        public string ConfigFileName;
        public string ConfigFileVersion;
        public string Status;
        public string HostName;
        public string Activity;
   }

}
