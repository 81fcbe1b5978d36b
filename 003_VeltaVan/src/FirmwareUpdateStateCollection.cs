/*
 * A process-wide table of firmware update states keyed by string, reached through Instance. Every
 * operation takes the same private lock, so lookups, adds and removals from different threads run
 * one at a time. Each operation catches any exception from the dictionary, logs its message and
 * stack trace through RsmCommunicationManager, and reports failure as false instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace VeltaVan
{
    /// <summary>
    /// FirmwareUpdateStateCollection class
    /// </summary>
    internal class FirmwareUpdateStateCollection
    {
        private Dictionary<string, FirmwareUpdateState> dictionary;
        private object syncObject;
        /// <summary>
        /// Set by the first call to Instance and then returned by every later call.
        /// </summary>
        private static FirmwareUpdateStateCollection instance;

        /// <summary>
        /// FirmwareUpdateStateCollection class constructor
        /// </summary>
        private FirmwareUpdateStateCollection()
        {
            dictionary = new Dictionary<string, FirmwareUpdateState>();
            syncObject = new object();
        }

        /// <summary>
        /// Singleton creator
        /// </summary>
        /// <returns></returns>
        public static FirmwareUpdateStateCollection Instance()
        {
            if (instance == null)
            {
                instance = new FirmwareUpdateStateCollection();
            }

            return instance;
        }

        #region operators
        /// <summary>
        /// Checks to see if a key exists
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Contains(string key)
        {
            bool retval = false;
            lock (syncObject)
            {
                try
                {
                    // A null key makes ContainsKey throw ArgumentNullException, which the catch
                    // turns into a logged false result.
                    if (dictionary.ContainsKey(key))
                    {
                        retval = true;
                    }
                }
                catch (Exception ex)
                {
                    retval = false;
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;
        }

        /// <summary>
        /// Adds a value to a collection
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool AddValue(string key, FirmwareUpdateState value)
        {
            bool retval = true;
            lock (syncObject)
            {
                try
                {
                    // The indexer adds a new key or replaces the state already stored under it.
                    // Adding twice for one key keeps only the latest value and returns true both
                    // times.
                    dictionary[key] = value;
                }

                catch (Exception ex)
                {
                    retval = false;
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns a value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool GetValue(string key, out FirmwareUpdateState value)
        {
            // Preset so the out parameter holds null even when the lookup throws before assigning
            // it.
            value = null;
            bool retval = false;
            lock (syncObject)
            {
                try
                {
                    // When the key is absent, TryGetValue returns false and sets value to null, so
                    // callers should test the result before using value.
                    retval = dictionary.TryGetValue(key, out value);
                }
                catch (Exception ex)
                {
                    retval = false;
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;
        }

        /// <summary>
        /// Removes a value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveValue(string key)
        {
            bool retVal = false;
            lock (syncObject)
            {
                try
                {
                    // Remove returns false when the key is not present, so removing an unknown key
                    // is reported as false rather than as an error.
                    retVal = dictionary.Remove(key);
                }
                catch (Exception ex)
                {
                    retVal = false;
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retVal;
        }

        #endregion
    }
}
