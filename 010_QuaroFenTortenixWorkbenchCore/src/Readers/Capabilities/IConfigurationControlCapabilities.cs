namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Controls when written settings take effect on the reader and resets them to factory
    /// defaults.
    /// </summary>
    public interface IConfigurationControlCapabilities : IReaderCapabilities
    {
        /// <summary>
        /// Apply settings to the reader.
        /// </summary>
        /// <param name="reboot">Optional parameter: If you need to set multiple settings on the reader it is recommended to only reboot the reader after last setting.</param>
        void ApplySettings(bool reboot = true);

        /// <summary>
        /// Function to reboot properly the reader.
        /// </summary>
        void RebootDevice();

        /// <summary>
        /// Restore factory default values will restore all the configurable settings to their factory default values.
        /// </summary>
        void RestoreFactoryDefaults();
    }
}
