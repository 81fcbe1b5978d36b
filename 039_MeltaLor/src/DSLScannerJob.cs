/*
 * Carries the inputs and outcome of one scanner job, including its error type and flag, target
 * scanners, firmware bundle, plugin objects, configuration file and per-key job order. The
 * constructor creates the two scanner lists, stamps an ID and turns hot-swap mode off. Every other
 * property keeps its default until set.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    public class DSLScannerJob
    {
        private GlobalEnumerations.DSLScannerJobErrorTypes errorType;

        /// <summary>
        /// This flag is stored separately and is not derived from ErrorType.
        /// </summary>
        private bool isError;


        public DSLScannerJob(GlobalEnumerations.DSLScannerJobErrorTypes ErrorType)
        {
            errorType = ErrorType;
            PartialSelectedCradles = new List<ScannerEx>();
            // The ID is the local clock's tick count at construction, so two jobs created within
            // the same tick share an ID. The private setter fixes it afterwards.
            ID = DateTime.Now.Ticks;
            TargetScannerList = new List<ScannerEx>();
            HotSwapMode = false;
        }

        public List<ScannerEx> TargetScannerList { get; set; }
        public FirmwareUpdateItem FirmwareUpgradeBundle { get; set; }

        public GlobalEnumerations.DSLScannerJobErrorTypes ErrorType
        {
            get { return errorType; }
            set { errorType = value; }
        }

        public bool IsError
        {
            get { return isError; }
            set { isError = value; }
        }

        public RSMScanner RSMScannerObject { get; set; }
        public ScannerPlugIn ScannerPlugInObject { get; set; }
        public ScannerPlugInVersion ScannerPlugInVersionObject { get; set; }
        public bool IsMultipleScanners { get; set; }

        #region Missing Details

        public Exception ExceptionObject { get; set; }
        public Scanner ScannerObject { get; set; }
        public bool SomeBTScannersSelected { get; set; }
        public List<ScannerEx> PartialSelectedCradles { get; set; }        

        #endregion

        public string ConfigFilename { get; set; }

        public ScannerPlugInVersion FWPlugin { get; set; }

        public long ID { get; private set; }
        public bool LoadToAllChildren { get; set; }

        /// <summary>
        /// Unlike the two scanner lists, JobOrder is not created by the constructor and stays null
        /// until assigned.
        /// </summary>
        public Dictionary<int, List<ScannerEx>> JobOrder { get; set; }

        public bool ConfigSetAsCustomDefaults { get; set; }

        public bool HotSwapMode { get; set; } 
    }
}
