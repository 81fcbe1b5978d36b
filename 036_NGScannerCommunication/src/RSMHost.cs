/*
 * Holds one host's IP address with a mutable registration flag and last response status;
 * RSMHostCollection stores instances keyed by that address, which has no setter.
 */
using System.Net;
using VeltaVan;

namespace NGScannerCommunication
{
  /// <summary>
  /// Wraps a class for host information
  /// </summary>
  internal class RSMHost
  {
    private IPAddress ipAddress;
    private bool isRegistered;
    /// <summary>
    /// Starts as UnknownResult until a caller records a response; the one-argument constructor also
    /// starts the host unregistered.
    /// </summary>
    private ResponseStatusValues responseStatus = ResponseStatusValues.UnknownResult;

    internal RSMHost(IPAddress ipAddress, bool isRegistered)
    {
      this.ipAddress = ipAddress;
      this.isRegistered = isRegistered;
    }

    internal RSMHost(IPAddress ipAddress)
      : this(ipAddress, false)
    {
    }

    internal IPAddress IPAddress
    {
      get { return ipAddress; }
    }

    internal bool IsRegistered
    {
      get { return isRegistered; }
      set { isRegistered = value; }
    }

    internal ResponseStatusValues ResponseStatus
    {
      get { return responseStatus; }
      set { responseStatus = value; }
    }
  }
}
