/*
 * A process-wide map from IP address to ManagedNode, reached through Instance. A single static
 * lock object guards both creation of the instance and every dictionary operation. SyncObject
 * exposes that lock for callers that need several steps to run together. Failing operations log
 * the exception's message and stack trace through RsmCommunicationManager and either report false
 * or leave the map unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace VeltaVan
{


    /// <summary>
    /// ManagedNodeCollection class
    /// </summary>
    internal class ManagedNodeCollection
    {
        private static ManagedNodeCollection instance = null;
        /// <summary>
        /// Static, so the same lock serves Instance and all instance members.
        /// </summary>
        private static object syncObject = new object();
        private Dictionary<IPAddress, ManagedNode> managedNodes;

        private ManagedNodeCollection()
        {
            managedNodes = new Dictionary<IPAddress, ManagedNode>();
        }

        /// <summary>
        /// Singleton creator
        /// </summary>
        /// <returns></returns>
        public static ManagedNodeCollection Instance()
        {
            // The null check and the creation both happen inside the lock, so concurrent first
            // calls build only one instance.
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new ManagedNodeCollection();
                }
            }

            return instance;
        }

        #region operators
        /// <summary>
        /// Adds a node to a collection
        /// </summary>
        /// <param name="node"></param>
        public void AddNode(ManagedNode node)
        {
            lock (syncObject)
            {
                try
                {
                    // Add throws ArgumentException for an address already present. The catch logs
                    // it, and the node already stored under that address is kept.
                    managedNodes.Add(node.IpAddress, node);
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Returns a node from a collection
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool GetNode(IPAddress ipAddress, out ManagedNode node)
        {
            bool retval = false;
            lock (syncObject)
            {
                try
                {
                    // A null address throws ArgumentNullException; the catch sets node to null and
                    // returns false.
                    retval = managedNodes.TryGetValue(ipAddress, out node);
                }
                catch (Exception ex)
                {
                    node = null;
                    retval = false;
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }

            return retval;
        }

        /// <summary>
        /// Removes a node from a collection
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public bool Remove(IPAddress ipAddress)
        {
            bool retval = false;
            lock (syncObject)
            {
                try
                {

                    // False when the address was not present.
                    retval = managedNodes.Remove(ipAddress);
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
        /// Checks to see if a node key exists
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public bool IsFound(IPAddress ipAddress)
        {
            bool retval = false;

            lock (syncObject)
            {
                try
                {
                    retval = managedNodes.ContainsKey(ipAddress);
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

        public Dictionary<IPAddress, ManagedNode>.Enumerator GetEnumerator()
        {
            // Takes no lock and returns an enumerator over the live dictionary. If nodes are added
            // or removed while it is in use, the next MoveNext throws InvalidOperationException;
            // holding SyncObject while iterating keeps such changes out.
            return this.managedNodes.GetEnumerator();
        }

        public int GetCount()
        {
            int retval = 0;
            lock (syncObject)
            {
                retval = managedNodes.Count;
            }
            return retval;
        }

        public IPAddress[] GetKeys()
        {
            IPAddress[] keys = null;
            lock (syncObject)
            {
                // With no nodes the result is null, not an empty array. With two nodes it is a
                // two-element array in the dictionary's key order.
                if (managedNodes.Count > 0)
                {
                    keys = new IPAddress[managedNodes.Count];
                    managedNodes.Keys.CopyTo(keys, 0);
                }
            }
            
            return keys;

        }

        public void RemoveAll()
        {
            lock (syncObject)
            {
                // Clears only the map; the removed nodes and their watchers and scanner lists are
                // not touched.
                managedNodes.Clear();
            }
        }

        #endregion

        public object SyncObject
        {
            get { return syncObject; }
        }

    }
}
