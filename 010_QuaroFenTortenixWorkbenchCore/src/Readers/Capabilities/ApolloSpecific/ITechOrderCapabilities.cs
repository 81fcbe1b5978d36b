/*
 * Reads or sets the enhanced polling flag and the reader's TechOrderSequence.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface ITechOrderCapabilities : IReaderCapabilities
    {
        bool GetEnhancedPollingEnable();

        void SetEnhancedPollingEnable(bool value);

        TechOrderSequence GetTechOrder();

        void SetTechOrder(TechOrderSequence techOrder);
    }
}
