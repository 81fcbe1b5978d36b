/*
 * Holds the state for one statistics report as plain get/set pairs with no logic: the scanner it
 * covers, a WPF Visual of the data, print settings, an Expander list and a timestamp. By default,
 * the full report is printed, IsHGDataAvailable is true and the CSV save is not hidden.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Controls;

namespace MeltaLor
{
    public class StatisticsReportData
    {
        /// <summary>
        /// StatScanner is a public field rather than a property, so WPF data binding cannot target
        /// it.
        /// </summary>
        public StatScanner StatScanner;
        private Visual statData;

        public Visual StatData
        {
            get { return statData; }
            set { statData = value; }
        }   

        private string slowestDecDataforPrint="";

        public string SlowestDecDataforPrint
        {
            get { return slowestDecDataforPrint; }
            set { slowestDecDataforPrint = value; }
        }
        private bool printFullReport = true;

        public bool PrintFullReport
        {
            get { return printFullReport; }
            set { printFullReport = value; }
        }
        private bool isHGDataAvailable = true;

        public bool IsHGDataAvailable
        {
            get { return isHGDataAvailable; }
            set { isHGDataAvailable = value; }
        }
        /// <summary>
        /// The backing field is false by default, so HideCSVSave starts false.
        /// </summary>
        private bool _hideCSVOption = false;

        public bool HideCSVSave
        {
            get { return _hideCSVOption; }
            set { _hideCSVOption = value; }
        }

        private double singlePrintActualHeight = 0;

        public double SinglePrintActualHeight
        {
            get { return singlePrintActualHeight; }
            set { singlePrintActualHeight = value; }
        }
        /// <summary>
        /// The list is created at construction, so ExpList is never null unless a caller assigns
        /// null.
        /// </summary>
        List<Expander> expList = new List<Expander>();

        public List<Expander> ExpList
        {
            get { return expList; }
            set { expList = value; }
        }
        private string timeStamp;

        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
       
    }
}
