namespace VeltaVan
{
    /// <summary>A scanner's response to a request, filled in as the request runs.</summary>
    public class ScannerResponse : IScannerResponse
    {
        private IScanner scanner;
        private string response;
        /// <summary>
        /// Stays Default until SetStatus is called.
        /// </summary>
        private ResponseStatusValues status = ResponseStatusValues.Default;

        public ScannerResponse(IScanner scanner)
        {
            this.scanner = scanner;
        }

        public IScanner Scanner { get { return scanner; } }

        public string Response { get { return response; } }

        public ResponseStatusValues Status { get { return status; } }

        /// <summary>
        /// The setters are internal, so only this assembly fills the response in.
        /// </summary>
        internal void SetResponse(string response)
        {
            this.response = response;
        }

        internal void SetStatus(ResponseStatusValues status)
        {
            this.status = status;
        }
    }
}
