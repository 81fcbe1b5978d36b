/*
 * Holds the progress of one firmware download to one scanner. The scanner and async call state are
 * fixed at construction, while block counts, component count and sizes, a stage value and a
 * response status are set by callers as the download moves on. Clone gives a separate object with
 * the same values, and ToString formats them for logging.
 */
using System;

namespace VeltaVan
{
    /// <summary>
    /// FirmwareUpdateState class
    /// </summary>
    internal class FirmwareUpdateState : ICloneable
    {
        private IScanner scanner;
        private AsyncCallState callState;
        private int totalBlocks;
        private int compCount;
        private int[] compSizes = new int[255];
        private FirmwareUpdateStateValues state;
        private int downloadedBlocks;
        private ResponseStatusValues status;

        /// <summary>
        /// FirmwareUpdateState class constructor
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="callState"></param>
        public FirmwareUpdateState(IScanner scanner, AsyncCallState callState)
        {
            this.scanner = scanner;
            this.callState = callState;
            // Every new state, including one built inside Clone, starts at Initial; Clone then
            // overwrites it with the source stage.
            State = FirmwareUpdateStateValues.Initial;
        }

        public object Clone()
        {
            FirmwareUpdateState newState = new FirmwareUpdateState(scanner, callState);
            newState.TotalBlocks = TotalBlocks;
            newState.DownloadedBlocks = DownloadedBlocks;
            newState.State = State;
            // The array is assigned by reference, so the clone and the original share one
            // compSizes array and a write through either CompSizes shows in both.
            newState.compSizes = compSizes;
            newState.CompCount = CompCount;
            newState.Status = Status;
            
            return newState;
        }

        public IScanner Scanner
        {
            get { return scanner; }
        }

        public AsyncCallState CallState
        {
            get { return callState; }
        }

        public int TotalBlocks
        {
            get { return totalBlocks; }
            set { totalBlocks = value; }
        }

        public int DownloadedBlocks
        {
            get { return downloadedBlocks; }
            set { downloadedBlocks = value; }
        }

        public FirmwareUpdateStateValues State
        {
            get { return state; }
            set { state = value; }
        }

        public int[] CompSizes
        {
            get { return compSizes; }
        }

        public int CompCount
        {
            get { return compCount; }
            set { compCount = value; }
        }

        public ResponseStatusValues Status
        {
            get { return status; }
            set { status = value; }
        }


        public override string ToString()
        {
            // Arguments are indexed out of order: {0} is the serial number, {1} the model, {4} the
            // stage and {5} the status. For model M and serial S at stage Initial, the text starts
            // "State: Initial, Status: ..., Scanner model:M, s/n:S".
            return string.Format("FirmwareUpdateState = State: {4}, Status: {5}, Scanner model:{1}, s/n:{0}, totalBlocks:{2}, downloadedBlocks:{3}",
                                            scanner.SerialNumber, scanner.Model, totalBlocks, downloadedBlocks, state, status);
        }
        
    }
}
