/*
 * ISO 15693 card module holding only a nullable enable flag.
 */
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

public interface IIso15693ConfigurationModule : IConfigurationModule
{
    bool? IsIso15693Enabled { get; set; }
}
