namespace VeltaVan
{
    /// <summary>A query of scanner attributes: the scanner and the attribute list to read.</summary>
    public class ScannerQuery : IScannerQuery
    {
        private IScanner scanner;
        private string query;

        public ScannerQuery(IScanner scanner)
        {
            this.scanner = scanner;
        }

        public IScanner Scanner { get { return scanner; } }

        public string Query { get { return query; } }

        public void SetQuery(string query)
        {
            this.query = query;
        }
    }
}
