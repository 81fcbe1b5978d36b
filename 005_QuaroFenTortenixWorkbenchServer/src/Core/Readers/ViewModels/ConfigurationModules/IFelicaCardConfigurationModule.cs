/*
 * FeliCa card module: an enable flag typed bool?, so it has three states including null, plus the
 * receive and transmit baud rates.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.FelicaConfiguration;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

public interface IFelicaCardConfigurationModule : IConfigurationModule
{
    bool? IsFelicaEnabled { get; set; }
    FelicaBaudRates FelicaRxTxBaudRates { get; set; }
}
