using System.Collections.Generic;
using System.Net;

namespace NGScannerCommunication
{
  /// <summary>
  /// Manages storage of collection of all the hosts -- singleton per app domain.
  /// </summary>
  internal class RSMHostCollection
  {
    private static RSMHostCollection instance = null;
    /// <summary>
    /// The same lock guards singleton creation and the host dictionary.
    /// </summary>
    private static object syncObject = new object();

    internal static RSMHostCollection Instance()
    {
      lock (syncObject)
      {
        if (instance == null)
        {
          instance = new RSMHostCollection();
        }
      }
      return instance;
    }

    //Collection of hosts
    private Dictionary<IPAddress, RSMHost> collection = new Dictionary<IPAddress, RSMHost>();

    private RSMHostCollection()
    {
    }

    //Add a host.
    internal void Add(RSMHost host)
    {
      lock (syncObject)
      {
        // Assigning through the indexer replaces any host already stored under an equal address
        // instead of throwing, so the last add wins. IPAddress compares by value.
        collection[host.IPAddress] = host;
      }
    }

    //Remove a host.
    internal void Remove(IPAddress ipAddress)
    {
      lock (syncObject)
      {
        // Removing an address that is not present does nothing.
        collection.Remove(ipAddress);
      }
    }

    //Find the host and return whether found.
    internal bool Get(IPAddress ipAddress, out RSMHost host)
    {
      bool found = false;
      lock (syncObject)
      {
        found = collection.TryGetValue(ipAddress, out host);
      }
      return found;
    }
  }
}
