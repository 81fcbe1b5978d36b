using SPCITrans;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// SPCI Async Call Member Data
    /// </summary>
    internal class SPCIAsyncCallData
    {
        // User state object that will be passed as it is to the event handlers.
        private object userState;

        // Scanner for which this operation is getting performed.
        private SPCIScanner scanner;

        // Configuration filepath
        private string configFilepath;

        // Configuration string
        private string configString;

        // Parameter group size
        private int groupSize;

        // Whether to group by type or size
        private bool groupByType;

        // Whether parameters are persistent or non-persistent
        private bool isPersistent;

        /// <summary>
        /// UserState property
        /// </summary>
        internal object UserState
        {
            get { return this.userState; }
        }

        /// <summary>
        /// Scanner property
        /// </summary>
        internal SPCIScanner Scanner
        {
            get { return this.scanner; }
        }

        /// <summary>
        /// Configuration filepath
        /// </summary>
        internal string ConfigFilepath
        {
            get { return this.configFilepath; }
        }

        /// <summary>
        /// Configuration string
        /// </summary>
        internal string ConfigString
        {
            get { return this.configString; }
        }

        /// <summary>
        /// Parameter group size
        /// </summary>
        internal int GroupSize
        {
            get { return this.groupSize; }
        }

        /// <summary>
        /// Whether we need to group by type or size
        /// </summary>
        internal bool GroupByType
        {
            get { return this.groupByType; }
        }

        /// <summary>
        /// Whether parameters are persistent or non-persistent
        /// </summary>
        internal bool IsPersistent 
        { 
            // Set after construction because no constructor takes the persistence flag; the
            // background worker reads it when it writes each group.
            get { return this.isPersistent; } 
            set { this.isPersistent = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userState">User state object</param>
        /// <param name="scanner">SPCI scanner</param>
        /// <param name="configString">Configuration string</param>
        /// <param name="configFilepath">Configuration filepath</param>
        internal SPCIAsyncCallData(object userState, SPCIScanner scanner, string configString, string configFilepath)
            : this(userState, scanner, configString, configFilepath, SPCIControl.DEFAULT_PARAM_RANGE_SIZE)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userState">User state object</param>
        /// <param name="scanner">SPCI scanner</param>
        /// <param name="configString">Configuration string</param>
        /// <param name="configFilepath">Configuration filepath</param>
        /// <param name="groupSize">Parameter group size</param>
        internal SPCIAsyncCallData(object userState, SPCIScanner scanner, string configString, string configFilepath, int groupSize)
            : this(userState, scanner, configString, configFilepath, groupSize, false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userState">User state object</param>
        /// <param name="scanner">SPCI scanner</param>
        /// <param name="configString">Configuration string</param>
        /// <param name="configFilepath">Configuration filepath</param>
        /// <param name="groupSize">Parameter group size</param>
        /// <param name="groupByType">Whether to group the parameters by type or size</param>
        internal SPCIAsyncCallData(object userState, SPCIScanner scanner, string configString, string configFilepath, int groupSize, bool groupByType)
        {
            // Stores the arguments unchanged; none is checked here, so a null scanner or a
            // non-positive group size reaches the background worker as given.
            this.userState = userState;
            this.scanner = scanner;
            this.configString = configString;
            this.configFilepath = configFilepath;
            // The worker adds this value to the starting parameter id of each range, so zero or
            // less would keep it on the same range forever.
            this.groupSize = groupSize;
            this.groupByType = groupByType;
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private SPCIAsyncCallData()
        {
        }
    }
}
