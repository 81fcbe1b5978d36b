namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

/// <summary>
/// OK5022 reader; its card-technology settings come through the configuration module interfaces.
/// </summary>
public interface IOk5022ReaderViewModel : ICommonAviatorContactlessReaderViewModel
{
}
