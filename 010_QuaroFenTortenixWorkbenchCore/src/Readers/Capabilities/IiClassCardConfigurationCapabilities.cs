/*
 * Toggles iCLASS 15693 reading. Its casing differs from IiClass15693CardCapabilities, so the
 * members stay distinct.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IiClassCardConfigurationCapabilities : IReaderCapabilities
    {
        bool GetiCLASS15693Enable();

        void SetiCLASS15693Enable(bool value);
    }
}
