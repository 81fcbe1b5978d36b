using System;
using System.Collections.Generic;
using SPCITrans;
using MeltaLor;

namespace NGScannerCommunication
{
    public partial class SPCIControl
    {
        /// <summary>
        /// Single instance object
        /// </summary>
        private static SPCIControl instance;

        /// <summary>
        /// SpciTrans object
        /// </summary>
        private SpciTrans spciTrans;

        /// <summary>
        /// Context collection
        /// </summary>
        private Dictionary<SPCIScanner, SerialCommContext> contextCollection;

        /// <summary>
        /// Async call data collection
        /// </summary>
        private Dictionary<SPCIScanner, SPCIAsyncCallData> asyncCallDataCollection;
    }
}
