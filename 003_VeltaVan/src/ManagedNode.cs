/*
 * Describes one managed host identified by its IP address. It holds the WMI connection objects
 * used to reach the host (scope, options, class and two event watchers), a provider version
 * string, an error counter and the list of scanners found on it. One private lock object guards
 * the connection fields and the scanner list, and SyncObject exposes it so outside code can hold
 * the same lock across several steps. Scanners are matched by their Key, not by reference, when
 * removing or testing membership. RemoveUncoupledBluetoothScanners prunes Bluetooth scanners whose
 * cradle model is no longer listed and hands them back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;


namespace VeltaVan
{
    internal class ManagedNode
    {
        private ManagementClass mgmtClass;
        private IPAddress ipAddress;
        private ManagementOptions mgmtOptions;
        private ManagementScope mgmtScope;
        private ManagementEventWatcher discoveryEventWatcher;
        private ManagementEventWatcher firmwareUpdateEventWatcher;
        private List<IScanner> scannerList;
        private object syncObject;
        private int errorCount;
        private string wmiProviderVersion = string.Empty;

        /// <summary>
        /// ManagedNode class constructor
        /// </summary>
        /// <param name="ipAddress"></param>
        public ManagedNode(IPAddress ipAddress)
        {
            // The address is fixed here; IpAddress has no setter.
            this.ipAddress = ipAddress;
            this.syncObject = new object();
            this.scannerList = new List<IScanner>();
        }

        /// <summary>
        /// DriverVersion property
        /// </summary>
        public string DriverVersion
        {
            get { return wmiProviderVersion; }
            set { wmiProviderVersion = value; }
        }


        /// <summary>
        /// SyncObject property
        /// </summary>
        public object SyncObject
        {
            get
            {
                // Because the monitor is reentrant, code that locks this object can still call the
                // locking members of this class on the same thread.
                return this.syncObject;
            }
        }

        /// <summary>
        /// MgmtScope property
        /// </summary>
        public ManagementScope MgmtScope
        {
            get
            {
                lock (syncObject)
                {
                    return this.mgmtScope;
                }

            }
            set
            {
                lock (syncObject)
                {
                    this.mgmtScope = value;
                }
            }
        }

        /// <summary>
        /// MgmtOptions property
        /// </summary>
        public ManagementOptions MgmtOptions
        {
            get
            {
                lock (syncObject)
                {
                    return this.mgmtOptions;
                }

            }
            set
            {
                lock (syncObject)
                {
                    this.mgmtOptions = value;
                }
            }
        }

        /// <summary>
        /// MgmtClass property
        /// </summary>
        public ManagementClass MgmtClass
        {
            get
            {
                lock (syncObject)
                {
                    return mgmtClass;
                }

            }
            set
            {
                lock (syncObject)
                {
                    mgmtClass = value;
                }
            }
        }

        /// <summary>
        /// IpAddress property
        /// </summary>
        public IPAddress IpAddress
        {
            get
            {
                return this.ipAddress;
            }
        }

        /// <summary>
        /// DiscoveryEventWatcher property
        /// </summary>
        public ManagementEventWatcher DiscoveryEventWatcher
        {
            get
            {
                lock (syncObject)
                {
                    return this.discoveryEventWatcher;
                }

            }
            set
            {
                lock (syncObject)
                {
                    this.discoveryEventWatcher = value;
                }
            }
        }

        /// <summary>
        /// FirmwareUpdateEventWatcher property
        /// </summary>
        public ManagementEventWatcher FirmwareUpdateEventWatcher
        {
            get
            {
                lock (syncObject)
                {
                    return this.firmwareUpdateEventWatcher;
                }

            }
            set
            {
                lock (syncObject)
                {
                    this.firmwareUpdateEventWatcher = value;
                }
            }
        }


        /// <summary>
        /// ScannerList property
        /// </summary>
        public List<IScanner> ScannerList
        {
            get
            {
                lock (syncObject)
                {
                    // Returns the list itself, not a copy, so the lock covers only reading the
                    // field. Later AddScanner or RemoveScanner calls show in any reference handed
                    // out here; GetScanners returns a separate array instead.
                    return this.scannerList;
                }

            }
            set
            {
                lock (syncObject)
                {
                    // Replacing the list leaves references obtained earlier from the getter
                    // pointing at the old list.
                    this.scannerList = value;
                }
            }
        }

        /// <summary>
        /// ErrorCount property
        /// </summary>
        public int ErrorCount
        {
            get
            {
                return errorCount;
            }
            set
            {
                errorCount = value;
            }
        }

        /// <summary>
        /// AddScanner method
        /// </summary>
        /// <param name="scanner"></param>
        public void AddScanner(IScanner scanner)
        {
            lock (syncObject)
            {
                this.scannerList.Add(scanner);
            }
        }

        /// <summary>
        /// ClearScanners method
        /// </summary>
        public void ClearScanners()
        {
            lock (syncObject)
            {
                this.scannerList.Clear();
            }
        }

        /// <summary>
        /// GetScanners method
        /// </summary>
        /// <returns></returns>
        public IScanner[] GetScanners()
        {
            lock (syncObject)
            {
                // ToArray copies under the lock, so the array is a snapshot that later adds and
                // removes do not change.
                return this.scannerList.ToArray();
            }
        }

        /// <summary>
        /// RemoveScanner method
        /// </summary>
        /// <param name="scanner"></param>
        /// <returns></returns>
        public bool RemoveScanner(IScanner scanner)
        {
            bool retval = false;
            lock (syncObject)
            {
                // Compares Key rather than object identity and removes only the first entry with
                // that key. If the same key was added twice through AddScanner, one entry remains.
                int index = this.scannerList.FindIndex(scnr => scnr.Key == scanner.Key);
                if (index != -1)
                {
                    this.scannerList.RemoveAt(index);
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Contains method
        /// </summary>
        /// <param name="scanner"></param>
        /// <returns></returns>
        public bool Contains(IScanner scanner)
        {
            bool retval = false;
            lock (syncObject)
            {
                // Counts every scanner with a matching Key; any count above zero gives true.
                if (this.scannerList.Where(scnr => scnr.Key == scanner.Key).Count() != 0)
                {
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Remove Bluetooth Scanners method
        /// </summary>
        /// <param name="scannersRemoved"></param>
        public void RemoveUncoupledBluetoothScanners(ref List<IScanner> scannersRemoved)
        {            
            // Example: if the list holds "STB3578" and "LS3578", the second check finds the cradle
            // and nothing is removed. If only "LS4278" is left, the first check finds no "STB4278"
            // and "LS4278" moves to scannersRemoved. The "4278" match would also cover names
            // containing "STB4278", but that block runs only when none of those remain.
            lock (syncObject)
            {
                // STB4278 BT scanner
                if (this.scannerList.Where(scnr => scnr.Model.Contains("STB4278")).Count() == 0)
                {
                    // No STB4278 cradle left: remove its remaining "uncoupling" 4278 BT scanners
                    foreach(IScanner scanner in this.scannerList.Where(scnr => scnr.Model.Contains("4278")).ToList())
                    {
                        // scannersRemoved must be non-null; entries are appended and nothing
                        // already in it is cleared.
                        scannersRemoved.Add(scanner);
                        // RemoveScanner takes the same lock again, which the owning thread may do.
                        // The loop runs over the ToList snapshot because changing scannerList
                        // while enumerating it directly would throw InvalidOperationException.
                        RemoveScanner(scanner);
                    }
                }
                // STB3578 BT scanner
                if (this.scannerList.Where(scnr => scnr.Model.Contains("STB3578")).Count() == 0)
                {
                    // No STB3578 cradle left: remove its remaining "uncoupling" 3578 BT scanners
                    foreach (IScanner scanner in this.scannerList.Where(scnr => scnr.Model.Contains("3578")).ToList())
                    {
                        // The 3578 pass runs after the 4278 pass and sees the list as that pass
                        // left it.
                        scannersRemoved.Add(scanner);
                        RemoveScanner(scanner);
                    }
                }
            }

            return;
        }

    }
}
