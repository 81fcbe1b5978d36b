// Namespaces that files import but that hold no types of their own.
namespace QuaroFen.Tortenix.Workbench.Core.Cards.ICC { }
namespace QuaroFen.Tortenix.Workbench.Core.Data { }
namespace QuaroFen.Tortenix.Workbench.Core.Exceptions { }
namespace QuaroFen.Tortenix.Workbench.Core.Extensions { }
namespace QuaroFen.Tortenix.Workbench.Core.Firmware { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Exceptions { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Models { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Utils { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Data { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ApolloSpecific { }
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data.Technologies { }
namespace QuaroFen.Tortenix.Workbench.Core.Readers.DataAccessObjects { }
namespace QuaroFen.Tortenix.Workbench.Core.Readers.HidCommunication.Models { }
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.Model { }
namespace QuaroFen.Tortenix.Workbench.Core.SystemServices.Loggers { }
namespace QuaroFen.Tortenix.Workbench.Core.Utilities.Extensions { }
// Imported by the server (005) alone.
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.FelicaConfiguration { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.Iso14443AConfiguration { }
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.CoreModule.CardTechnologies.Iso4443BConfiguration { }
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Resources { }
