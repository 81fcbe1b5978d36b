/*
 * A process-wide map from a scanner's Key to the WMI ManagementObject for that scanner, reached
 * through Instance. A single static lock guards creation of the instance and every operation. Add
 * re-enters the lock through IsFound and Remove, which the reentrant monitor allows on the same
 * thread. Exceptions are logged through RsmCommunicationManager and become false or no change.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace VeltaVan
{
    /// <summary>
    /// ScnrMgmtObjectCollection class
    /// </summary>
    internal class ScnrMgmtObjectCollection
    {
        private static ScnrMgmtObjectCollection instance = null;
        private static object syncObject = new object();
        private Dictionary<string, ManagementObject> managementObjects;

        private ScnrMgmtObjectCollection()
        {
            managementObjects = new Dictionary<string, ManagementObject>();
        }

        /// <summary>
        /// Singleton creator
        /// </summary>
        /// <returns></returns>
        public static ScnrMgmtObjectCollection Instance()
        {
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new ScnrMgmtObjectCollection();
                }
            }

            return instance;
        }

        #region operators
        /// <summary>
        /// Adds to a collection
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="mo"></param>
        public void Add(IScanner scanner, ManagementObject mo)
        {
            lock (syncObject)
            {
                try
                {
                    // Removing first lets Add replace an existing entry instead of having
                    // Dictionary.Add throw on the duplicate key, so the newest object for a
                    // scanner is the one kept.
                    if (IsFound(scanner))
                    {
                        Remove(scanner);
                    }

                    // A null Key passes IsFound as false and then throws ArgumentNullException
                    // here; the catch logs it and nothing is added.
                    managementObjects.Add(scanner.Key, mo);
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Returns from a collection
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="mo"></param>
        /// <returns></returns>
        public bool Get(IScanner scanner, out ManagementObject mo)
        {
            bool retval = false;
            lock (syncObject)
            {
                try
                {
                    // A null scanner or null Key throws; the catch sets mo to null and the result
                    // stays false.
                    retval = managementObjects.TryGetValue(scanner.Key, out mo);
                }
                catch (Exception ex)
                {
                    mo = null;
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;
        }

        /// <summary>
        /// Removes from a collection
        /// </summary>
        /// <param name="scanner"></param>
        /// <returns></returns>
        public bool Remove(IScanner scanner)
        {
            bool retval = false;
            lock (syncObject)
            {
                try
                {

                    // Returns false when no entry exists for the key.
                    retval = managementObjects.Remove(scanner.Key);
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;

        }

        /// <summary>
        /// Checks to see if an scanner key exists
        /// </summary>
        /// <param name="scanner"></param>
        /// <returns></returns>
        public bool IsFound(IScanner scanner)
        {
            bool retval = false;

            lock (syncObject)
            {
                try
                {
                    // On an exception the result stays false, so a failed lookup and an absent key
                    // look the same to callers.
                    retval = managementObjects.ContainsKey(scanner.Key);
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;
        }
        #endregion

    }
}
