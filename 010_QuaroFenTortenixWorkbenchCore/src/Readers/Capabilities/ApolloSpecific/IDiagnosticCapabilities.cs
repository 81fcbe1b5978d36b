/*
 * Reports which BoardType the reader has and how many antennas it carries, as one byte.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IDiagnosticCapabilities : IReaderCapabilities
    {
        BoardType GetBoardType();

        byte GetNumberOfAntennas();
    }
}
