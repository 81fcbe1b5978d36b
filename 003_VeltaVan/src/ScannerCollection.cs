using System;
using System.Collections.Generic;
using System.Linq;

namespace VeltaVan
{
    /// <summary>
    /// The scanners found so far with their details, keyed by scanner.Key. Adding a scanner that is
    /// already present replaces the stored one.
    /// </summary>
    internal class ScannerCollection
    {
        private static object syncObject = new object();
        private static ScannerCollection instance = null;

        private Dictionary<string, Scanner> dictionary;

        private ScannerCollection()
        {
            dictionary = new Dictionary<string, Scanner>();
        }

        public static ScannerCollection Instance()
        {
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new ScannerCollection();
                }
            }

            return instance;
        }

        public void AddScanner(Scanner scanner)
        {
            lock (syncObject)
            {
                dictionary[scanner.Key] = scanner;
            }
        }

        public bool GetScanner(string key, out Scanner scanner)
        {
            lock (syncObject)
            {
                return dictionary.TryGetValue(key, out scanner);
            }
        }

        /// <summary>Finds a locally attached scanner by its CoreScanner id.</summary>
        public bool GetScanner(int id, out Scanner scanner)
        {
            lock (syncObject)
            {
                scanner = dictionary.Values.FirstOrDefault(s => s.Id == id && RsmCommunicationManager.IsLocalScanner(s));
            }

            return scanner != null;
        }

        /// <summary>
        /// Finds the scanner by its key and, when the key is unknown (a removal event names the
        /// device by its id only), by the id of the given scanner.
        /// </summary>
        public bool GetScannerEx(string key, Scanner scnr, out Scanner scanner)
        {
            return GetScanner(key, out scanner) || (scnr.Id > 0 && GetScanner(scnr.Id, out scanner));
        }

        public bool RemoveScanner(IScanner scanner)
        {
            lock (syncObject)
            {
                return dictionary.Remove(scanner.Key);
            }
        }

        public bool Contains(string key)
        {
            lock (syncObject)
            {
                return dictionary.ContainsKey(key);
            }
        }
    }
}
