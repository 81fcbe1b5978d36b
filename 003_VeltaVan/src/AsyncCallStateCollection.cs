using System;
using System.Collections.Generic;

namespace VeltaVan
{
    /// <summary>
    /// The running asynchronous calls, keyed by the caller's userState, so that CancelAsync can find
    /// them. A key added again replaces the earlier call.
    /// </summary>
    internal class AsyncCallStateCollection
    {
        private static object syncObject = new object();
        private static AsyncCallStateCollection instance = null;

        private Dictionary<object, AsyncCallState> dictionary;

        private AsyncCallStateCollection()
        {
            dictionary = new Dictionary<object, AsyncCallState>();
        }

        public static AsyncCallStateCollection Instance()
        {
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new AsyncCallStateCollection();
                }
            }

            return instance;
        }

        public bool AddValue(object userState, AsyncCallState callState)
        {
            lock (syncObject)
            {
                // A null userState cannot be a key: such a call runs but cannot be cancelled.
                if (userState == null)
                {
                    return false;
                }
                dictionary[userState] = callState;
            }

            return true;
        }

        public bool GetValue(object userState, out AsyncCallState callState)
        {
            callState = null;
            lock (syncObject)
            {
                return userState != null && dictionary.TryGetValue(userState, out callState);
            }
        }

        public bool RemoveValue(object userState)
        {
            lock (syncObject)
            {
                return userState != null && dictionary.Remove(userState);
            }
        }
    }
}
