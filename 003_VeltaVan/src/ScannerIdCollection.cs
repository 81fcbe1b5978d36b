using System.Collections.Generic;

namespace VeltaVan
{
    /// <summary>
    /// ScannerIdCollection class
    /// </summary>
    internal class ScannerIdCollection
    {
        /// <summary>
        /// Instance and every member share this static lock, so all access to the single dictionary
        /// is serialized.
        /// </summary>
        private static object syncObject = new object();
        private static ScannerIdCollection instance = null;

        private Dictionary<string, int> dictionary;

        /// <summary>
        /// ScannerIdCollection class constructor
        /// </summary>
        private ScannerIdCollection()
        {
            dictionary = new Dictionary<string, int>();
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <returns></returns>
        public static ScannerIdCollection Instance()
        {
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new ScannerIdCollection();
                }
            }

            return instance;
        }

        /// <summary>
        /// AddScannerId method
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="id"></param>
        public void AddScannerId(IScanner scanner, int id)
        {
            lock (syncObject)
            {
                // Keyed by scanner.Key. A scanner that is already present gets its id replaced, so
                // the last id added wins.
                if (!dictionary.ContainsKey(scanner.Key))
                {
                    dictionary.Add(scanner.Key, id);
                }
                else
                {
                    int existingId;
                    if (dictionary.TryGetValue(scanner.Key, out existingId))
                    {
                        dictionary.Remove(scanner.Key);
                        dictionary.Add(scanner.Key, id);
                    }
                }
            }
        }

        /// <summary>
        /// RemoveScannerId method
        /// </summary>
        /// <param name="scanner"></param>
        /// <returns></returns>
        public bool RemoveScannerId(IScanner scanner)
        {
            bool retval = false;
            lock (syncObject)
            {
                int id;
                // Returns false when the scanner has no stored id.
                if (dictionary.TryGetValue(scanner.Key, out id))
                {
                    retval = dictionary.Remove(scanner.Key);
                }
            }

            return retval;
        }

        /// <summary>
        /// GetScannerId method
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetScannerId(IScanner scanner, out int id)
        {
            bool retval;
            lock (syncObject)
            {
                // id is 0 whenever false is returned.
                retval = dictionary.TryGetValue(scanner.Key, out id);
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
            bool retval;
            lock (syncObject)
            {
                retval = dictionary.ContainsKey(scanner.Key);
            }
            return retval;
        }

        /// <summary>
        /// ScannerIDs method
        /// </summary>
        /// <returns></returns>
        public Dictionary<string,int>.ValueCollection ScannerIDs()
        {
            // A copy of the stored ids taken under the lock, so it does not change as ids are
            // added or removed.
            lock (syncObject)
            {
                return new Dictionary<string, int>(dictionary).Values;
            }
        }
    }
}
