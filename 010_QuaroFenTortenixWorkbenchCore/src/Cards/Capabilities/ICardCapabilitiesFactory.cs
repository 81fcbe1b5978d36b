using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities
{
    /// <summary>
    /// Builds card capabilities that talk through the API of the reader holding the card.
    /// </summary>
    internal interface ICardCapabilitiesFactory
    {
        ICardIdentificationCapabilities CreateCardIdentificationCapabilities(IReaderApi readerApi);

        IPhysicalAccessControlBitsCapabilities CreatePhysicalAccessControlBitsCapabilities(IReaderApi readerApi);
    }
}
