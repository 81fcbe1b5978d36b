namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5022 reader model as a whole: the card technologies and the polling
    /// search order that OK5022ReaderModel forwards.
    /// </summary>
    public interface IOK5022ReaderConfigurationCapabilities : IiClassCardConfigurationCapabilities, IFelicaCardConfigurationCapabilities,
        IIso14443ACardConfigurationCapabilities, IIso14443BCardConfigurationCapabilities, IIso15693CardConfigurationCapabilities,
        IPoolingSearchOrderConfigurationCapabilities
    {
    }
}
