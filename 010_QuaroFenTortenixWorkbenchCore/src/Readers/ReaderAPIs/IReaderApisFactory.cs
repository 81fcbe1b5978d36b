using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    /// <summary>
    /// Creates the reader API of a platform for one named reader.
    /// </summary>
    internal interface IReaderApisFactory
    {
        IReaderApi CreateApolloReaderApi(string readerName, ICommunicationProvider communicationProvider);

        IReaderApi CreateAviatorReaderApi(string readerName, ICommunicationProvider communicationProvider);
    }
}
