namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

/// <summary>
/// Common type of the card-technology configuration modules.
/// </summary>
public interface IConfigurationModule
{
}
