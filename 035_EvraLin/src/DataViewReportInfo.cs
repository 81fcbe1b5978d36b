using System.Windows;

using System.Windows.Documents;

using System.IO.Packaging;
using System.Windows.Xps.Packaging;



using System.Windows.Controls;


using MeltaLor;
using NGSynapseCodec;
using System.Collections.Generic;

namespace EvraLin
{
    /// <summary>
	/// Data shown in a data view report. 
	/// </summary>
    public class DataViewReportInfo
    {
        #region - Defines -

        /// <summary>
        /// Sets the length of the title arrays below. At most this many subtitles, group titles and
        /// line titles can be stored.
        /// </summary>
        const int MAX_TITLES = 10;                 // Maximum titles for data view report

        #endregion - Defines -

        #region - Public variables -

        public string Filter;                   // Filter for the raw data
        public string ScannerFamily;            // Scanner family name
        public string ModelNumber;              // Scanner model number
        public string SerialNumber;             // Scanner serial number
        public string FirmwareVersion;          // Firmware version in the scanner
        public string ConfigName;               // Current scanner configuratio name
        public string PlugInName;               // Current Data Pipeline (pdf417.str, matrix.str etc. )
        public string SessionStart;             // From scanner - Session start time ie "Session started 10-08-2010 12:41:57 GMT".

        public MeltaLor.GlobalEnumerations.DataViewReportTypes ReportType;            // Data view report type

        public string Mode;						// Data View Mode
        public int TotalScans;                  // Total # of scans
        /// <summary>
        /// When this is false, characters below ASCII 32 are shown as the replacement string
        /// instead of as characters.
        /// </summary>
        public bool DisplaySpecialChars;        // If the ASCII < 32 will be displayed as a char or "All special chars" will be replaced with "```".
        /// <summary>
        /// The title arrays are created once at this fixed size, and any entry left unset stays
        /// null.
        /// </summary>
        public string[] SubTitle = new string[MAX_TITLES];        // Subtitle ie. Data	 
		public string[] GroupTitle = new string[MAX_TITLES];      // Group title ie "Group Count: 6"
        public string[] LineTitle = new string[MAX_TITLES];       // Line Title with total Count ie "12345576  Count: 1"

        /// <summary>
        /// Holds the scanned data items for the report. The list starts empty, never null.
        /// </summary>
        public List<DataViewInfo> DataVieItemList = new List<DataViewInfo>();

        #endregion - Public variables -
    }

}
