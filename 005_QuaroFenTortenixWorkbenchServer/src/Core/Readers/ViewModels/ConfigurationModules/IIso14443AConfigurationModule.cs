/*
 * ISO 14443 type A module: a nullable enable flag, MIFARE emulation and key cache switches, and
 * receive and transmit baud rates typed Iso14443BaudRates, the same type the type B module uses.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.Iso14443AConfiguration;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

public interface IIso14443AConfigurationModule : IConfigurationModule
{
    bool? IsIso14443AEnabled { get; set; }
    bool IsMifareEmulationEnabled { get; set; }
    bool IsMifareKeyCacheEnabled { get; set; }
    Iso14443BaudRates Iso14443ARxTxBaudRates { get; set; }
}
