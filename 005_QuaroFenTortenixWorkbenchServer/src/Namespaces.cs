// Namespaces that files import but that hold no types of their own (an empty namespace of another
// assembly can't be imported, so they are declared here for this assembly).
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.FelicaConfiguration { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.Iso14443AConfiguration { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.Iso4443BConfiguration { }
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Resources { }
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.Logic.Providers { }
