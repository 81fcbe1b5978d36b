/*
 * ISO 14443 type B module: a nullable enable flag and receive and transmit baud rates, typed
 * Iso14443BaudRates like the type A module.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.Iso4443BConfiguration;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

public interface IIso14443BConfigurationModule : IConfigurationModule
{
    bool? IsIso14443BEnabled { get; set; }
    Iso14443BaudRates Iso14443BRxTxBaudRates { get; set; }
}
