// Stand-in for System.Management's scope, path, options and event watcher (WMI is a Windows host service).
// A scope names a host ("\\host\namespace"): this machine (".", "localhost", a loopback address or one of its own
// interface addresses) answers from WmiEntries; any other host is refused at once, with no traffic sent.
// Events are raised only by the stand-in's scanners (ScannerDevice: firmware update events) to the started watchers.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace System.Management
{
    public enum AuthenticationLevel
    {
        Default = 0, None = 1, Connect = 2, Call = 3, Packet = 4, PacketIntegrity = 5, PacketPrivacy = 6, Unchanged = -1,
    }

    public enum ImpersonationLevel
    {
        Default = 0, Anonymous = 1, Identify = 2, Impersonate = 3, Delegate = 4,
    }

    public class ManagementNamedValueCollection : Dictionary<string, object>
    {
    }

    public class ManagementOptions
    {
        public ManagementNamedValueCollection Context { get; set; }
    }

    public class ConnectionOptions : ManagementOptions
    {
        public AuthenticationLevel Authentication { get; set; }

        public ImpersonationLevel Impersonation { get; set; }

        public bool EnablePrivileges { get; set; }
    }

    public class ObjectGetOptions : ManagementOptions
    {
        public ObjectGetOptions(ManagementNamedValueCollection context)
        {
            Context = context;
        }
    }

    public class InvokeMethodOptions : ManagementOptions
    {
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public override string ToString() => Path;
    }

    public class ManagementScope
    {
        public ManagementScope() : this(@"\\.\root\cimv2", new ConnectionOptions())
        {
        }

        public ManagementScope(string path, ConnectionOptions options)
        {
            Path = new ManagementPath(path);
            Options = options;
        }

        public ManagementPath Path { get; set; }

        public ConnectionOptions Options { get; set; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            string host = Path.Path.TrimStart('\\').Split('\\')[0];
            // Every other host is refused, even a reachable one, and Options' authentication and
            // impersonation are ignored; WMI would try the connection.
            if (!IsThisMachine(host))
            {
                // What WMI answers when the host's RPC server can't be reached.
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            }
            IsConnected = true;
        }

        private static bool IsThisMachine(string host)
        {
            if (host == "." || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
            {
                return false;
            }
            return IPAddress.IsLoopback(address) || NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Any(u => u.Address.Equals(address));
        }
    }

    public class WqlObjectQuery : ObjectQuery
    {
        public WqlObjectQuery(string query)
        {
            QueryString = query;
        }
    }

    public class EventQuery : ObjectQuery
    {
        public EventQuery(string query)
        {
            QueryString = query;
        }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public delegate void StoppedEventHandler(object sender, StoppedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; }
    }

    public class StoppedEventArgs : EventArgs
    {
    }

    public class ManagementEventWatcher
    {
        private bool started;

        public ManagementEventWatcher(ManagementScope scope, EventQuery query)
        {
            Scope = scope;
            Query = query;
        }

        public ManagementScope Scope { get; set; }

        public EventQuery Query { get; set; }

        public event EventArrivedEventHandler EventArrived;

        public event StoppedEventHandler Stopped;

        /// <summary>
        /// The query string is never parsed, so an invalid WQL query starts here, while WMI rejects
        /// it.
        /// </summary>
        public void Start()
        {
            Scope.Connect();
            started = true;
            ScannerDevice.Watch(this, true);
        }

        internal void Raise(ManagementBaseObject newEvent)
        {
            EventArrived?.Invoke(this, new EventArrivedEventArgs(newEvent));
        }

        public void Stop()
        {
            if (started)
            {
                started = false;
                ScannerDevice.Watch(this, false);
                Stopped?.Invoke(this, new StoppedEventArgs());
            }
        }
    }
}
