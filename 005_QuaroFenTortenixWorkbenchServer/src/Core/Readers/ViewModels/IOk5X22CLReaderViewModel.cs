namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

/// <summary>
/// OK5x22 contactless reader; its card-technology settings come through the configuration module
/// interfaces.
/// </summary>
public interface IOk5X22CLReaderViewModel : ICommonAviatorContactlessReaderViewModel
{
}
