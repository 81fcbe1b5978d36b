using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs
{
    /// <summary>
    /// One named reader together with the command set of its platform.
    /// </summary>
    internal interface IReaderApi : ICommunicationAPI
    {
        string ReaderName { get; }

        IRequestsFactory RequestsFactory { get; }
    }
}
