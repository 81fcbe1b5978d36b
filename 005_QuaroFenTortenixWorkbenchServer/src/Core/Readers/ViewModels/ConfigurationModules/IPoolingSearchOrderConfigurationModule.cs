/*
 * Configuration module exposing one read-write PollingSearchOrder value for the reader.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

public interface IPoolingSearchOrderConfigurationModule : IConfigurationModule
{
    PollingSearchOrder PollingSearchOrder { get; set; }
}
