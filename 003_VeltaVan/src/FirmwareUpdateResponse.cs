/*
 * Read-only record of one firmware-update response for a scanner: its update state, its response
 * status and a block count. Nothing can change after construction.
 */
namespace VeltaVan
{
    /// <summary>
    /// Response for updating the firmware
    /// </summary>
    internal class FirmwareUpdateResponse : IFirmwareUpdateResponse
    {
        #region Private Fields
        private IScanner scanner;
        private FirmwareUpdateStateValues state;
        private ResponseStatusValues status;
        private int blockCount;
        #endregion

        #region Constructors
        public FirmwareUpdateResponse(IScanner scanner, FirmwareUpdateStateValues state, ResponseStatusValues status, int blockCount)
        {
            this.scanner = scanner;
            this.state = state;
            this.status = status;
            this.blockCount = blockCount;
        }

        /// <summary>
        /// Passes -1 as blockCount, so a BlockCount of -1 marks a response that was built without a
        /// count.
        /// </summary>
        public FirmwareUpdateResponse(IScanner scanner, FirmwareUpdateStateValues state, ResponseStatusValues status)
            : this(scanner, state, status, -1) { }
        #endregion


        #region Public Properties
        public IScanner Scanner { get { return scanner; } }

        public FirmwareUpdateStateValues State { get { return state; } }

        public ResponseStatusValues Status { get { return status; } }

        public int BlockCount { get { return blockCount; } }
        #endregion
    }
}
