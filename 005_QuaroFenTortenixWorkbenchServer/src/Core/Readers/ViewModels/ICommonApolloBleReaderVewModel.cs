/*
 * Internal Apollo reader view model adding a BLE version string to the common Apollo members.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

internal interface ICommonApolloBleReaderVewModel : ICommonApolloReaderViewModel
{
    string BLEVersion { get; }
}
