namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
    /// <summary>
    /// Step of an update that progress is reported for.
    /// </summary>
    public enum UpdatePhase
    {
        CoreFirmware,
        CoreFirmwareFlash,
        BleFirmware,
        BleFirmwareFlash,
        Configuration,
        CustomCommands,
        SEProcessorLoader,
        SEProcessorFirmware,
        SEProcessorAssemblies
    }
}
