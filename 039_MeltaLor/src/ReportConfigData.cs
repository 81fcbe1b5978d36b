/*
 * Collects what a data view needs to show one session: scanner and update counts, session start
 * and end, filter, errors, mode and report type, plus two item lists. DataViewScanItem mixes data
 * results and images, told apart by ItemType, where 0 marks a data entry and 1 an image; the
 * clearing methods filter that list in place, so any other holder of the same list sees the
 * change. ReportScanItem is separate and none of the clearing methods touch it.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// Stores uploaded data to data/logs to be viewed in data view
    /// </summary>
    public class ReportConfigData
    {
        private List<object> reportScanItem = new List<object>();
        private List<DataViewInfo> dataViewScanItem = new List<DataViewInfo>();
        private int scannerTotal = 0;
        private int updateSuccessTotal = 0;
        private int updateFailTotal = 0;
        private string filter;
        private string sessionStart;
        private string sessionEnd;
        private System.DateTime sessionStartDate;
        private System.DateTime sessionEndDate;
        private string errors;
        private ScannerEx scannerObj = null;
        private GlobalEnumerations.DataViewReportTypes reportType = GlobalEnumerations.DataViewReportTypes.DATA;
        private string mode;
        private int totalScans = 0;
        private bool displaySpecialChars = false;

        /// <summary>
        /// Counts are plain stored values; nothing here checks them or derives them from the lists.
        /// </summary>
        public int ScannerTotal
        {
            set { scannerTotal = value; }
            get { return scannerTotal; }
        }

        public int UpdateSuccessTotal
        {
            set { updateSuccessTotal = value; }
            get { return updateSuccessTotal; }
        }

        public int UpdateFailTotal
        {
            set { updateFailTotal = value; }
            get { return updateFailTotal; }
        }

        public string Filter
        {
            set { filter = value; }
            get { return filter; }
        }

        public string SessionStart
        {
            set { sessionStart = value; }
            get { return sessionStart; }
        }

        public string SessionEnd
        {
            set { sessionEnd = value; }
            get { return sessionEnd; }
        }

        public System.DateTime SessionStartDate
        {
            set { sessionStartDate = value; }
            get { return sessionStartDate; }
        }

        public System.DateTime SessionEndDate
        {
            set { sessionEndDate = value; }
            get { return sessionEndDate; }
        }

        public string Errors
        {
            set { errors = value; }
            get { return errors; }
        }

        public List<object> ReportScanItem
        {
            set { reportScanItem = value; }
            get { return reportScanItem; }
        }

        /// <summary>
        /// Runs two filters in sequence: ClearScanItems keeps only images, then ClearImageScanItems
        /// keeps only data entries, so the list ends empty. Example: items typed 0,1,1,0 become 1,1
        /// and then nothing.
        /// </summary>
        public void ClearAll()
        {
            this.ClearScanItems();
            this.ClearImageScanItems();
        }

        // New data list to allow mixed image/flush/results sequence
        public List<DataViewInfo> DataViewScanItem
        {
            // Replacing the list means later clearing calls filter the new list, not the old one.
            set { dataViewScanItem = value; }
            get { return dataViewScanItem; }
        }
        /// <summary>
        /// Keeps only entries whose ItemType is 0, preserving their order; images and any other
        /// type are dropped. Matches are copied to a temporary list first, then the original list
        /// is cleared and refilled, so its identity is kept.
        /// </summary>
        public void ClearImageScanItems()
        {
            try
            {
                List<DataViewInfo> tmpList = new List<DataViewInfo>();
                for (int i = 0; i < dataViewScanItem.Count; i++)
                {
                    if (dataViewScanItem[i].ItemType == 0) // keep dataset
                    {
                        tmpList.Add(dataViewScanItem[i]);
                    }
                }
                dataViewScanItem.Clear();
                dataViewScanItem.AddRange(tmpList);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Finds the first image whose Guid matches and removes it, then returns at once, so a
        /// duplicate Guid leaves later copies in place. Data entries are never removed, even if
        /// they carry that Guid. Exceptions are swallowed.
        /// </summary>
        public void DeleteImageItem(System.Guid imgGuid)
        {
            try
            {
                List<DataViewInfo> tmpList = new List<DataViewInfo>();
                for (int i = 0; i < dataViewScanItem.Count; i++)
                {
                    if (dataViewScanItem[i].ItemType == 1)  //IMAGE!!!
                    {
                        if (dataViewScanItem[i].ImageGuid.ToString() == imgGuid.ToString())
                        {
                           // remove this one and leave...
                            dataViewScanItem.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Keeps only entries whose ItemType is 1, in their original order, and drops data entries
        /// and any other type; like ClearImageScanItems it works in place and swallows exceptions.
        /// </summary>
        public void ClearScanItems()
        {
            try
            {
                // copy the image items
                List<DataViewInfo> tmpList = new List<DataViewInfo>();
                for (int i = 0; i < dataViewScanItem.Count; i++)
                {
                    if (dataViewScanItem[i].ItemType == 1) // keep image
                    {
                        tmpList.Add(dataViewScanItem[i]);
                    }
                }
                dataViewScanItem.Clear();
                dataViewScanItem.AddRange(tmpList);
            }
            catch (System.Exception)
            {
            }
        }

        public ScannerEx DataViewScannerObj
        {
            set { scannerObj = value; }
            get { return scannerObj; }
        }

        public string Mode
        {
            set { mode = value; }
            get { return mode; }
        }

        public int TotalScans
        {
            set { totalScans = value; }
            get { return totalScans; }
        }

        public GlobalEnumerations.DataViewReportTypes ReportType
        {
            set { reportType = value; }
            get { return reportType; }
        }

        public bool DisplaySpecialChars
        {
            set { displaySpecialChars = value; }
            get { return displaySpecialChars; }
        }
    }
}
