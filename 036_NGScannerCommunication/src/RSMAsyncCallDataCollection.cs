using System;
using System.Collections.Generic;

namespace NGScannerCommunication
{
    /// <summary>
    /// This class manages storage of a collection of generic
    /// RSMAsyncCallData - one instance for the entire application domain
    /// </summary>
    internal class RSMAsyncCallDataCollection
    {
        /// <summary>
        /// One static lock guards both creation of the singleton and every access to the
        /// dictionary.
        /// </summary>
        private static object syncObject = new object();
        private static RSMAsyncCallDataCollection instance;

        //Dictionary to contain the data
        private Dictionary<object, RSMAsyncCallData> collection;

        /// <summary>
        /// Gets a reference to the singleton instance of RSMAsyncCallDataCollection.
        /// </summary>
        /// <returns>Singleton instance</returns>
        internal static RSMAsyncCallDataCollection Instance()
        {
            // The lock ensures only one instance is created when several threads ask at once.
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new RSMAsyncCallDataCollection();
                }
            }

            return instance;
        }
        /// <summary>
        /// constructor
        /// </summary>
        internal RSMAsyncCallDataCollection()
        {
            collection = new Dictionary<object, RSMAsyncCallData>();
        }

        /// <summary>
        /// Adds the specified RSMAsyncCallData object.
        /// </summary>
        /// <param name="value">
        /// The RSMAsyncCallData to be associated with the UserState 
        /// contained in it.</param>
        internal bool AddValue(RSMAsyncCallData value)
        {
            // Dictionary.Add throws on a duplicate or null UserState. Both cases return false and
            // leave any existing entry unchanged.
            lock (syncObject)
            {
                try
                {
                    collection.Add(value.UserState, value);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the AsyncCallData object associated with the userState and returns it.
        /// </summary>
        /// <param name="userState"></param>
        /// <param name="value"></param>
        /// <returns>True if found else false</returns>
        internal bool GetValue(object userState, out RSMAsyncCallData value)
        {
            lock (syncObject)
            {
                value = null;
                try
                {
                    // A null userState makes TryGetValue throw. That is reported as not found,
                    // with value left null.
                    return collection.TryGetValue(userState, out value);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes the AsyncCallData object associated with 
        /// the specified userState.
        /// </summary>
        /// <param name="userState">UserState of the object 
        /// to be removed</param>
        internal bool RemoveValue(object userState)
        {
            lock (syncObject)
            {
                try
                {
                    // Returns false when nothing is stored under userState, including when
                    // userState is null.
                    return collection.Remove(userState);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
